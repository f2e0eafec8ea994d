// Stands in for the media engine's stream creator (IStreamCreator): joins the given parts of real
// stream files into one new file with ffmpeg (re-encoded by the output name's format), so the
// result lasts as long as the parts together.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;

namespace MediaEngine {
    internal class StreamCreator {
        // Returns false when progress(percent) asked to stop; then no output file is left.
        public bool Create(List<ContentElement> parts, string outputFile, Func<int, bool> progress) {
            StringBuilder args = new StringBuilder("-v error -y -nostats -progress pipe:1");
            StringBuilder filter = new StringBuilder();
            bool audio = true;
            long total = 0;
            for (int i = 0; i < parts.Count; i++) {
                args.AppendFormat(CultureInfo.InvariantCulture, " -ss {0:0.0000000} -t {1:0.0000000} -i {2}", parts[i].In / 10000000.0, (parts[i].Out - parts[i].In) / 10000000.0, FFmpeg.Quote(parts[i].File));
                audio &= StreamFacts.Probe(parts[i].File).HasAudio;
                total += parts[i].Out - parts[i].In;
            }
            for (int i = 0; i < parts.Count; i++) {
                filter.Append("[" + i + ":v:0]" + (audio ? "[" + i + ":a:0]" : ""));
            }
            filter.Append("concat=n=" + parts.Count + ":v=1:a=" + (audio ? "1[v][a]" : "0[v]"));
            args.Append(" -filter_complex " + FFmpeg.Quote(filter.ToString()) + " -map [v]" + (audio ? " -map [a] " : " ") + FFmpeg.Quote(outputFile));
            using (System.Diagnostics.Process process = FFmpeg.Start("ffmpeg", args.ToString())) {
                string line;
                while ((line = process.StandardOutput.ReadLine()) != null) {
                    if (line.StartsWith("out_time_us=") && !line.EndsWith("N/A") && !progress((int)Math.Min(100L, long.Parse(line.Substring(12)) * 1000L / Math.Max(total, 1L)))) {
                        if (!process.HasExited) {
                            process.Kill();
                        }
                        process.WaitForExit();
                        File.Delete(outputFile);
                        return false;
                    }
                }
                process.WaitForExit();
                if (process.ExitCode != 0) {
                    File.Delete(outputFile);
                    throw new IOException("ffmpeg " + args + ": exit code " + process.ExitCode);
                }
            }
            progress(100);
            return true;
        }
    }
}
