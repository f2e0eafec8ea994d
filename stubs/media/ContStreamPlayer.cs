// Stands in for the media engine's continuous-stream player (IContStreamPlayer). It is a renderer,
// so the stand-in draws nothing: it keeps the play list, the state and the position by the clock.
using System.Diagnostics;

namespace MediaEngine {
    internal class ContStreamPlayer {
        public const uint Stopped = 0;
        public const uint Playing = 1;
        public const uint Paused = 2;

        private long[] lengths = new long[0];
        private long basePosition;
        private readonly Stopwatch clock = new Stopwatch();
        private uint state = Stopped;

        public int Count {
            get { return lengths.Length; }
        }

        public long Total {
            get {
                long total = 0;
                foreach (long length in lengths) {
                    total += length;
                }
                return total;
            }
        }

        // The state; at the end of the list playing stops there.
        public uint State {
            get {
                if (state == Playing && basePosition + clock.Elapsed.Ticks >= Total) {
                    basePosition = Total;
                    clock.Reset();
                    state = Stopped;
                }
                return state;
            }
        }

        // The position in the joined time of the list.
        public long Position {
            get { return (State == Playing ? basePosition + clock.Elapsed.Ticks : basePosition); }
        }

        public void SetPlayList(long[] entryLengths) {
            lengths = entryLengths;
            basePosition = 0;
            clock.Reset();
            state = Stopped;
        }

        public bool Play() {
            if (lengths.Length == 0) {
                return false;
            }
            basePosition = Position;
            clock.Restart();
            state = Playing;
            return true;
        }

        public void Pause() {
            basePosition = Position;
            clock.Reset();
            state = Paused;
        }

        public void Seek(long time) {
            basePosition = System.Math.Max(0L, System.Math.Min(time, Total));
            if (state == Playing) {
                clock.Restart();
            }
        }

        // The entry the position is in, and the time elapsed within that entry.
        public int Locate(long position, out long entryTime) {
            int index = 0;
            while (index < lengths.Length - 1 && position >= lengths[index]) {
                position -= lengths[index];
                index++;
            }
            entryTime = position;
            return index;
        }
    }
}
