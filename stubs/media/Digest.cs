// Stands in for the media engine's digest engine (AVDM digest): the IIS quality markers of a video.
//
// The markers are read from the plainest marker file beside the video, named as the video with
// ".iis" appended (clip.mp4 -> clip.mp4.iis). UTF-8 text, one marker per line, six integers
// separated by blanks:
//   type score class in out fileNo
// type: 0 = good, 1 = NG; class: for NG the reason 1..7; in, out: times in 100 ns units; fileNo:
// the number of the file the marker starts in. Blank lines and lines starting with '#' are
// skipped. A video with no marker file has no digest.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace MediaEngine {
    internal class DigestMarker {
        public ushort Type;
        public ushort Score;
        public ushort Class;
        public ulong In;
        public ulong Out;
        public ushort FileNo;
    }

    internal static class Digest {
        public static List<DigestMarker> Open(string videoFileName) {
            List<DigestMarker> markers = new List<DigestMarker>();
            foreach (string line in File.ReadAllLines(videoFileName + ".iis")) {
                if (line.Trim().Length == 0 || line[0] == '#') {
                    continue;
                }
                string[] f = line.Split(new char[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
                if (f.Length != 6) {
                    throw new InvalidDataException(videoFileName + ".iis: " + line);
                }
                markers.Add(new DigestMarker { Type = ushort.Parse(f[0], CultureInfo.InvariantCulture), Score = ushort.Parse(f[1], CultureInfo.InvariantCulture), Class = ushort.Parse(f[2], CultureInfo.InvariantCulture), In = ulong.Parse(f[3], CultureInfo.InvariantCulture), Out = ulong.Parse(f[4], CultureInfo.InvariantCulture), FileNo = ushort.Parse(f[5], CultureInfo.InvariantCulture) });
            }
            return markers;
        }
    }
}
