using System;
using MediaEngine;

namespace Lorvolin.DORTALOR.DORVORO.CNG {
    /// <summary>
    /// The continuous-stream player. The wrapper holds the player's handle at offset 4. Times are in
    /// 100 ns units; a play list entry is a part of a scene's content time.
    /// </summary>
    internal static class StModulePara {
        internal enum ECurState {
            STS_STOP = 0,
            STS_PLAY = 1,
            STS_PAUSE = 2
        }

        private static unsafe ContStreamPlayer GetPlayer(CContStreamPlayerWrapper* wrapper) {
            return HandleTable.Get<ContStreamPlayer>(*(int*)((byte*)wrapper + 4));
        }
        internal static unsafe int PlayerCreate(CContStreamPlayerWrapper* wrapper) {
            Module1.ContStreamPlayerRelease(wrapper);
            *(int*)((byte*)wrapper + 4) = HandleTable.Add(new ContStreamPlayer());
            return 0;
        }
        /// <summary>
        /// Loads the parts of the list; the player stops at position 0.
        /// </summary>
        internal static unsafe int PlayerSetPlayList(CContStreamPlayerWrapper* wrapper, _SCStrmInfo* list, int count) {
            long[] lengths = new long[count];
            for (int i = 0; i < count; i++) {
                lengths[i] = list[i].endTime - list[i].startTime;
            }
            GetPlayer(wrapper).SetPlayList(lengths);
            return 0;
        }
        /// <summary>
        /// The stand-in player draws nothing, so the window is not used.
        /// </summary>
        internal static unsafe int PlayerSetWindow(CContStreamPlayerWrapper* wrapper, IntPtr hwnd, int x, int y, int width, int height) {
            return 0;
        }
        /// <summary>
        /// Returns 0 when playing has started, or E_FAIL when no play list is loaded.
        /// </summary>
        internal static unsafe int PlayerPlay(CContStreamPlayerWrapper* wrapper) {
            return (GetPlayer(wrapper).Play() ? 0 : Module1.E_FAIL);
        }
        internal static unsafe int PlayerPause(CContStreamPlayerWrapper* wrapper) {
            GetPlayer(wrapper).Pause();
            return 0;
        }
        /// <summary>
        /// The time is in the joined time of the play list: the lengths of the earlier entries plus
        /// the offset in the entry.
        /// </summary>
        internal static unsafe int PlayerSeek(CContStreamPlayerWrapper* wrapper, long time) {
            GetPlayer(wrapper).Seek(time);
            return 0;
        }
        /// <summary>
        /// state is an ECurState value; count is the number of entries in the play list.
        /// </summary>
        internal static unsafe int PlayerGetStatus(CContStreamPlayerWrapper* wrapper, ref uint state, ref uint count) {
            ContStreamPlayer player = GetPlayer(wrapper);
            state = player.State;
            count = (uint)player.Count;
            return 0;
        }
        /// <summary>
        /// total is the position in the joined time; playIndex the play list entry it is in, and
        /// entryTime the time elapsed within that entry.
        /// </summary>
        internal static unsafe int PlayerGetPosition(CContStreamPlayerWrapper* wrapper, ref long total, ref short playIndex, ref long entryTime, ref _SYSTEMTIME systemTime) {
            total = GetPlayer(wrapper).Position;
            playIndex = (short)GetPlayer(wrapper).Locate(total, out entryTime);
            return 0;
        }
        internal static void Sleep(uint ms) {
            Module1.Sleep(ms);
        }
    }
}
