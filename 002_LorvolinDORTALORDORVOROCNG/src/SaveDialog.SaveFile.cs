using System.ComponentModel;
using System.IO;

namespace Lorvolin.DORTALOR.DORVORO.CNG
{
    public partial class SaveDialog
    {
        #region SaveFile()
        /// <summary>
        /// 保存処理 (on the worker thread): joins the parts of contStrmList into a new video in
        /// outputFolder and writes its content info (.cont) beside it. Returns 0 on success and
        /// on cancel (then e.Cancel is set).
        /// </summary>
        private unsafe int SaveFile(ExBackgroundWorker worker, DoWorkEventArgs e)
        {
            int retVal;
            int i;
            long totalTime = 0;
            string name;
            string extension;
            CStreamCreatorWrapper* streamCreatorWrapper;

            // The new video is named after the first scene's real file; a name already taken by a
            // video or a content info gets a number, so nothing is overwritten.
            name = Path.GetFileNameWithoutExtension(inputRealFileName);
            if (usePostfix)
            {
                name = name + "_cut";
            }
            extension = Path.GetExtension(inputRealFileName);
            outputFileName = Path.Combine(outputFolder, name + extension);
            for (i = 1; File.Exists(outputFileName) || File.Exists(Path.ChangeExtension(outputFileName, ".cont")); i++)
            {
                outputFileName = Path.Combine(outputFolder, string.Format("{0}_{1}{2}", name, i, extension));
            }
            firstRealFileName = outputFileName;

            for (i = 0; i < numContStrmList; i++)
            {
                totalTime += contStrmList[i].endTime - contStrmList[i].startTime;
            }

            // The writer holds the new video before it is created, so that DeleteCreatedFiles
            // removes a partial one after a failure or a cancel.
            contentInfoWriterWrapper = Module1.ContentInfoWriterWrapperInit((CContentInfoWriterWrapper*)Module1.@new((uint)sizeof(CContentInfoWriterWrapper)));
            retVal = Module1.CreateContentInfoWriter(contentInfoWriterWrapper);
            if (retVal == 0)
            {
                retVal = Module1.ContentInfoWriterAddRealFile(contentInfoWriterWrapper, outputFileName, 0, totalTime);
            }
            if (retVal != 0)
            {
                return retVal;
            }

            streamCreatorWrapper = Module1.StreamCreatorWrapperInit((CStreamCreatorWrapper*)Module1.@new((uint)sizeof(CStreamCreatorWrapper)));
            retVal = Module1.CreateStreamCreator(streamCreatorWrapper);
            if (retVal == 0)
            {
                // A cancel stops the creator at its next progress report.
                retVal = Module1.StreamCreatorCreate(streamCreatorWrapper, contStrmList, numContStrmList, outputFileName,
                                                     delegate (int percent)
                                                     {
                                                         worker.ReportProgress(percent);
                                                         return !worker.CancellationPending;
                                                     });
            }
            Module1.StreamCreatorWrapperDelete(streamCreatorWrapper, 1u);

            // The content info is written without a cancel: the button is disabled first, and a
            // cancel asked for before that still counts.
            CancelButtonEnable(false);
            if (worker.CancellationPending)
            {
                e.Cancel = true;
                return 0;
            }
            if (retVal == 0)
            {
                retVal = Module1.ContentInfoWriterSave(contentInfoWriterWrapper, Path.ChangeExtension(outputFileName, ".cont"));
            }
            return retVal;
        }
        #endregion SaveFile()
    }
}
