/*
 * Loads an input file into the scene-cut editor. ResetInputFile drops anything already open, runs
 * OpenInputFile on a worker thread behind a modal progress dialog, and on success makes one
 * VideoClip per scene. It then splits the clips at quality markers in SetIISInfo, loads thumbnails
 * and sets up the native player. sceneList, editList, totalFileSize and contStreamPlayerWrapper
 * are shared with the rest of the editor, and ReleaseInputFile resets all of them. PrepareForPlay
 * passes play-list entries to the player, resolving each entry's sceneNo through sceneList.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Threading;
using System.Windows.Forms;

namespace Lorvolin.DORTALOR.DORVORO.CNG
{
    public partial class SceneCutEditor
    {
        #region Public Property(backing fields)
        private VideoClip.SelectType editType;
        private string outputListFileName;
        private string presetOutputFolder;
        private bool usePostfix;
        private bool youTubeMode;
        private bool useIIS;
        private int editFrameUnit;
        #endregion

        #region InitializeMemberParameter
        /// <summary>
        /// Creates what the editor reads before any file is open: empty lists, the time separators,
        /// the button half widths, and the brushes, pen and thumbnail backgrounds it paints with.
        /// </summary>
        private void InitializeMemberParameter()
        {
            // Reads inButton and seekButton widths, so the controls must already exist when this
            // runs.
            sceneList = new List<Scene>();
            editList = new LinkedList<VideoClip>();

            // TimeSpanToString: 00:00:00:00 (hour, minute, second, frame)
            timeHour = ":";
            timemin = ":";
            timeSec = ":";
            timeFrame = "";

            inOutButtonWidth = inButton.Width;
            // Integer halves: a width of 21 gives 10.
            halfInOutButtonWidth = inOutButtonWidth / 2;
            seekButtonWidth = seekButton.Width;
            halfSeekButtonWidth = seekButtonWidth / 2;
            // Caps each side on its own in OpenInputFile: 1920x1080 becomes 640x480, while 320x240
            // stays as it is.
            maxImageSize = new Size(640, 480);

            focusPen = new Pen(Color.Orange, 2);
            // Alpha 128 is a half-transparent black.
            deleteDrawBrush = new SolidBrush(Color.FromArgb(128, Color.Black));
            inOutSeparateBrush = NewTextureBrush(Color.Black);
            inPointBrush = NewTextureBrush(Color.DodgerBlue);
            outPointBrush = NewTextureBrush(Color.OrangeRed);
            inOutSelectBrush = NewTextureBrush(Color.Gold);
            inOutThumbnailViewRangeBrush = NewTextureBrush(Color.FromArgb(64, Color.White));
            inOutUnviewAreaBarBrush = NewTextureBrush(Color.DimGray);

            // The selection band around a thumbnail is open on the side where the run goes on.
            thumbnailNotSelectImage = NewThumbnailBackImage(0, 0, false);
            thumbnailSelectOneImage = NewThumbnailBackImage(2, 2, true);
            thumbnailSelectLeftImage = NewThumbnailBackImage(2, 0, true);
            thumbnailSelectCenterImage = NewThumbnailBackImage(0, 0, true);
            thumbnailSelectRightImage = NewThumbnailBackImage(0, 2, true);

            // In Deleted mode the save button shows the delete images instead.
            if (EditType == VideoClip.SelectType.Deleted)
            {
                saveButton.ExButtonImageList = deleteButtonImageList;
            }
        }

        private static TextureBrush NewTextureBrush(Color color)
        {
            // A 1x1 bitmap tiled by TextureBrush fills any area with that single colour, alpha
            // included.
            Bitmap bitmap = new Bitmap(1, 1);
            bitmap.SetPixel(0, 0, color);
            return new TextureBrush(bitmap);
        }

        private Image NewThumbnailBackImage(int left, int right, bool selected)
        {
            Bitmap bitmap = new Bitmap(156, 139);
            using (Graphics g = Graphics.FromImage(bitmap))
            {
                g.Clear(thumbnailAreaBackColor);
                if (selected)
                {
                    // The gold band runs from y 4 to 135 and leaves left and right pixels of back
                    // colour at the sides. With left 2 and right 0 it spans x 2 to 156, so it
                    // meets the next thumbnail's band.
                    g.FillRectangle(Brushes.Gold, left, 4, bitmap.Width - left - right, bitmap.Height - 8);
                }
            }
            return bitmap;
        }
        #endregion

        #region ResetInputFile
        /// <summary>
        /// Opens InputFileName and rebuilds the scenes, clips, thumbnails, markers and player. With no
        /// input file the editor keeps waiting for one; a file that can't be opened leaves it empty.
        /// </summary>
        private unsafe void ResetInputFile()
        {
            if (string.IsNullOrEmpty(InputFileName))
            {
                // Returns before ReleaseInputFile, so whatever file is already open stays loaded.
                return;
            }
            // Releasing first matters because OpenInputFile appends to sceneList and adds to
            // totalFileSize.
            ReleaseInputFile();

            // The scenes are read on a thread while the progress dialog shows its percentage.
            OpenFileProgressDlg dlg = new OpenFileProgressDlg();
            dlg.fileOpenThread = new Thread(delegate () { OpenInputFile(dlg); });
            dlg.fileOpenThread.Start();
            dlg.ShowDialog(this);
            // endState is read only after ShowDialog has returned.
            int error = dlg.endState;
            dlg.Dispose();
            if (error != 0)
            {
                // A failed open can leave scenes with native readers in sceneList, because
                // OpenInputFile adds each scene before opening it; this second release frees them.
                ReleaseInputFile();
                string name = ResTools.GetStreamReaderWriterMessageName(error);
                // The code is shown as eight hex digits: the -1 given to an empty file appears as
                // SCEFFFFFFFF.
                ResTools.ShowErrorMessage0(this, true, (name != null) ? name : "IDS_ERR_MACS_DECODE", string.Format("SCE{0:X8}", error));
                return;
            }

            // sceneList is not empty here, because an open with zero scenes sets an error.
            Scene lastScene = sceneList[sceneList.Count - 1];
            totalTime = lastScene.startTime_Video + lastScene.duration;
            // Start of the final frame: with the last scene at 60 s lasting 10 s, totalTime is 70
            // s and lastFrameTime is 70 s minus one frame, snapped by ReviseTimeToFrame.
            lastFrameTime = ReviseTimeToFrame(totalTime - lastScene.timeOfOneFrame);
            lastFrameNo = (ulong)Module1.Trans100nsecToFrame(lastFrameTime.Ticks, (uint)lastScene.fps, (uint)lastScene.fpsScale);

            // One clip per scene, split at the quality markers.
            foreach (Scene scene in sceneList)
            {
                VideoClip clip = new VideoClip();
                clip.videoNo = scene.videoNo;
                clip.sceneNo = scene.sceneNo;
                // clipNo starts equal to sceneNo; marker splits later divide these clips.
                clip.clipNo = scene.sceneNo;
                clip.startTime_Video = scene.startTime_Video;
                clip.startTime_Scene = scene.startTime_Scene;
                clip.duration = scene.duration;
                editList.AddLast(clip);
            }
            // With NeverShowIIS set, no markers are read and the clips stay one per scene.
            if (!NeverShowIIS)
            {
                SetIISInfo();
            }
            foreach (VideoClip clip in editList)
            {
                // The loop stops at the first clip for which SetThumbnailImage returns false;
                // later clips are not tried.
                if (!SetThumbnailImage(clip))
                {
                    break;
                }
            }
            numSelected = ReconstructEditList();
            SetTotalPlayAndDeleteTime();
            AllocateThumbnail();

            // The whole video is the player's play list until a preview replaces it.
            allPlayList = CreatePlayList(0);
            curPlayList = allPlayList;
            // The player wrapper is allocated and initialised here and deleted in
            // ReleaseInputFile. A nonzero PlayerCreate result skips the window and play-list
            // setup, but the pointer is still kept for release.
            contStreamPlayerWrapper = Module1.ContStreamPlayerWrapperInit((CContStreamPlayerWrapper*)Module1.@new((uint)sizeof(CContStreamPlayerWrapper)));
            if (StModulePara.PlayerCreate(contStreamPlayerWrapper) == 0)
            {
                SetPlayWindowPos();
                PrepareForPlay(ref curPlayList, 0);
            }

            sceneTitleValLabel.Text = Path.GetFileName(InputFileName);
            inViewPictureBox.Visible = true;
            outViewPictureBox.Visible = true;
            SetInOutTime(TimeSpan.Zero, 0xFFFFFFFF, TimeSpan.Zero, 0xFFFFFFFF, lastFrameTime, 0xFFFFFFFF);
            EnableAllButtons(true);
        }

        /// <summary>
        /// Runs on the open thread: one scene per element of the input's content info, each with
        /// its own content-info reader and stream-info readers. endState is 0 or the error code.
        /// </summary>
        private unsafe void OpenInputFile(OpenFileProgressDlg dlg)
        {
            // The top-level reader for the whole input. It is deleted at the end whatever the
            // error.
            CContentInfoReaderWrapper* input = Module1.ContentInfoReaderWrapperInit((CContentInfoReaderWrapper*)Module1.@new((uint)sizeof(CContentInfoReaderWrapper)));
            int error = Module1.ContentInfoReaderOpen(input, InputFileName);
            // A failed open gives a count of zero, so the loop does not run and endState carries
            // the open error.
            int count = (error == 0) ? Module1.ContentInfoReaderGetCount(input) : 0;
            TimeSpan startTime = TimeSpan.Zero;
            _SIR_ITEM item;
            // info lets the fields of item be read at byte offsets.
            byte* info = (byte*)&item;

            // Stops at the first error. Scenes added before it stay in sceneList for
            // ResetInputFile to release.
            for (int n = 0; error == 0 && n < count; n++)
            {
                Scene scene = new Scene();
                // Added before any native open, so the scene's Dispose can free readers created
                // before a failure.
                sceneList.Add(scene);
                scene.sceneFileName = InputFileName;
                scene.videoNo = n;
                scene.sceneNo = n;
                scene.contentInfoReaderWrapper = Module1.ContentInfoReaderWrapperInit((CContentInfoReaderWrapper*)Module1.@new((uint)sizeof(CContentInfoReaderWrapper)));
                scene.streamInfoReaderWrapper = Module1.StreamInfoReaderWrapperInit((CStreamInfoReaderWrapper*)Module1.@new((uint)sizeof(CStreamInfoReaderWrapper)));
                // Two stream-info readers per scene: one created with the default class, and one
                // with CLSID_StreamInfoReader_Stream. Both are opened on the scene's content-info
                // reader.
                scene.streamInfoReaderStreamWrapper = Module1.StreamInfoReaderWrapperInit((CStreamInfoReaderWrapper*)Module1.@new((uint)sizeof(CStreamInfoReaderWrapper)));
                // Element n of the input gives scene n, so videoNo and sceneNo are both n.
                error = Module1.ContentInfoReaderOpenElement(scene.contentInfoReaderWrapper, input, n);
                if (error == 0)
                {
                    scene.firstRealFileName = Module1.ContentInfoReaderGetRealFile(scene.contentInfoReaderWrapper, 0);
                    error = Module1.CreateStreamInfoReader(scene.streamInfoReaderWrapper);
                }
                if (error == 0)
                {
                    error = Module1.StreamInfoReaderOpen(scene.streamInfoReaderWrapper, scene.contentInfoReaderWrapper);
                }
                if (error == 0)
                {
                    error = Module1.CreateStreamInfoReader(scene.streamInfoReaderStreamWrapper, Module1.CLSID_StreamInfoReader_Stream);
                }
                if (error == 0)
                {
                    error = Module1.StreamInfoReaderOpen(scene.streamInfoReaderStreamWrapper, scene.contentInfoReaderWrapper);
                }
                if (error == 0)
                {
                    error = Module1.StreamInfoReaderGetInfo(scene.streamInfoReaderWrapper, &item);
                }
                if (error != 0)
                {
                    break;
                }
                // The record layout is the one GetEncParamsIndex reads.
                scene.fileSize = *(long*)info;
                // Durations are 100 ns ticks: 10 s is 100,000,000.
                scene.duration = new TimeSpan(*(long*)(info + 8));
                scene.videoWidth = *(int*)(info + 24);
                scene.videoHeight = *(int*)(info + 28);
                scene.videoAspectX = *(int*)(info + 32);
                scene.videoAspectY = *(int*)(info + 36);
                scene.fps = *(int*)(info + 40);
                scene.fpsScale = *(int*)(info + 44);
                scene.avgBitrate = *(uint*)(info + 76);
                scene.timeOfOneFrame = new TimeSpan(Module1.TransFrameTo100nsec(1, (uint)scene.fps, (uint)scene.fpsScale));
                scene.imageWidth = Math.Min(scene.videoWidth, maxImageSize.Width);
                scene.imageHeight = Math.Min(scene.videoHeight, maxImageSize.Height);
                // Scenes are placed end to end: with durations of 10 s and 5 s the second starts
                // at 10 s in video time.
                scene.startTime_Video = startTime;
                scene.startTime_Scene = TimeSpan.Zero;
                startTime += scene.duration;
                totalFileSize += scene.fileSize;
                // Integer percent: with 3 scenes it goes 33, 66, 100.
                dlg.openFilePercentage = (n + 1) * 100 / count;
            }
            if (error == 0 && count == 0)
            {
                // An input with no elements counts as an error (-1), so ResetInputFile never
                // indexes an empty sceneList.
                error = -1;
            }
            Module1.ContentInfoReaderWrapperDelete(input, 1u);
            // endState is set last, after the top-level reader is deleted.
            dlg.endState = error;
        }

        /// <summary>
        /// Reads the quality markers of every scene, sorts and merges them, and splits the clips
        /// at them with their rating. The OK/NG buttons show when markers exist.
        /// </summary>
        private unsafe void SetIISInfo()
        {
            List<IISInfo> iisInfoList = new List<IISInfo>();
            // One digest struct on the stack is reused: it is initialised before each scene and
            // released after it, even when the open fails.
            CAVDM_DigestWrapper digest;

            foreach (Scene scene in sceneList)
            {
                long inTime = 0, outTime = 0;
                // inTime and outTime bound the part of the real file that element 0 shows.
                Module1.ContentInfoReaderGetElement(scene.contentInfoReaderWrapper, 0, ref inTime, ref outTime);
                Module1.DigestWrapperInit(&digest);
                if (Module1.DigestOpen(&digest, scene.firstRealFileName) == 0)
                {
                    isExistIisFile = true;
                    int count = Module1.DigestGetCount(&digest);
                    for (int i = 0; i < count; i++)
                    {
                        IISInfo info = new IISInfo();
                        Module1.DigestGetItem(&digest, i, ref info.iisType, ref info.iisScore, ref info.iisClass, ref info.inPoint, ref info.outPoint, ref info.inFileNo);
                        // Marker times are times in the real file; the clips are split in video
                        // time, and a marker is cut to the part of the file the scene shows.
                        long markerIn = scene.startTime_Video.Ticks + Math.Max((long)info.inPoint, inTime) - inTime;
                        long markerOut = scene.startTime_Video.Ticks + Math.Min((long)info.outPoint, outTime) - inTime;
                        if (markerIn < markerOut)
                        {
                            info.inPoint = (ulong)markerIn;
                            info.outPoint = (ulong)markerOut;
                            iisInfoList.Add(info);
                        }
                    }
                }
                Module1.DigestWrapperRelease(&digest);
            }
            // Markers from all scenes are sorted before any split.
            SortIISInfo(iisInfoList);
            foreach (IISInfo info in iisInfoList)
            {
                VideoClip.IISType iisType = VideoClip.IISType.GOOD;
                if (info.iisType == (int)IIS_Type.IIS_TYPE_NG)
                {
                    // An NG marker's rating is its class negated: class 2 becomes IISType -2.
                    // Every other type is GOOD.
                    iisType = (VideoClip.IISType)(-(int)info.iisClass);
                    isExistIisNG = true;
                }
                else
                {
                    isExistIisOK = true;
                }
                // Both marker ends become clip boundaries; only the split at the in point carries
                // the rating.
                SeparateClip(new TimeSpan((long)info.outPoint), null);
                SeparateClip(new TimeSpan((long)info.inPoint), iisType);
            }
        }

        /// <summary>
        /// Lets go of the open file's player, clips and scenes, so another file can be opened.
        /// </summary>
        private unsafe void ReleaseInputFile()
        {
            // The timer is stopped and play and preview are switched off before the player is
            // deleted.
            playTimer.Stop();
            if (isPlaying)
            {
                ToggleSettingsForPlay();
            }
            if (isPreviewing)
            {
                ToggleSettingsForPreview();
            }
            if (contStreamPlayerWrapper != null)
            {
                Module1.ContStreamPlayerWrapperDelete(contStreamPlayerWrapper, 1u);
                // Nulled so that a repeated release and FormClosing skip the player.
                contStreamPlayerWrapper = null;
            }
            thumbnailAreaCenterExFlowLayoutPanel.Clear();
            foreach (VideoClip clip in editList)
            {
                // Each clip's thumbnail panel is disposed after the panel area is cleared and
                // before the list is emptied.
                clip.thumbnailPanel.Dispose();
            }
            editList.Clear();
            foreach (Scene scene in sceneList)
            {
                // Disposing each scene deletes its native readers.
                scene.Dispose();
            }
            sceneList.Clear();
            allPlayList = null;
            curPlayList = null;
            // Reset because the next OpenInputFile adds onto totalFileSize.
            totalFileSize = 0;
            numSelected = 0;
            isEdited = false;
            isExistIisFile = false;
            isExistIisOK = false;
            isExistIisNG = false;
        }
        #endregion

        #region Player
        private bool PrepareForPlay(ref List<PlayTime> list, uint playType)
        {
            // Starting at long.MaxValue lets any entry set the minimum; the value is discarded.
            long minClipTime = long.MaxValue;
            return PrepareForPlay(ref list, playType, ref minClipTime);
        }

        /// <summary>
        /// Loads list into the player; a null list is built first with CreatePlayList(playType).
        /// minClipTime gets the shortest entry. The player's play index indexes list.
        /// </summary>
        private unsafe bool PrepareForPlay(ref List<PlayTime> list, uint playType, ref long minClipTime)
        {
            if (list == null)
            {
                // list is passed by ref, so the caller's field, such as curPlayList, gets the list
                // built here.
                list = CreatePlayList(playType);
            }
            // Both a null and an empty list report error SCE6700 and leave the player unchanged.
            if (list == null || list.Count == 0)
            {
                ResTools.ShowErrorMessage0(this, false, "IDS_PLAYER_ERROR_PLAY", "SCE6700");
                return false;
            }
            // A native array with one stream record per entry. It is freed right after
            // PlayerSetPlayList, whatever the result.
            _SCStrmInfo* strmList = (_SCStrmInfo*)Module1.@new((uint)(list.Count * sizeof(_SCStrmInfo)));
            for (int i = 0; i < list.Count; i++)
            {
                // Each entry's sceneNo indexes sceneList to find the scene the entry plays.
                strmList[i].strm = *(IStreamInfoReaderWrapper**)sceneList[list[i].sceneNo].contentInfoReaderWrapper;
                strmList[i].startTime = list[i].startTime;
                strmList[i].endTime = list[i].endTime;
                // minClipTime keeps its incoming value if that is smaller. Entries of 0 to 5 s and
                // 10 to 12 s give 2 s.
                minClipTime = Math.Min(minClipTime, list[i].endTime - list[i].startTime);
            }
            int status = StModulePara.PlayerSetPlayList(contStreamPlayerWrapper, strmList, list.Count);
            Module1.delete(strmList);
            if (status != 0)
            {
                ResTools.ShowErrorMessage0(this, false, "IDS_PLAYER_ERROR_PLAY", string.Format("SCE{0:X8}", status));
                return false;
            }
            return true;
        }

        private unsafe void SetPlayWindowPos()
        {
            Rectangle rect = playViewPictureBox.ClientRectangle;
            // ClientRectangle always starts at 0,0, so the player fills the picture box's whole
            // client area.
            StModulePara.PlayerSetWindow(contStreamPlayerWrapper, playViewPictureBox.Handle, rect.X, rect.Y, rect.Width, rect.Height);
        }
        #endregion

        /// <summary>
        /// What is played after the edit and what is cut, from the clips' select types. The play
        /// time shows in the NG colour past the maximum save length.
        /// </summary>
        private void SetTotalPlayAndDeleteTime()
        {
            TimeSpan selectedTime = TimeSpan.Zero;
            foreach (VideoClip clip in editList)
            {
                if (clip.selectType == EditType)
                {
                    selectedTime += clip.duration;
                }
            }
            // Example with total 60 s and selected clips 20 s: Saved mode plays 20 s and cuts 40
            // s, and Deleted mode plays 40 s and cuts 20 s.
            TimeSpan playTime = (EditType == VideoClip.SelectType.Saved) ? selectedTime : totalTime - selectedTime;
            totalPlayTimeValLabel.Text = TimeSpanToString(playTime);
            totalDeleteTimeValLabel.Text = TimeSpanToString(totalTime - playTime);
            // A MaxSaveSeconds of 0 or less turns the length check off.
            totalPlayTimeValLabel.ForeColor = (MaxSaveSeconds > 0 && playTime > _maxSave100nsec) ? totalPlayTimeValLabel_NG_Color : totalPlayTimeValLabel_OK_Color;
        }

        private void titleBarBase_MouseMove(object sender, MouseEventArgs e)
        {
            // Drags the borderless window by the point where the title bar was grabbed.
            if (isMouseDownOnTitleBar && WindowState == FormWindowState.Normal)
            {
                // e.X and e.Y are relative to the title bar, so the window moves by how far the
                // pointer moved from the grab point.
                Point p = (Point)mousePointOnTitleBar;
                Location = new Point(Location.X + e.X - p.X, Location.Y + e.Y - p.Y);
            }
        }

        private unsafe void SceneCutEditor_FormClosing(object sender, FormClosingEventArgs e)
        {
            playTimer.Stop();
            if (contStreamPlayerWrapper != null)
            {
                // The player is only paused here; it is deleted by ReleaseInputFile.
                Pause();
            }
        }
    }
}
