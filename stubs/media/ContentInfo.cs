// Stands in for the media engine's content-info reader and writer (IContentInfoReader,
// IContentInfoWriter).
//
// A content info is an ordered list of elements, each a part of a real stream file from an in time
// to an out time, plus a list of relational files that belong to it. Its file form, the .cont
// file, is UTF-8 text with one entry per line and the fields separated by a tab:
//   real<TAB>in<TAB>out<TAB>path       a part of a real stream file; in and out in 100 ns units
//   relational<TAB>path                a file that belongs to the content
// Blank lines and lines starting with '#' are skipped. A relative path is relative to the folder of
// the .cont file. Any other file opens as one element covering the whole file.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace MediaEngine {
    internal class ContentElement {
        public string File;
        public long In;
        public long Out;
    }

    internal class ContentInfo {
        public readonly List<ContentElement> Elements = new List<ContentElement>();
        public readonly List<string> RelationalFiles = new List<string>();

        public long Duration {
            get {
                long duration = 0;
                foreach (ContentElement element in Elements) {
                    duration += element.Out - element.In;
                }
                return duration;
            }
        }

        public static ContentInfo Open(string fileName) {
            ContentInfo info = new ContentInfo();
            if (!string.Equals(Path.GetExtension(fileName), ".cont", StringComparison.OrdinalIgnoreCase)) {
                info.Elements.Add(new ContentElement { File = fileName, In = 0, Out = StreamFacts.Probe(fileName).Duration });
                return info;
            }
            string folder = Path.GetDirectoryName(Path.GetFullPath(fileName));
            foreach (string line in File.ReadAllLines(fileName)) {
                if (line.Length == 0 || line[0] == '#') {
                    continue;
                }
                string[] fields = line.Split('\t');
                if (fields[0] == "real" && fields.Length == 4) {
                    info.Elements.Add(new ContentElement { File = Path.Combine(folder, fields[3]), In = long.Parse(fields[1], CultureInfo.InvariantCulture), Out = long.Parse(fields[2], CultureInfo.InvariantCulture) });
                } else if (fields[0] == "relational" && fields.Length == 2) {
                    info.RelationalFiles.Add(Path.Combine(folder, fields[1]));
                } else {
                    throw new InvalidDataException(fileName + ": " + line);
                }
            }
            return info;
        }

        public void Save(string fileName) {
            List<string> lines = new List<string>();
            foreach (ContentElement element in Elements) {
                lines.Add(string.Format(CultureInfo.InvariantCulture, "real\t{0}\t{1}\t{2}", element.In, element.Out, element.File));
            }
            foreach (string file in RelationalFiles) {
                lines.Add("relational\t" + file);
            }
            File.WriteAllLines(fileName, lines);
        }

        // The parts of the real files that the content time from start to end covers.
        public List<ContentElement> Cut(long start, long end) {
            List<ContentElement> parts = new List<ContentElement>();
            long offset = 0;
            foreach (ContentElement element in Elements) {
                long from = Math.Max(start, offset);
                long to = Math.Min(end, offset + element.Out - element.In);
                if (from < to) {
                    parts.Add(new ContentElement { File = element.File, In = element.In + from - offset, Out = element.In + to - offset });
                }
                offset += element.Out - element.In;
            }
            return parts;
        }
    }
}
