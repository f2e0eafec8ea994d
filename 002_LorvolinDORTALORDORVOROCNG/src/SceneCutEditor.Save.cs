using System.Collections.Generic;

namespace Lorvolin.DORTALOR.DORVORO.CNG
{
    public partial class SceneCutEditor
    {
        /// <summary>
        /// False when a part is shorter than minSaveTime seconds. totalDuration gets the length of
        /// all parts together (100 ns units), which the caller compares with zero and with the
        /// maximum save length.
        /// </summary>
        private bool CheckMinSaveDuration(List<PlayTime> playList, int minSaveTime, ref long totalDuration)
        {
            totalDuration = 0;
            foreach (PlayTime playTime in playList)
            {
                if (playTime.endTime - playTime.startTime < minSaveTime * 10000000L)
                {
                    return false;
                }
                totalDuration += playTime.endTime - playTime.startTime;
            }
            return true;
        }

        /// <summary>
        /// YouTube mode: writes the parts as a play-list content info. A part's times are content
        /// times of its scene, whose reader holds one element; they become times of that element's
        /// real file.
        /// </summary>
        private unsafe int CreatePlaylistContFile(string contFileName, List<PlayTime> playList)
        {
            int retVal;
            long inTime = 0;
            long outTime = 0;
            CContentInfoReaderWrapper* reader;
            CContentInfoWriterWrapper* writer;

            writer = Module1.ContentInfoWriterWrapperInit((CContentInfoWriterWrapper*)Module1.@new((uint)sizeof(CContentInfoWriterWrapper)));
            retVal = Module1.CreateContentInfoWriter(writer);
            for (int i = 0; retVal == 0 && i < playList.Count; i++)
            {
                reader = sceneList[playList[i].sceneNo].contentInfoReaderWrapper;
                retVal = Module1.ContentInfoReaderGetElement(reader, 0, ref inTime, ref outTime);
                if (retVal == 0)
                {
                    retVal = Module1.ContentInfoWriterAddRealFile(writer, Module1.ContentInfoReaderGetRealFile(reader, 0), inTime + playList[i].startTime, inTime + playList[i].endTime);
                }
            }
            if (retVal == 0)
            {
                retVal = Module1.ContentInfoWriterSave(writer, contFileName);
            }
            Module1.ContentInfoWriterWrapperDelete(writer, 1u);
            return retVal;
        }
    }
}
