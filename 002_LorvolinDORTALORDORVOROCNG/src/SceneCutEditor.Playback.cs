/*
 * Lays out the editor's three video views and drives playback and preview through the StModulePara
 * player calls. Seek, in-point and out-point buttons move CurTimeSeek, CurTimeIn and CurTimeOut by
 * one frame or by 0.5 s, and the in and out setters keep in ≤ out. CreatePlayList turns the linked
 * editList into PlayTime entries in scene-relative ticks, and curPlayList is either allPlayList
 * for normal play or a preview list built by PrepareForPlay. The usual order is PrepareForPlay,
 * Seek, Play, then a 100 ms playTimer that polls status and position; when the player leaves the
 * play state, the tick restores the UI and rewinds to zero. isPlaying and isPreviewing are flipped
 * only by the two ToggleSettings methods.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.Win32;

namespace Lorvolin.DORTALOR.DORVORO.CNG
{
    public partial class SceneCutEditor : ExForm
    {
        /// <summary>
        /// Draws a closed outline on the panel's edge pixels. Using Width - 1 and Height - 1 keeps
        /// the right and bottom lines inside the panel, and repeating the first point makes
        /// DrawLines close the rectangle.
        /// </summary>
        private void DrawViewPanelFrame(Panel viewPanel, Graphics g, Pen pen)
        {
            Point[] lines = null;
            int x1, x2, y1, y2;
            x1 = 0;
            x2 = viewPanel.Width - 1;
            y1 = 0;
            y2 = viewPanel.Height - 1;

            lines = new Point[] { new Point(x1, y1), new Point(x2, y1), new Point(x2, y2), new Point(x1, y2), new Point(x1, y1) };
            g.DrawLines(pen, lines);
        }

        /// <summary>
        /// Fits the panel's first child picture box inside a 4 px border and centres it vertically.
        /// The ratio comes from the image, or from the panel when there is no image. The width
        /// always fills the panel minus 8, and only the height is clamped. Example: a 408x300 panel
        /// with a 640x480 image gives width 400 and height 300; that is clamped to 292, so top =
        /// (300 - 292) / 2 = 4.
        /// </summary>
        private unsafe void viewPanel_Resize(object sender, EventArgs e)
        {
            Panel panel = null;
            PictureBox pictureBox = null;

            panel = sender as Panel;
            // A panel without children is left unchanged. The cast assumes the first child is a
            // PictureBox.
            if (panel.Controls.Count <= 0)
            {
                return;
            }
            pictureBox = panel.Controls[0] as PictureBox;

            int width, height, pictureWidth, pictureHeight, top, maxHeight;
            if (pictureBox.Image == null)
            {
                width = panel.Width;
                height = panel.Height;
            }
            else
            {
                width = pictureBox.Image.Width;
                height = pictureBox.Image.Height;
            }

            pictureWidth = panel.Width - 8;
            // Integer arithmetic, so the height is rounded down. For example, 400 * 480 / 640 =
            // 300.
            pictureHeight = pictureWidth * height / width;

            maxHeight = panel.Height - 8;
            if (pictureHeight > maxHeight)
            {
                pictureHeight = maxHeight;
            }

            top = (panel.Height - pictureHeight) / 2;
            pictureBox.Location = new Point(4, top);    // 4は枠線分
            pictureBox.Size = new Size(pictureWidth, pictureHeight);

            if (panel == playViewPanel &&               // 表示画面なら
                contStreamPlayerWrapper != null)
            {
                SetPlayWindowPos();         // プレーヤー領域に表示
            }
        }

        /// <summary>
        /// Places the play view centred along the bottom edge, with the in view at the bottom left
        /// and the out view at the bottom right. Each view is a 4:3 box, and the in and out tables
        /// are the view height plus their fixed rows.
        /// </summary>
        private void viewAreaBasePanel_Resize(object sender, EventArgs e)
        {
            Panel basePanel = null;
            int width, height;
            int w, h, playViewWidth;
            float fixedRowsHeight;
            int sideViewWidth, baseHeight;
            TableLayoutRowStyleCollection rowStyles = null;

            basePanel = sender as Panel;
            // All three view panels must exist before anything is sized. Otherwise the handler
            // returns without changing the layout.
            if (inViewPanel == null || outViewPanel == null || playViewPanel == null)
            {
                return;
            }

            // Layout is suspended on all three panels so their size and location changes are
            // applied together when ResumeLayout is called at the end.
            inViewPanel.SuspendLayout();
            outViewPanel.SuspendLayout();
            playViewPanel.SuspendLayout();

            // The 26 px (10 + 8 + 8) is reserved spacing. playViewWidth is 5/11 of the rest and goes
            // to the play view; each side view gets half of what remains. For example, a 1126 px
            // base gives width 1100, playViewWidth 500 and sideViewWidth 300.
            width = basePanel.Width - 10 - 8 - 8;
            playViewWidth = (width * 5) / 11;

            sideViewWidth = (width - playViewWidth) / 2;

            baseHeight = basePanel.Height;

            // インポイント、アウトポイントパネルは幅がビューパネルと同じになるが、
            // 高さはサムネイルパネルと合わせたものが同じ比率になるようにする

            rowStyles = this.inViewTableLayoutPanel.RowStyles;
            // Only Absolute rows are summed; percent and auto-size rows add nothing. For example,
            // absolute rows of 20 and 40 give 60. The out table is assumed to have the same rows,
            // because its size is copied from the in table.
            fixedRowsHeight = 0f;
            for (int i = 0; i < rowStyles.Count; i++)
            {
                SizeType sizeType = rowStyles[i].SizeType;
                if (sizeType == SizeType.Absolute)
                {
                    fixedRowsHeight += rowStyles[i].Height;
                }
            }

            // The height left for the in and out pictures after the fixed rows are taken out of
            // the base height.
            height = basePanel.Height - (int)fixedRowsHeight;

            // Fits a 4:3 box. When the width allows a taller box than the panel height, height
            // limits it; otherwise width does. For example, playViewWidth 500 with height 300 gives
            // 400x300.
            if (playViewWidth * 3 >= baseHeight * 4)
            {
                w = baseHeight * 4 / 3;
                h = baseHeight;
            }
            else
            {
                w = playViewWidth;
                h = playViewWidth * 3 / 4;
            }
            this.playViewPanel.Size = new Size(w, h);

            // The same 4:3 fit for the side views, but limited by the height left after the fixed
            // rows. Example: sideViewWidth 300 with height 240 gives 900 < 960, so the box is
            // 300x225.
            if (sideViewWidth * 3 >= height * 4)
            {
                w = height * 4 / 3;
                h = height;
            }
            else
            {
                w = sideViewWidth;
                h = sideViewWidth * 3 / 4;
            }

            this.inViewPanel.Size = new Size(w, h);
            // The table is the picture height plus the fixed rows. The view panel sits at (0, 0)
            // inside the table, so the rows lie below it.
            this.inViewTableLayoutPanel.Size = new Size(w, h + (int)fixedRowsHeight);

            // The out view mirrors the in view's picture and table sizes exactly.
            this.outViewPanel.Size = this.inViewPanel.Size;
            this.outViewTableLayoutPanel.Size = this.inViewTableLayoutPanel.Size;


            // Centres the play view horizontally and puts its bottom on the base panel's bottom.
            // Example: a 1126x300 base with a 400x300 view gives the location (363, 0).
            width = (basePanel.Width - this.playViewPanel.Width) / 2;
            height = basePanel.Height - this.playViewPanel.Height;
            this.playViewPanel.Location = new Point(width, height);

            width = 0;
            // Both side tables share this y value, so their bottoms meet the base panel's bottom
            // edge. The in table sits against the left edge and the out table against the right
            // edge.
            height = basePanel.Height - (int)fixedRowsHeight - this.inViewPanel.Height;
            this.inViewTableLayoutPanel.Location = new Point(width, height);
            this.inViewPanel.Location = new Point(0, 0);

            width = basePanel.Width - this.outViewPanel.Width;
            this.outViewTableLayoutPanel.Location = new Point(width, height);
            this.outViewPanel.Location = new Point(0, 0);

            inViewPanel.ResumeLayout();
            outViewPanel.ResumeLayout();
            playViewPanel.ResumeLayout();
        }

        /// <summary>
        /// Moves back one frame, using the frame length of the scene that contains the current seek
        /// time. The button does nothing while no player wrapper exists.
        /// </summary>
        private unsafe void seekPrevFrameButton_Click(object sender, EventArgs e)
        {
            if (contStreamPlayerWrapper == null)
            {
                return;
            }

            // Assigning through the CurTimeSeek property, not the field, lets its setter act on
            // the new position.
            CurTimeSeek = CurTimeSeek - SearchScene(CurTimeSeek).timeOfOneFrame;
        }

        private unsafe void seekNextFrameButton_Click(object sender, EventArgs e)
        {
            if (contStreamPlayerWrapper == null)
            {
                return;
            }

            CurTimeSeek = CurTimeSeek + SearchScene(CurTimeSeek).timeOfOneFrame;
        }

        private unsafe void seekBackSkipButton_Click(object sender, EventArgs e)
        {
            if (contStreamPlayerWrapper == null)
            {
                return;
            }

            TimeSpan time;
            // 5,000,000 ticks of 100 ns is 0.5 s. The step is passed through
            // ReviseTimeToFrameByFPS with the current position, so the jump depends on that
            // position. The in and out skip buttons below use the raw 0.5 s instead.
            time = ReviseTimeToFrameByFPS(new TimeSpan(5000000), CurTimeSeek); // 0.5s戻す
            CurTimeSeek = CurTimeSeek - time;
        }

        private unsafe void seekForwardSkipButton_Click(object sender, EventArgs e)
        {
            if (contStreamPlayerWrapper == null)
            {
                return;
            }

            TimeSpan time;
            time = ReviseTimeToFrameByFPS(new TimeSpan(5000000), CurTimeSeek); // 0.5s進める
            CurTimeSeek = CurTimeSeek + time;
        }

        /// <summary>
        /// Clamps the new in-time to the range 0 to lastFrameTime. If it passes the out-time, the
        /// out-time is pushed to the same value. Example: in 12 s with out 10 s sets both to 12 s.
        /// The out-time is flagged with 0 unless it was moved, and then with all bits set, like the
        /// in-time.
        /// </summary>
        private void SetInTimeWithOrder(TimeSpan inTime)
        {
            if (inTime < TimeSpan.Zero)
            {
                inTime = TimeSpan.Zero;
            }
            else if (inTime > lastFrameTime)
            {
                inTime = lastFrameTime;
            }

            TimeSpan outTime = CurTimeOut;
            uint actionFlagOut = 0;

            if (inTime > outTime)
            {
                outTime = inTime;
                actionFlagOut = UInt32.MaxValue;
            }
            SetInOutTime(null, 0, inTime, UInt32.MaxValue, outTime, actionFlagOut);
        }

        private void inPrevFrameButton_Click(object sender, EventArgs e)
        {
            // Shows the in-point picture first, then steps by one frame of the scene that contains
            // CurTimeIn. Stepping past either end is clamped by SetInTimeWithOrder.
            inViewPictureBox.Visible = true;
            TimeSpan time = CurTimeIn - SearchScene(CurTimeIn).timeOfOneFrame;
            SetInTimeWithOrder(time);
        }

        private void inNextFrameButton_Click(object sender, EventArgs e)
        {
            inViewPictureBox.Visible = true;
            TimeSpan time = CurTimeIn + SearchScene(CurTimeIn).timeOfOneFrame;
            SetInTimeWithOrder(time);
        }

        private void inBackSkipButton_Click(object sender, EventArgs e)
        {
            inViewPictureBox.Visible = true;
            TimeSpan time = new TimeSpan(5000000);   // 0.5s戻す
            SetInTimeWithOrder(CurTimeIn - time);
        }

        private void inForwardSkipButton_Click(object sender, EventArgs e)
        {
            inViewPictureBox.Visible = true;
            TimeSpan time = new TimeSpan(5000000);   // 0.5s進める
            SetInTimeWithOrder(CurTimeIn + time);
        }

        /// <summary>
        /// Mirror of SetInTimeWithOrder. The out-time is clamped, and an in-time later than it is
        /// pulled back to the same value, so in ≤ out still holds.
        /// </summary>
        private void SetOutTimeWithOrder(TimeSpan outTime)
        {
            if (outTime < TimeSpan.Zero)
            {
                outTime = TimeSpan.Zero;
            }
            else if (outTime > lastFrameTime)
            {
                outTime = lastFrameTime;
            }

            TimeSpan inTime = CurTimeIn;
            uint actionFlagIn = 0;

            if (inTime > outTime)
            {
                inTime = outTime;
                actionFlagIn = UInt32.MaxValue;
            }
            SetInOutTime(null, 0, inTime, actionFlagIn, outTime, UInt32.MaxValue);
        }

        private void outPrevFrameButton_Click(object sender, EventArgs e)
        {
            // Shows the out-point picture, then steps by one frame of the scene at CurTimeOut.
            // Ordering and clamping are left to SetOutTimeWithOrder.
            outViewPictureBox.Visible = true;
            TimeSpan time = CurTimeOut - SearchScene(CurTimeOut).timeOfOneFrame;
            SetOutTimeWithOrder(time);
        }

        private void outNextFrameButton_Click(object sender, EventArgs e)
        {
            outViewPictureBox.Visible = true;
            TimeSpan time = CurTimeOut + SearchScene(CurTimeOut).timeOfOneFrame;
            SetOutTimeWithOrder(time);
        }

        private void outBackSkipButton_Click(object sender, EventArgs e)
        {
            outViewPictureBox.Visible = true;
            TimeSpan time = new TimeSpan(5000000);   // 0.5s戻す
            SetOutTimeWithOrder(CurTimeOut - time);
        }

        private void outForwardSkipButton_Click(object sender, EventArgs e)
        {
            outViewPictureBox.Visible = true;
            TimeSpan time = new TimeSpan(5000000);   // 0.5s進める
            SetOutTimeWithOrder(CurTimeOut + time);
        }

        /// <summary>
        /// Walks editList in order and merges runs of clips that continue one scene without a gap
        /// into a single PlayTime entry. Entries hold scene-relative start and end ticks. Bit 0x01
        /// of playType filters clips for preview. Bit 0x10 falls back to one entry per whole scene
        /// when no clip was collected. If an exception is thrown, null is returned instead of a
        /// partial list.
        /// </summary>
        private List<PlayTime> CreatePlayList(uint playType)
        {
            VideoClip clip = null;
            PlayTime playTime = null;
            PlayTime playTime2 = null;
            Scene scene = null;
            List<PlayTime> playList = null;
            playTime = null;
            clip = null;

            try
            {
                playList = new List<PlayTime>();
                playTime = null;
                // MinValue marks "not set yet". The loop then sets playingPosTime to the video
                // start time of the first clip that passes the filter.
                playingPosTime = TimeSpan.MinValue;
                foreach (VideoClip clip2 in editList)
                {
                    // In preview mode with the Saved edit type, only Saved clips are kept. With
                    // any other edit type, every clip except Deleted ones is kept.
                    if ((playType & 0x01) != 0)
                    {   // プレビューならば、選択されていないクリップはスキップ
                        if (EditType == VideoClip.SelectType.Saved)
                        {
                            if (clip2.selectType != SceneCutEditor.VideoClip.SelectType.Saved)
                                continue;
                        }
                        else
                        {
                            if (clip2.selectType == SceneCutEditor.VideoClip.SelectType.Deleted)
                                continue;
                        }
                    }

                    if (playingPosTime == TimeSpan.MinValue)
                    {
                        playingPosTime = clip2.startTime_Video;
                    }

                    // Example: clips of scene 2 covering [0, 40) and [40, 90) become one entry
                    // from 0 to 90. A following scene 2 clip that starts at 100 starts a new
                    // entry, because 100 ≠ 90.
                    if (playTime == null ||            // 始めて使われるシーンだったら / 1つ前のシーンとの連続性
                        playTime.sceneNo != clip2.sceneNo || playTime.endTime != clip2.startTime_Scene.Ticks)
                    {
                        playTime = new PlayTime();
                        playTime.sceneNo = clip2.sceneNo;
                        playTime.startTime = clip2.startTime_Scene.Ticks;
                        playTime.endTime = playTime.startTime + clip2.duration.Ticks;
                        // The thumbnail comes only from the clip that opens the entry; clips
                        // merged into it later do not change it.
                        playTime.image = clip2.firstFrameImage;
                        playList.Add(playTime);
                    }
                    else
                    {
                        playTime.endTime = playTime.endTime + clip2.duration.Ticks;
                    }
                }
                if (playList.Count == 0 && (playType & 0x10) != 0)
                {
                    // The fallback entries cover each scene from its start for its full duration,
                    // and they have no image.
                    foreach (Scene scene2 in sceneList)
                    {
                        playTime2 = new PlayTime();
                        playTime2.sceneNo = scene2.sceneNo;
                        playTime2.startTime = scene2.startTime_Scene.Ticks;
                        playTime2.endTime = scene2.startTime_Scene.Ticks + scene2.duration.Ticks;
                        playList.Add(playTime2);
                    }
                }
            }
            catch (Exception)
            {
                if (playList != null)
                {
                    playList.Clear();
                    if (playList is IDisposable) ((IDisposable)playList).Dispose();
                    playList = null;
                }
            }

            return playList;
        }

        /// <summary>
        /// Moves each entry's start back by one frame of its scene. Entries that already begin at
        /// their scene's first frame are left alone, so no start goes before its scene. The list is
        /// changed in place, and sceneList is indexed by sceneNo.
        /// </summary>
        private void ShiftFirstFrameInPlayListForGH1(List<PlayTime> playList)
        {
            PlayTime playTime = null;
            Scene scene = null;
            foreach (PlayTime playTime2 in playList)
            {
                scene = sceneList[playTime2.sceneNo];
                if (playTime2.startTime == scene.startTime_Scene.Ticks)   // シーン先頭のフレームなら除く
                {
                    continue;
                }
                playTime2.startTime -= sceneList[playTime2.sceneNo].timeOfOneFrame.Ticks;
            }
        }

        /// <summary>
        /// Turns on or off the controls shared by play and preview. The frame-step buttons stay off
        /// whenever EditFrameUnit &gt; 1, whatever enableFlag is. The good and bad buttons are
        /// changed only when isExistIisOK or isExistIisNG is set.
        /// </summary>
        private void ToggleSettingsForPlayCommon(bool enableFlag)
        {
            this.seekBackSkipButton.Enabled = enableFlag;
            this.seekForwardSkipButton.Enabled = enableFlag;

            this.inBackSkipButton.Enabled = enableFlag;
            this.inForwardSkipButton.Enabled = enableFlag;

            this.outBackSkipButton.Enabled = enableFlag;
            this.outForwardSkipButton.Enabled = enableFlag;

            if (EditFrameUnit > 1)
            {
                this.seekPrevFrameButton.Enabled = false;
                this.seekNextFrameButton.Enabled = false;

                this.inPrevFrameButton.Enabled = false;
                this.inNextFrameButton.Enabled = false;

                this.outPrevFrameButton.Enabled = false;
                this.outNextFrameButton.Enabled = false;
            }
            else
            {
                this.seekPrevFrameButton.Enabled = enableFlag;
                this.seekNextFrameButton.Enabled = enableFlag;

                this.inPrevFrameButton.Enabled = enableFlag;
                this.inNextFrameButton.Enabled = enableFlag;

                this.outPrevFrameButton.Enabled = enableFlag;
                this.outNextFrameButton.Enabled = enableFlag;
            }

            if (isExistIisOK)
            {
                this.selectGoodButton.Enabled = enableFlag;
            }

            if (isExistIisNG)
            {
                this.unselectBadButton.Enabled = enableFlag;
            }

            this.selectButton.Enabled = enableFlag;
            this.thumbnailAreaScrollBarLeverButton.Enabled = enableFlag;
            this.saveButton.Enabled = enableFlag;

            // Redraws the centre bar so it matches the new enabled state.
            inOutSelectAreaCenterBarCenterPanel.Refresh();
        }

        /// <summary>
        /// The old isPlaying value decides the result. Stopping re-enables the controls and shows
        /// the play image; starting disables them and shows the pause image. isPlaying is then
        /// flipped. The play button is always re-enabled, which undoes the disabling done in
        /// playButton_Click.
        /// </summary>
        private void ToggleSettingsForPlay()
        {
            bool enableFlag;

            if (isPlaying)
            {
                enableFlag = true;
                playButton.ExButtonImageList = playButtonImageList;
            }
            else
            {
                enableFlag = false;
                playButton.ExButtonImageList = pauseButtonImageList;
            }

            isPlaying = !isPlaying;

            ToggleSettingsForPlayCommon(enableFlag);

            this.previewButton.Enabled = enableFlag;
            playButton.Refresh();
            playButton.Enabled = true;
        }

        /// <summary>
        /// Calls PlayerPlay again while it returns 1, sleeping 100 ms each time, for at most 10
        /// retries, so there are 11 calls and about 1 s of waiting. Any other status, including 0
        /// for success, is returned at once.
        /// </summary>
        private unsafe int Play()
        {
            int retryCount = 0;
            int status = 0;

            while (true)
            {
                status = StModulePara.PlayerPlay(contStreamPlayerWrapper);
                if (status == 1)
                {
                    if (retryCount++ < 10)
                    {
                        StModulePara.Sleep(100);
                        continue;
                    }
                }

                break;
            }

            return status;
        }

        private unsafe int Seek(TimeSpan time)
        {
            int retryCount = 0;
            int status = 0;

            while (true)
            {
                status = StModulePara.PlayerSeek(contStreamPlayerWrapper, time.Ticks);
                if (status == 1)
                {
                    if (retryCount++ < 0)
                    {
                        StModulePara.Sleep(100);
                        continue;
                    }
                }

                break;
            }

            // The play view picture box is refreshed after every seek, whatever status the player
            // returned.
            playViewPictureBox.Refresh();
            return status;
        }

        private unsafe int Pause()
        {
            return StModulePara.PlayerPause(contStreamPlayerWrapper);
        }

        private unsafe void playButton_Click(object sender, EventArgs e)
        {
            // Ignores clicks while a previous click is still being handled. The button is disabled
            // here and enabled again by ToggleSettingsForPlay, or on a failure to play.
            if (!playButton.Enabled)
            {
                return;
            }

            playButton.Enabled = false;

            int status;
            TimeSpan time;

            if (isPlaying)
            {
                // The timer is stopped before pausing so that a tick does not read status or
                // position while the mode is switching.
                playTimer.Stop();
                status = StModulePara.PlayerPause(contStreamPlayerWrapper);

                ToggleSettingsForPlay();

                // 1.0.2.1 インデックスなしの際のUI修正対応
                if (EditFrameUnit > 1)
                {
                    TimeSpan seekTime;
                    CurTimeSeek = ReviseTimeToFrame(_curTimeSeek, -1, 
                                                    EditFrameUnit/2);

                    seekTime = CurTimeSeek;
                    Seek(seekTime);
                    Pause();
                }
            }
            else
            {
                // If the preview list was the last one used, the full list is rebuilt with
                // PrepareForPlay mode 0. The player then seeks back to CurTimeSeek, because
                // preview play starts at zero. If the rebuild fails, the button is re-enabled and
                // nothing plays.
                if (curPlayList != allPlayList)
                {
                    curPlayList = allPlayList;

                    if (!PrepareForPlay(ref curPlayList, 0))
                    {
                        playButton.Enabled = true;
                        return;
                    }
                    time = CurTimeSeek;
                    Seek(time);
                }

                status = Play();

                // On failure, an error is shown, lastStatus is set to DLNA_READY and the button is
                // re-enabled, while isPlaying stays false. On success, the 100 ms polling timer
                // starts before the UI switches to playing.
                if (status != 0)
                {
                    ResTools.ShowErrorMessage0(this, false, "IDS_PLAYER_ERROR_PLAY", string.Format("SCE{0}", 6815));

                    lastStatus = (int)EDisp.DLNA_READY;
                    playButton.Enabled = true;
                }
                else
                {
                    playTimer.Interval = 100;
                    playTimer.Start();

                    ToggleSettingsForPlay();
                }
            }
        }

        /// <summary>
        /// Mirror of ToggleSettingsForPlay for preview. When preview ends, curPlayList goes back to
        /// allPlayList through PrepareForPlay mode 0, and that call's result is not checked. During
        /// preview the in and out buttons are hidden, and setting the in and out positions or
        /// playing is disabled.
        /// </summary>
        private void ToggleSettingsForPreview()
        {
            bool enableFlag;

            if (isPreviewing)
            {
                enableFlag = true;
                previewButton.ExButtonImageList = previewStartButtonImageList;
                curPlayList = allPlayList;
                PrepareForPlay(ref curPlayList, 0);
            }
            else
            {
                enableFlag = false;
                previewButton.ExButtonImageList = previewStopButtonImageList;
            }
            isPreviewing = !isPreviewing;

            this.inButton.Visible = enableFlag;
            this.outButton.Visible = enableFlag;

            ToggleSettingsForPlayCommon(enableFlag);

            this.setInPosButton.Enabled = enableFlag;
            this.setOutPosButton.Enabled = enableFlag;
            this.playButton.Enabled = enableFlag;

            previewButton.Refresh();
            previewButton.Enabled = true;
        }

        /// <summary>
        /// Runs every 100 ms while playing or previewing. Nothing is done while a seek button is
        /// held down, and a tick whose status query fails is skipped without any change.
        /// </summary>
        private unsafe void playTimer_Tick(object sender, EventArgs e)
        {
            if (seekButtonDown)
            {
                return;
            }

            TimeSpan time;

            int status;
            uint state = 0;
            uint count = 0;

            status = StModulePara.PlayerGetStatus(contStreamPlayerWrapper, ref state, ref count);
            if (status != 0)
            {
                return;
            }

            // When the player is no longer in the play state, for example after the list ends,
            // polling stops. Whichever mode was active is toggled back, and the position is reset
            // to zero and paused.
            if (state != (uint)StModulePara.ECurState.STS_PLAY)
            {
                playTimer.Stop();
                if (isPlaying)
                {
                    ToggleSettingsForPlay();
                }
                if (isPreviewing)
                {
                    ToggleSettingsForPreview();
                }

                CurTimeSeek = TimeSpan.Zero;
                time = CurTimeSeek;
                Seek(time);
                Pause();
            }
            else
            {
                long totalTime = 0;
                short playIndex = 0;
                long entryTime = 0;
                _SYSTEMTIME systemTime = new _SYSTEMTIME();

                status = StModulePara.PlayerGetPosition(contStreamPlayerWrapper, ref totalTime, ref playIndex, ref entryTime, ref systemTime);
                if (status != 0)
                {
                    return;
                }

                // Maps the player position back to source-video time. playIndex picks the entry in
                // curPlayList, and entryTime is the time played within that entry. Example: scene
                // video start 60 s, entry start 2 s and entryTime 1.5 s give 63.5 s, clamped to
                // lastFrameTime.
                TimeSpan playedTime = new TimeSpan(entryTime);
                TimeSpan sceneStartTime = new TimeSpan(curPlayList[playIndex].startTime);

                playingPosTime = sceneList[curPlayList[playIndex].sceneNo].startTime_Video + sceneStartTime + playedTime;
                if (playingPosTime > lastFrameTime)
                {
                    playingPosTime = lastFrameTime;
                }
                // Only the seek time is updated; the in and out times are passed as null with flag
                // 0. Every action bit except SFLAG_NEWSEEK is set, so the new-seek flag stays
                // clear while the position follows playback.
                SetInOutTime(playingPosTime, ~(uint)ActionFlag.SFLAG_NEWSEEK, null, 0, null, 0);
                inOutSelectAreaCenterBarCenterPanel.Refresh();
            }
        }

        /// <summary>
        /// Preview needs at least one selected area. The error message depends on whether the edit
        /// type keeps Saved areas or removes Deleted ones.
        /// </summary>
        private void previewButton_Click(object sender, EventArgs e)
        {
            if (!previewButton.Enabled)
            {
                return;
            }

            string msgId = null;

            if (numSelected <= 0)
            {
                if (EditType == VideoClip.SelectType.Saved)
                {
                    msgId = "IDS_EDT_ERR_NO_SAVE_AREA";
                }
                else
                {
                    msgId = "IDS_EDT_ERR_NO_DELETE_AREA";
                }

                ResTools.ShowErrorMessage0(this, false, msgId, string.Format("SCE{0}", 7058));
                return;
            }

            previewButton.Enabled = false;

            int status;
            TimeSpan time;

            if (isPreviewing)
            {
                playTimer.Stop();
                Pause();

                ToggleSettingsForPreview();

                // Assigning _curTimeSeek back through CurTimeSeek runs the property setter again
                // for the stored position before the player seeks there.
                if (EditFrameUnit > 0)
                {
                    CurTimeSeek = _curTimeSeek;
                }

                time = CurTimeSeek;
                Seek(time);
                Pause();
            }
            else
            {
                // The preview list is built with mode 1 only when the full list is current.
                // minClipTime comes back as the shortest clip length in ticks. If the build fails,
                // allPlayList is restored and the button is re-enabled.
                if (curPlayList == allPlayList)
                {
                    long minClipTime = long.MaxValue;
                    curPlayList = null;
                    if (!PrepareForPlay(ref curPlayList, 1, ref minClipTime))
                    {
                        curPlayList = allPlayList;
                        previewButton.Enabled = true;
                        return;
                    }

                    // 10,000,000 ticks is 1 s. The message is only a warning, and preview goes on
                    // after it.
                    if (minClipTime <= 10000000)    // 1秒以下のクリップがある
                    {
                        ResTools.ShowErrorMessage1(this, false, "IDS_EDT_ERR_TOO_SHORT_CLIP", string.Format("SCE{0}", 7098), 1);
                    }

                    Pause();
                }

                isEditChanged = false;

                time = TimeSpan.Zero;
                // Preview always starts from the beginning of the preview list, not from
                // CurTimeSeek.
                Seek(time);

                status = Play();

                if (status != 0)
                {
                    ResTools.ShowErrorMessage0(this, false, "IDS_PLAYER_ERROR_PLAY", string.Format("SCE{0}", 7230));

                    lastStatus = (int)EDisp.DLNA_READY;
                }
                else
                {
                    playTimer.Interval = 100;
                    playTimer.Start();

                    ToggleSettingsForPreview();
                }
            }
        }

        private LinkedListNode<VideoClip> SearchClip(TimeSpan time)
        {
            return SearchClip(time, false);
        }

        /// <summary>
        /// Linear search for the first clip whose span contains the time. It returns null when no
        /// clip does. By default the end is exclusive; with includeEndTime a boundary time matches
        /// the earlier clip. Example: with clips [0, 10) and [10, 20), time 10 finds the second
        /// clip by default and the first clip when the end is inclusive.
        /// </summary>
        private LinkedListNode<VideoClip> SearchClip(TimeSpan time, bool includeEndTime)
        {
            LinkedListNode<VideoClip> videoClipNode = null;
            VideoClip videoClip;

            VideoClip videoClipValue1 = null;

            if (includeEndTime)
            {
                for (videoClipNode = editList.First; videoClipNode != null; videoClipNode = videoClipNode.Next)
                {
                    videoClipValue1 = videoClipNode.Value;
                    if (videoClipValue1.startTime_Video <= time && time <= videoClipValue1.startTime_Video + videoClipValue1.duration)
                    {
                        break;
                    }
                }
            }
            else
            {
                for (videoClipNode = editList.First; videoClipNode != null; videoClipNode = videoClipNode.Next)
                {
                    videoClip = videoClipNode.Value;
                    if (videoClip.startTime_Video <= time && time < videoClip.startTime_Video + videoClip.duration)
                    {
                        break;
                    }
                }
            }

            return videoClipNode;
        }

        private LinkedListNode<VideoClip> SearchClipWithEndTime(TimeSpan time)
        {
            return SearchClip(time, true);
        }

        private void SearchClips(TimeSpan time1, ref LinkedListNode<VideoClip> videoClipNode1,
            TimeSpan time2, ref LinkedListNode<VideoClip> videoClipNode2)
        {
            SearchClips(time1, ref videoClipNode1, time2, ref videoClipNode2, false);
        }

        /// <summary>
        /// Finds the clips for two times in one walk. The out parameters are reset to null first.
        /// The search for time2 continues from the clip found for time1 and includes that clip, so
        /// only clips at or after it are checked. If time1 matches nothing, videoClipNode2 stays
        /// null.
        /// </summary>
        private void SearchClips(TimeSpan time1, ref LinkedListNode<VideoClip> videoClipNode1,
            TimeSpan time2, ref LinkedListNode<VideoClip> videoClipNode2, bool includeEndTime)
        {
            LinkedListNode<VideoClip> videoClipNode = null;
            VideoClip videoClip;
            VideoClip videoClipValue1, videoClipValue2;

            videoClipValue1 = null;
            videoClipValue2 = null;
            videoClip = null;

            videoClipNode1 = null;
            videoClipNode2 = null;
            if (includeEndTime)
            {
                for (videoClipNode = editList.First; videoClipNode != null; videoClipNode = videoClipNode.Next)
                {
                    videoClipValue1 = videoClipNode.Value;
                    if (videoClipValue1.startTime_Video <= time1 && time1 <= videoClipValue1.startTime_Video + videoClipValue1.duration)
                    {
                        videoClipNode1 = videoClipNode;
                        break;
                    }
                }

                for (; videoClipNode != null; videoClipNode = videoClipNode.Next)
                {
                    videoClipValue2 = videoClipNode.Value;
                    if (videoClipValue2.startTime_Video <= time2 && time2 <= videoClipValue2.startTime_Video + videoClipValue2.duration)
                    {
                        videoClipNode2 = videoClipNode;
                        break;
                    }
                }
            }
            else
            {
                for (videoClipNode = editList.First; videoClipNode != null; videoClipNode = videoClipNode.Next)
                {
                    videoClip = videoClipNode.Value;
                    if (videoClip.startTime_Video <= time1 && time1 < videoClip.startTime_Video + videoClip.duration)
                    {
                        videoClipNode1 = videoClipNode;
                        break;
                    }
                }

                for (; videoClipNode != null; videoClipNode = videoClipNode.Next)
                {
                    videoClip = videoClipNode.Value;
                    if (videoClip.startTime_Video <= time2 && time2 < videoClip.startTime_Video + videoClip.duration)
                    {
                        videoClipNode2 = videoClipNode;
                        break;
                    }
                }
            }
        }

        private void SearchClipsWithEndTime(TimeSpan time1, ref LinkedListNode<VideoClip> videoClipNode1,
            TimeSpan time2, ref LinkedListNode<VideoClip> videoClipNode2)
        {
            SearchClips(time1, ref videoClipNode1, time2, ref videoClipNode2, true);
        }

        /// <summary>
        /// Checks that the range from startTime to endTime covers whole clips of one select type.
        /// It returns -1 if no clip starts exactly at startTime; the loop stops at the first clip
        /// that starts later. It returns -3 if the select type changes within the range. It returns
        /// -2 if endTime is not the last frame of a clip in the run. On 0, selectType receives the
        /// shared type.
        /// </summary>
        private int CheckSelectType(TimeSpan startTime, TimeSpan endTime, ref VideoClip.SelectType selectType)
        {
            LinkedListNode<VideoClip> videoClipNode = null;

            LinkedListNode<VideoClip> endNode = null;
            VideoClip videoClip = null;

            for (videoClipNode = editList.First; videoClipNode != null; videoClipNode = videoClipNode.Next)
            {
                if (videoClipNode.Value.startTime_Video > startTime)
                {
                    return -1;
                }
                if (videoClipNode.Value.startTime_Video == startTime)
                {
                    break;
                }
            }

            if (videoClipNode == null)
            {
                return -1;
            }

            VideoClip.SelectType runType = videoClipNode.Value.selectType;

            for (endNode = videoClipNode; endNode != null; endNode = endNode.Next)
            {
                videoClip = endNode.Value;
                if (videoClip.selectType != runType)
                {
                    return -3;
                }

                // A clip's last frame is its end minus one frame of its scene, aligned with
                // ReviseTimeToFrame. Example: a clip from 10 s lasting 2 s in a 30 fps scene has
                // its last frame near 11.967 s.
                TimeSpan clipLastFrame = ReviseTimeToFrame(
                    (videoClip.startTime_Video + videoClip.duration) - sceneList[videoClip.sceneNo].timeOfOneFrame);

                if (clipLastFrame > endTime)
                {
                    return -2;
                }

                if (clipLastFrame == endTime)
                {
                    break;
                }
            }

            if (endNode == null)
            {
                return -2;
            }

            selectType = runType;
            return 0;
        }

        /// <summary>
        /// Splits the clip that contains separateTime, using an exclusive end, through the
        /// node-based overload. It returns null when no clip contains that time.
        /// </summary>
        private LinkedListNode<VideoClip> SeparateClip(TimeSpan separateTime, Enum iisType)
        {
            LinkedListNode<VideoClip> videoClipNode = SearchClip(separateTime);

            if (videoClipNode == null)
            {
                return null;
            }

            return SeparateClip(videoClipNode, separateTime, iisType);
        }
    }
}
