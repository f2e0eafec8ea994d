// Stands in for the media engine's stream-info readers (IStreamInfoReader,
// CLSID_StreamInfoReader_ContentInfo/_Stream/_ContFileStream). The video facts come from ffprobe
// and the frame at a time from ffmpeg.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.IO;

namespace MediaEngine {
    /// <summary>
    /// Turns ffprobe's flat output into StreamFacts. The first video stream gives the size, the
    /// frame rate as a numerator/denominator pair and the aspect; when ffprobe gives no aspect or a
    /// zero first term, the size is reduced by its greatest common divisor, so 1920x1080 gives
    /// 16:9. The format gives the duration, rounded to 100 ns units, and the bytes. After Open,
    /// StreamInfoReader counts for each part its file's bytes times the part's share of that file's
    /// duration. For a frame, it cuts one unit at the content time and decodes the BMP that ffmpeg
    /// writes.
    /// </summary>
    internal class StreamFacts {
        public long Bytes;
        public long Duration;
        public int Width;
        public int Height;
        public int AspectX;
        public int AspectY;
        public int Fps;
        public int FpsScale;
        public int Bitrate;
        public bool HasAudio;

        public static StreamFacts Probe(string file) {
            Dictionary<string, string> values = new Dictionary<string, string>();
            string text = FFmpeg.RunText("ffprobe", "-v error -show_entries stream=codec_type,width,height,display_aspect_ratio,r_frame_rate:format=duration,size,bit_rate -of flat " + FFmpeg.Quote(file));
            foreach (string line in text.Split('\n')) {
                int equal = line.IndexOf('=');
                if (equal > 0) {
                    values[line.Substring(0, equal)] = line.Substring(equal + 1).Trim().Trim('"');
                }
            }
            StreamFacts facts = new StreamFacts();
            string video = null;
            for (int i = 0; values.ContainsKey("streams.stream." + i + ".codec_type"); i++) {
                string type = values["streams.stream." + i + ".codec_type"];
                if (type == "video" && video == null) {
                    video = "streams.stream." + i + ".";
                }
                facts.HasAudio |= type == "audio";
            }
            if (video == null) {
                throw new InvalidDataException(file + ": no video stream");
            }
            facts.Width = int.Parse(values[video + "width"]);
            facts.Height = int.Parse(values[video + "height"]);
            string[] aspect = (values.ContainsKey(video + "display_aspect_ratio") ? values[video + "display_aspect_ratio"] : "0:0").Split(':');
            if (aspect.Length != 2 || !int.TryParse(aspect[0], out facts.AspectX) || !int.TryParse(aspect[1], out facts.AspectY) || facts.AspectX == 0) {
                int divisor = Gcd(facts.Width, facts.Height);
                facts.AspectX = facts.Width / divisor;
                facts.AspectY = facts.Height / divisor;
            }
            string[] rate = values[video + "r_frame_rate"].Split('/');
            facts.Fps = int.Parse(rate[0]);
            facts.FpsScale = int.Parse(rate[1]);
            facts.Duration = (long)(double.Parse(values["format.duration"], CultureInfo.InvariantCulture) * 10000000.0 + 0.5);
            facts.Bytes = long.Parse(values["format.size"]);
            int bitrate;
            int.TryParse(values.ContainsKey("format.bit_rate") ? values["format.bit_rate"] : "", out bitrate);
            facts.Bitrate = bitrate;
            return facts;
        }

        private static int Gcd(int a, int b) {
            return (b == 0) ? a : Gcd(b, a % b);
        }
    }

    internal class StreamInfoReader {
        // The _Stream reader reads the first real file as it is; the others read the content time
        // of the content info.
        private readonly bool rawStream;
        private ContentInfo content;

        public StreamInfoReader(bool rawStream) {
            this.rawStream = rawStream;
        }

        public void Open(ContentInfo source) {
            content = (rawStream ? ContentInfo.Open(source.Elements[0].File) : source);
        }

        // The facts of the first real file, with the duration of the content and the bytes of the
        // parts it uses.
        public StreamFacts GetInfo() {
            StreamFacts facts = StreamFacts.Probe(content.Elements[0].File);
            long bytes = 0;
            foreach (ContentElement element in content.Elements) {
                StreamFacts file = (element.File == content.Elements[0].File ? facts : StreamFacts.Probe(element.File));
                bytes += (long)((double)file.Bytes * (element.Out - element.In) / file.Duration);
            }
            facts.Bytes = bytes;
            facts.Duration = content.Duration;
            return facts;
        }

        // The frame shown at the content time, scaled to width x height.
        public Bitmap GetFrame(long time, int width, int height) {
            List<ContentElement> parts = content.Cut(time, time + 1);
            if (parts.Count == 0) {
                throw new ArgumentOutOfRangeException("time");
            }
            string args = string.Format(CultureInfo.InvariantCulture, "-v error -ss {0:0.0000000} -i {1} -frames:v 1 -s {2}x{3} -f image2pipe -c:v bmp -", parts[0].In / 10000000.0, FFmpeg.Quote(parts[0].File), width, height);
            using (MemoryStream image = new MemoryStream(FFmpeg.Run("ffmpeg", args))) {
                using (Bitmap frame = new Bitmap(image)) {
                    return new Bitmap(frame);
                }
            }
        }
    }

    internal static class FFmpeg {
        public static string Quote(string arg) {
            return "\"" + arg.Replace("\\", "\\\\").Replace("\"", "\\\"") + "\"";
        }

        public static Process Start(string program, string args) {
            ProcessStartInfo info = new ProcessStartInfo(program, args);
            info.UseShellExecute = false;
            info.RedirectStandardOutput = true;
            info.RedirectStandardError = true;
            Process process = Process.Start(info);
            process.ErrorDataReceived += delegate { };
            process.BeginErrorReadLine();
            return process;
        }

        // Runs the program to its end and returns what it wrote; a failure throws.
        public static byte[] Run(string program, string args) {
            using (Process process = Start(program, args)) {
                MemoryStream output = new MemoryStream();
                process.StandardOutput.BaseStream.CopyTo(output);
                process.WaitForExit();
                if (process.ExitCode != 0 || output.Length == 0) {
                    throw new IOException(program + " " + args + ": exit code " + process.ExitCode);
                }
                return output.ToArray();
            }
        }

        public static string RunText(string program, string args) {
            return System.Text.Encoding.UTF8.GetString(Run(program, args));
        }
    }
}
