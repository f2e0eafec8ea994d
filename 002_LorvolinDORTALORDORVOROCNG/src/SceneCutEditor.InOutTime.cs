/*
 * Edits the In, Out and seek times of a scene-cut timeline and keeps the window's controls in step
 * with them. SetInOutTime does the core work: each caller passes optional times plus per-value
 * action bit flags, and it snaps, compares, stores, repositions buttons, relabels, updates the
 * select state, seeks and loads images in that fixed order. The CurTimeSeek, CurTimeIn and
 * CurTimeOut setters clamp a value into the clip and route it through SetInOutTime. The thumbnail
 * strip, its scroll lever and the highlighted timeline range are mapped onto each other
 * proportionally. SortIISInfo sorts a clip list and resolves overlaps so that NG clips take
 * precedence.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Reflection;
using Microsoft.Win32;

namespace Lorvolin.DORTALOR.DORVORO.CNG
{
    public partial class SceneCutEditor : ExForm
    {
        #region Constructor
        /// <summary>
        /// Finishes control setup that the designer code cannot express. It must run after the
        /// designer has created the panels and buttons. It moves the seek button into the base
        /// panel, gives it movement limits measured against the centre panel, and applies colours
        /// from the common resources. A missing or mistyped resource only leaves the designer
        /// colours in place.
        /// </summary>
        private void InitializeComponent2()
        {
            // Timeline部
            this.base0TableLayoutPanel.DoubleBufferEnabled = true;
            this.inOutSelectAreaCenterBarCenterPanel.DoubleBufferEnabled = true;
            this.inOutSelectAreaCenterBarTopPanel.DoubleBufferEnabled = true;
            this.inOutSelectAreaCenterBarBottomPanel.DoubleBufferEnabled = true;
            this.inButton.inOutButtonType = InOutButton.InOutButtonType.In;
            this.outButton.inOutButtonType = InOutButton.InOutButtonType.Out;

            // コントロールの親子関係を一新する。
            this.inOutSelectAreaCenterBarCenterPanel.Controls.Remove(this.seekButton);
            // From here on, the seek button's Location is relative to the base panel rather than
            // the centre panel, so the offsets computed below translate between the two.
            this.inOutSelectAreaCenterBarCenterBasePanel.Controls.Add(this.seekButton);
            // Seekボタンを最前面に移動する。
            this.seekButton.BringToFront();

            // シークボタンの移動限界領域を求める。
            {
                // Both points are converted to screen coordinates so that centerPanelOffsetX is the
                // horizontal offset of the center panel inside the base panel, which now owns the seek
                // button.
                Point basePanelLocation = this.inOutSelectAreaCenterBarCenterBasePanel.Location;
                Point basePanelScreenPos = this.inOutSelectAreaCenterBarCenterBasePanel.PointToScreen(basePanelLocation);
                Point centerPanelScreenPos = this.inOutSelectAreaCenterBarCenterPanel.PointToScreen(basePanelLocation);
                // Both conversions use the same local point, so the difference is simply the
                // distance between the two panels' client origins. For example, if the centre
                // panel starts 20 px to the right of the base panel, the result is 20.
                int centerPanelOffsetX = centerPanelScreenPos.X - basePanelScreenPos.X;
                this.seekButton.LocationOffsetX = centerPanelOffsetX;

                Size s = seekButton.Size;
                // The left limit lets the button's centre reach the centre panel's left edge. With
                // an offset of 20 and a button width of 16, this gives 20 - 8 = 12.
                this.seekButton.MovableOffsetLeft = centerPanelOffsetX - s.Width / 2;
                // The right limit is half the button width minus the gap between the centre
                // panel's right edge and the base panel's right edge. For a base width of 500, a
                // centre width of 460 and an offset of 20, the gap is 20, giving 8 - 20 = -12.
                this.seekButton.MovableOffsetRight = (s.Width / 2) - (this.inOutSelectAreaCenterBarCenterBasePanel.Width - this.inOutSelectAreaCenterBarCenterPanel.Width - centerPanelOffsetX);
            }

            // Colours are read from this resource set. An absent key or a non-Color value makes
            // the unboxing cast throw, which the empty catch blocks swallow.
            System.Resources.ResourceManager commonResources
                = new System.Resources.ResourceManager("Lorvolin.DORTALOR.DORVORO.CNG.SceneCutEditorCommon", System.Reflection.Assembly.GetExecutingAssembly());

            try
            {
                // If this lookup fails, the exception skips every assignment in the block, so the
                // labels keep a consistent designer colour rather than a mix.
                guiTextColor = (Color)commonResources.GetObject("GUITextColor");

                this.totalPlayTimeLabel.ForeColor = guiTextColor;
                this.totalDeleteTimeLabel.ForeColor = guiTextColor;
                this.totalPlayTimeValLabel.ForeColor = guiTextColor;
                this.totalDeleteTimeValLabel.ForeColor = guiTextColor;
                this.selectedTimeLabel.ForeColor = guiTextColor;
                this.selectedTimeValLabel.ForeColor = guiTextColor;
                this.titleBarTitleLabel.ForeColor = guiTextColor;
                this.sceneTitleLabel.ForeColor = guiTextColor;
                this.sceneTitleValLabel.ForeColor = guiTextColor;
                this.inTimeLabel.ForeColor = guiTextColor;
                this.inTimeValLabel.ForeColor = guiTextColor;
                this.outTimeLabel.ForeColor = guiTextColor;
                this.outTimeValLabel.ForeColor = guiTextColor;
                this.seekTimeValLabel.ForeColor = guiTextColor;
            }
            catch (System.Exception)
            {
            }

            // This runs outside the try, so it captures the resource colour when it loaded and the
            // designer colour otherwise. The NG colour starts equal to the OK colour.
            totalPlayTimeValLabel_OK_Color = this.totalPlayTimeValLabel.ForeColor;
            totalPlayTimeValLabel_NG_Color = totalPlayTimeValLabel_OK_Color;

            try
            {
                // This sits in its own try, so a missing thumbnail colour cannot undo the text
                // colours already applied.
                thumbnailAreaBackColor = (Color)commonResources.GetObject("ThumbnailAreaBackColor");

                this.thumbnailAreaCenterExFlowLayoutPanel.BackColor = thumbnailAreaBackColor;
            }
            catch (System.Exception)
            {
            }
        }
        #endregion

        #region Public Property
        public VideoClip.SelectType EditType
        {
            get
            {
                return editType;
            }
            set
            {
                editType = value;
            }
        }

        public string OutputListFileName
        {
            get
            {
                return outputListFileName;
            }
            set
            {
                outputListFileName = value;
            }
        }

        public string PresetOutputFolder
        {
            get
            {
                return presetOutputFolder;
            }
            set
            {
                presetOutputFolder = value;
            }
        }

        public bool UsePostfix
        {
            get
            {
                return usePostfix;
            }
            set
            {
                usePostfix = value;
            }
        }

        public bool YouTubeMode
        {
            get
            {
                return youTubeMode;
            }
            set
            {
                youTubeMode = value;
            }
        }

        [MarshalAs(UnmanagedType.Bool)]
        private bool neverShowIIS = false;
        public bool NeverShowIIS
        {
            get
            {
                return neverShowIIS;
            }
            set
            {
                neverShowIIS = value;
            }
        }

        private int numMaxCreateFile = 32;
        public int NumMaxCreateFile
        {
            get
            {
                return numMaxCreateFile;
            }
            set
            {
                numMaxCreateFile = value;
            }
        }

        public bool UseIIS
        {
            get
            {
                return useIIS;
            }
            set
            {
                useIIS = value;
            }
        }

        public int EditFrameUnit
        {
            get
            {
                return editFrameUnit;
            }
            set
            {
                editFrameUnit = value;
            }
        }

        /// <summary>
        /// TimeSpan ticks are 100 ns, so there are 10,000,000 per second. Integer division
        /// truncates, so a stored 90.7 s reads back as 90.
        /// </summary>
        public int MaxSaveSeconds
        {
            get
            {
                return (int)(_maxSave100nsec.Ticks / 10000000L);
            }
            set
            { // set in seconds
                // Casting to long before multiplying keeps large values in range. For example,
                // 3600 s becomes 36,000,000,000 ticks, which an int product could not hold.
                _maxSave100nsec = new TimeSpan((long)value * 10000000L);
            }
        }
        #endregion

        #region SetInOutTime
        /// <summary>
        /// Snaps to the nearest frame boundary of the scene containing the time, with no rounding
        /// unit and no frame shift.
        /// </summary>
        private TimeSpan ReviseTimeToFrame(TimeSpan time)
        {
            return ReviseTimeToFrame(time, -1, 0L);
        }

        private TimeSpan ReviseTimeToFrame(TimeSpan time, int roundFrame)
        {
            return ReviseTimeToFrame(time, roundFrame, 0L);
        }

        /// <summary>
        /// Converts the time to a frame number using the frame rate of the scene that contains it,
        /// and adds addFrame. When roundFrame &gt; 1, it rounds half up to a multiple of
        /// roundFrame, then converts back. Example with roundFrame 15: frame 22 becomes
        /// (22+7)/15*15 = 15, and frame 23 becomes 30. A time that lies in no scene is returned
        /// unchanged.
        /// </summary>
        private TimeSpan ReviseTimeToFrame(TimeSpan time, int roundFrame, long addFrame)
        {
            long frameNo;
            int fps, fpsScale;
            Scene srcScene = null;

            srcScene = SearchScene(time);
            if (srcScene != null)
            {
                fps = srcScene.fps;
                fpsScale = srcScene.fpsScale;

                frameNo = Module1.Trans100nsecToFrame(time.Ticks, (UInt32)fps, (UInt32)fpsScale);

                frameNo += addFrame;
                if (roundFrame > 1)
                {
                    // 丸め
                    frameNo = (frameNo + roundFrame / 2) / roundFrame * roundFrame;
                    // Rounding up can pass the clip's last frame, so the result is clamped to
                    // lastFrameNo. This clamp applies only in the rounding path.
                    if ((UInt64)frameNo > lastFrameNo)
                    {
                        frameNo = (long)lastFrameNo;
                    }
                }

                return new TimeSpan(Module1.TransFrameTo100nsec(frameNo, (UInt32)fps, (UInt32)fpsScale));
            }

            return time;
        }

        /// <summary>
        /// Snaps time onto a frame grid, but takes the frame rate from the scene at fpstime rather
        /// than the scene at time. If no scene contains fpstime, time is returned as given.
        /// </summary>
        private TimeSpan ReviseTimeToFrameByFPS(TimeSpan time, TimeSpan fpstime)
        {
            int fps, fpsScale;
            Scene srcScene = null;

            srcScene = SearchScene(fpstime);
            if (srcScene != null)
            {
                fps = srcScene.fps;
                fpsScale = srcScene.fpsScale;

                return new TimeSpan(Module1.TransFrameTo100nsec(Module1.Trans100nsecToFrame(time.Ticks, (UInt32)fps, (UInt32)fpsScale), (UInt32)fps, (UInt32)fpsScale));
            }

            return time;
        }

        /// <summary>
        /// Each time argument is a boxed TimeSpan or null. Each flag word selects which steps apply
        /// to that value: frame snap, skip-if-unchanged, store, move button, relabel, select state,
        /// selected-time label, seek and image. Steps run in this order, so the unchanged test sees
        /// the snapped value, and later steps use the stored one. The three panel refreshes happen
        /// on every call.
        /// </summary>
        private unsafe void SetInOutTime(System.ValueType seekTime, UInt32 actionFlagSeek, System.ValueType inTime, UInt32 actionFlagIn, System.ValueType outTime, UInt32 actionFlagOut)
        {
            TimeSpan tmCurTime, tmCurIn, tmCurOut;
            Scene srcScene = null;

            // 変数初期化
            tmCurTime = new TimeSpan();
            if (seekTime != null)
            {
                tmCurTime = (TimeSpan)seekTime;
            }
            else
            {
                // A null time means "keep the current value". Its flags are cleared so nothing is
                // done for it, but its current value is still used for the In/Out comparisons
                // further down.
                actionFlagSeek = 0;
                tmCurTime = _curTimeSeek;
            }
            tmCurIn = new TimeSpan();
            if (inTime != null)
            {
                tmCurIn = (TimeSpan)inTime;
            }
            else
            {
                actionFlagIn = 0;
                tmCurIn = _curTimeIn;
            }
            tmCurOut = new TimeSpan();
            if (outTime != null)
            {
                tmCurOut = (TimeSpan)outTime;
            }
            else
            {
                actionFlagOut = 0;
                tmCurOut = _curTimeOut;
            }

            // Frame単位調整
            // ※ 実際に値を修正／格納する
            if ((actionFlagSeek & (UInt32)ActionFlag.SFLAG_FRAME) != 0)
            {
                // While playing or previewing, the seek time snaps to single frames so it follows
                // real playback. While editing, it snaps to editFrameUnit multiples.
                if (isPlaying == true || isPreviewing == true)
                {
                    tmCurTime = ReviseTimeToFrame(tmCurTime);
                }
                else
                {
                    tmCurTime = ReviseTimeToFrame(tmCurTime, this.editFrameUnit);
                }
            }
            if ((actionFlagIn & (UInt32)ActionFlag.SFLAG_FRAME) != 0)
            {
                tmCurIn = ReviseTimeToFrame(tmCurIn, this.editFrameUnit);
            }
            if ((actionFlagOut & (UInt32)ActionFlag.SFLAG_FRAME) != 0)
            {
                tmCurOut = ReviseTimeToFrame(tmCurOut, this.editFrameUnit);
            }

            // 同じ値であれば何もしない
            if (((actionFlagSeek & (UInt32)ActionFlag.SFLAG_NOTCHANGE) != 0) && (tmCurTime == _prevTimeSeek))
            {
                actionFlagSeek = 0;
            }
            if (((actionFlagIn & (UInt32)ActionFlag.SFLAG_NOTCHANGE) != 0) && (tmCurIn == _prevTimeIn))
            {
                actionFlagIn = 0;
            }
            if (((actionFlagOut & (UInt32)ActionFlag.SFLAG_NOTCHANGE) != 0) && (tmCurOut == _prevTimeOut))
            {
                actionFlagOut = 0;
            }

            // 値の格納
            if ((actionFlagSeek & (UInt32)ActionFlag.SFLAG_SET) != 0)
            {
                _curTimeSeek = tmCurTime;
                _prevTimeSeek = _curTimeSeek;
            }
            if ((actionFlagIn & (UInt32)ActionFlag.SFLAG_SET) != 0)
            {
                _curTimeIn = tmCurIn;
                _prevTimeIn = _curTimeIn;
            }
            if ((actionFlagOut & (UInt32)ActionFlag.SFLAG_SET) != 0)
            {
                _curTimeOut = tmCurOut;
                _prevTimeOut = _curTimeOut;
            }

            // ボタン再配置
            if (((actionFlagSeek & (UInt32)ActionFlag.SFLAG_UPDATEPLACE) != 0) && (seekButtonDown == false))
            {
                // SeekButtonの座標をセットする。
                // ※ 非活性な状態でも見えるようにする。
                // The seek button is centred on its time, while the In and Out buttons below are
                // placed with their left edge at their time.
                seekButton.Location2 = new Point(Conv_Real2Virtual(tmCurTime) - halfSeekButtonWidth, seekButton.Location2.Y);
                seekButton.Refresh();
            }
            if ((actionFlagIn & (UInt32)ActionFlag.SFLAG_UPDATEPLACE) != 0)
            {
                // The In and Out buttons are positioned by their left edge at the timeline
                // coordinate of their time.
                inButton.Location = new Point(Conv_Real2Virtual(tmCurIn), inButton.Location.Y);
                inButton.Refresh();
            }
            if ((actionFlagOut & (UInt32)ActionFlag.SFLAG_UPDATEPLACE) != 0)
            {
                outButton.Location = new Point(Conv_Real2Virtual(tmCurOut), outButton.Location.Y);
                outButton.Refresh();
            }

            // ラベル再設定
            if ((actionFlagSeek & (UInt32)ActionFlag.SFLAG_UPDATELABEL) != 0)
            {
                seekTimeValLabel.Text = TimeSpanToString(tmCurTime);
            }
            if ((actionFlagIn & (UInt32)ActionFlag.SFLAG_UPDATELABEL) != 0)
            {
                inTimeValLabel.Text = TimeSpanToString(tmCurIn);
            }
            if ((actionFlagOut & (UInt32)ActionFlag.SFLAG_UPDATELABEL) != 0)
            {
                outTimeValLabel.Text = TimeSpanToString(tmCurOut);
            }

            // Runs when either In or Out asked for a select-button or focus update. Both current
            // times are used even if only one of them changed.
            if (((actionFlagIn | actionFlagOut) & ((UInt32)ActionFlag.SFLAG_UPDATESELECTBUTTONSTATUS | (UInt32)ActionFlag.SFLAG_UPDATEFOCUS)) != 0)
            {
                VideoClip.SelectType st = VideoClip.SelectType.NotSelected;

                // Select形状更新
                if (CheckSelectType(tmCurIn, tmCurOut, ref st) == 0)
                {
                    if (st != VideoClip.SelectType.NotSelected)
                    {
                        if (((actionFlagIn | actionFlagOut) & (UInt32)ActionFlag.SFLAG_UPDATESELECTBUTTONSTATUS) != 0)
                        {
                            if (isSelectButtonOn == false)
                            {
                                // Selectボタンを押状態にする
                                ToggleSelectButton();
                            }
                        }
                    }
                    else
                    {
                        if (((actionFlagIn | actionFlagOut) & ((UInt32)ActionFlag.SFLAG_UPDATESELECTBUTTONSTATUS)) != 0)
                        {
                            if (isSelectButtonOn == true)
                            {
                                // Select状態表示を非表示にする
                                ToggleSelectButton();
                            }
                        }
                        if (((actionFlagIn | actionFlagOut) & (UInt32)ActionFlag.SFLAG_UPDATEFOCUS) != 0)
                        {
                            // Select表示のある動画単位をクリアする
                            ClearThumbnailFocus();
                        }
                    }
                }
                else
                {
                    if (((actionFlagIn | actionFlagOut) & ((UInt32)ActionFlag.SFLAG_UPDATESELECTBUTTONSTATUS)) != 0)
                    {
                        if (isSelectButtonOn == true)
                        {
                            // Select状態表示を非表示にする
                            ToggleSelectButton();
                        }
                    }
                    if (((actionFlagIn | actionFlagOut) & (UInt32)ActionFlag.SFLAG_UPDATEFOCUS) != 0)
                    {
                        // Select表示のある動画単位をクリアする
                        ClearThumbnailFocus();
                    }
                }

                // This applies only when editing in multi-frame units outside playback and
                // preview. In that mode an empty range (In == Out) disables the select button.
                // With a unit of 1, the button's enabled state is left as it was.
                if ((editFrameUnit > 1) && (isPlaying == false) && (isPreviewing == false))
                {
                    // In == Outになる時はSelectボタンをdisableにする
                    if (tmCurIn == tmCurOut)
                    {
                        selectButton.Enabled = false;
                    }
                    else
                    {
                        selectButton.Enabled = true;
                    }
                }
            }

            // Selectラベル再設定
            if (((actionFlagIn | actionFlagOut) & (UInt32)ActionFlag.SFLAG_UPDATESELECTTIME) != 0)
            {
                TimeSpan frameTime;

                // Selectラベル再設定
                srcScene = SearchScene(tmCurOut);
                if (srcScene != null)
                {
                    frameTime = srcScene.timeOfOneFrame;
                }
                else
                {
                    // If Out lies in no scene, the last scene's frame duration is used. This
                    // relies on sceneList holding at least one scene.
                    frameTime = sceneList[sceneList.Count - 1].timeOfOneFrame;
                }
                if (editFrameUnit > 1)
                {
                    selectedTimeValLabel.Text = TimeSpanToString(tmCurOut - tmCurIn);
                }
                else
                {
                    selectedTimeValLabel.Text = TimeSpanToString(tmCurOut - tmCurIn + frameTime);
                }
            }

            inOutSelectAreaCenterBarTopPanel.Refresh();
            inOutSelectAreaCenterBarCenterPanel.Refresh();
            inOutSelectAreaCenterBarBottomPanel.Refresh();
            // The player is asked to seek only when a player wrapper exists. Without one, the new
            // seek time is still stored and displayed.
            if ((actionFlagSeek & (UInt32)ActionFlag.SFLAG_NEWSEEK) != 0)
            {
                if (contStreamPlayerWrapper != null)
                {
                    Seek(tmCurTime);
                }
            }
            if ((actionFlagIn & (UInt32)ActionFlag.SFLAG_IMAGE) != 0)
            {
                SetInOutImage(inViewPictureBox, tmCurIn);
            }
            if ((actionFlagOut & (UInt32)ActionFlag.SFLAG_IMAGE) != 0)
            {
                SetInOutImage(outViewPictureBox, tmCurOut);
            }
        }

        private TimeSpan CurTimeSeek
        {
            get
            {
                return _curTimeSeek;
            }
            // Clamps to [0, lastFrameTime] before snapping. The seek value gets every flag. In and
            // Out are passed as null, which clears their flags, so only the seek value is
            // processed.
            set
            {
                if (value < TimeSpan.Zero)
                {
                    value = TimeSpan.Zero;
                }
                else if (value > this.lastFrameTime)
                {
                    value = this.lastFrameTime;
                }
                SetInOutTime(value, 0xFFFFFFFF, null, (UInt32)ActionFlag.SFLAG_NOTCHANGE, null, (UInt32)ActionFlag.SFLAG_NOTCHANGE);
            }
        }

        private TimeSpan CurTimeIn
        {
            get
            {
                return _curTimeIn;
            }
            // Clamped like the seek time. Every step runs for In, including the NOTCHANGE skip, so
            // setting the same snapped value again does nothing.
            set
            {
                if (value < TimeSpan.Zero)
                {
                    value = TimeSpan.Zero;
                }
                else if (value > this.lastFrameTime)
                {
                    value = this.lastFrameTime;
                }
                SetInOutTime(null, (UInt32)ActionFlag.SFLAG_NOTCHANGE, value, 0xFFFFFFFF, null, (UInt32)ActionFlag.SFLAG_NOTCHANGE);
            }
        }

        private TimeSpan CurTimeOut
        {
            get
            {
                return _curTimeOut;
            }
            set
            {
                if (value < TimeSpan.Zero)
                {
                    value = TimeSpan.Zero;
                }
                else if (value > this.lastFrameTime)
                {
                    value = this.lastFrameTime;
                }
                SetInOutTime(null, (UInt32)ActionFlag.SFLAG_NOTCHANGE, null, (UInt32)ActionFlag.SFLAG_NOTCHANGE, value, 0xFFFFFFFF);
            }
        }

        /// <summary>
        /// Copies the seek time into In with every flag except NOTCHANGE, so the update and image
        /// load happen even when In already had that value. If the snapped In now lies after Out,
        /// Out is moved to In. For example, seek 12 s with Out at 10 s gives In = Out = 12 s.
        /// </summary>
        private void setInPosButton_Click(object sender, EventArgs e)
        {
            inViewPictureBox.Visible = true;

            TimeSpan tmSeek = CurTimeSeek;
            SetInOutTime(null, (UInt32)ActionFlag.SFLAG_NOTCHANGE, tmSeek, ~(UInt32)ActionFlag.SFLAG_NOTCHANGE, null, (UInt32)ActionFlag.SFLAG_NOTCHANGE);

            TimeSpan tmOut = CurTimeOut;
            if (CurTimeIn > tmOut)
            {
                TimeSpan tmIn = CurTimeIn;
                CurTimeOut = tmIn;
            }
        }

        /// <summary>
        /// The mirror of setting In. Out takes the seek time, and if it now lies before In, In is
        /// pulled back to Out so the range never inverts.
        /// </summary>
        private void setOutPosButton_Click(object sender, EventArgs e)
        {
            outViewPictureBox.Visible = true;

            TimeSpan tmSeek = CurTimeSeek;
            SetInOutTime(null, (UInt32)ActionFlag.SFLAG_NOTCHANGE, null, (UInt32)ActionFlag.SFLAG_NOTCHANGE, tmSeek, ~(UInt32)ActionFlag.SFLAG_NOTCHANGE);

            TimeSpan tmOut = CurTimeOut;
            if (CurTimeIn > tmOut)
            {
                CurTimeIn = tmOut;
            }
        }
        #endregion

        #region Public Property(InputFile)
        private String inputFileName;
        public String InputFileName
        {
            get
            {
                return inputFileName;
            }
            set
            {
                inputFileName = value;
            }
        }

        private int inputFileType;
        public int InputFileType
        {
            get
            {
                return inputFileType;
            }
            set
            {
                inputFileType = value;
            }
        }
        #endregion

        #region SortIISInfo
        /// <summary>
        /// Sorts the clips by the given comparer, then walks adjacent pairs and resolves any
        /// overlap where one clip's out point passes the next clip's in point. An NG clip keeps its
        /// range against a non-NG clip. Two clips of the same kind are merged into the earlier one,
        /// or the later one is dropped. Clips left empty (out &lt;= in) are removed, and the index
        /// steps back so the same position is checked again.
        /// </summary>
        private void SortIISInfo(List<IISInfo> iisInfoList)
        {
            int iisNo;
            IISInfo newIISInfo = null;

            // まずクリップ開始位置順にソート
            iisInfoList.Sort(new IISInfoComparer());

            for (iisNo = 0; iisNo < iisInfoList.Count - 1; iisNo++)
            {
                if (iisInfoList[iisNo].outPoint > iisInfoList[iisNo + 1].inPoint)
                {
                    // The earlier clip ends inside the later one. Example: NG [10,20] followed by
                    // OK [15,30] leaves OK starting at 20. OK [10,20] followed by NG [15,30] trims
                    // the OK clip to end at 15.
                    if (iisInfoList[iisNo].outPoint <= iisInfoList[iisNo + 1].outPoint)
                    {
                        if (iisInfoList[iisNo].iisType == (int)IIS_Type.IIS_TYPE_NG)
                        {
                            if (iisInfoList[iisNo+1].iisType == (int)IIS_Type.IIS_TYPE_NG)
                            {
                                iisInfoList[iisNo].outPoint = iisInfoList[iisNo + 1].outPoint;
                                // The later clip is emptied here so the removal step below drops
                                // it after the merge.
                                iisInfoList[iisNo + 1].inPoint = iisInfoList[iisNo + 1].outPoint;
                            }
                            else
                            {
                                iisInfoList[iisNo + 1].inPoint = iisInfoList[iisNo].outPoint;
                            }
                        }
                        else
                        {
                            if (iisInfoList[iisNo + 1].iisType == (int)IIS_Type.IIS_TYPE_NG)
                            {
                                iisInfoList[iisNo].outPoint = iisInfoList[iisNo + 1].inPoint;
                            }
                            else
                            {
                                iisInfoList[iisNo].outPoint = iisInfoList[iisNo + 1].outPoint;
                                iisInfoList[iisNo + 1].inPoint = iisInfoList[iisNo + 1].outPoint;
                            }
                        }
                    }
                    else
                    {
                        // The earlier clip fully contains the later one. If the earlier is NG, or
                        // both are non-NG, the later clip is emptied and removed.
                        if (iisInfoList[iisNo].iisType == (int)IIS_Type.IIS_TYPE_NG)
                        {
                            iisInfoList[iisNo + 1].inPoint = iisInfoList[iisNo + 1].outPoint;
                        }
                        else if (iisInfoList[iisNo + 1].iisType == (int)IIS_Type.IIS_TYPE_NG)
                        {
                            // 前クリップの後半を新しいクリップとする
                            newIISInfo = new IISInfo();
                            newIISInfo.iisType = iisInfoList[iisNo].iisType;
                            newIISInfo.iisScore = iisInfoList[iisNo].iisScore;
                            newIISInfo.iisClass = iisInfoList[iisNo].iisClass;
                            newIISInfo.inPoint = iisInfoList[iisNo].inPoint;
                            newIISInfo.outPoint = iisInfoList[iisNo].outPoint;
                            newIISInfo.inFileNo = iisInfoList[iisNo].inFileNo;

                            // 次クリップをDelete部
                            newIISInfo.inPoint = iisInfoList[iisNo + 1].inPoint;

                            iisInfoList[iisNo].outPoint = newIISInfo.inPoint;
                            iisInfoList.Insert(iisNo + 2, newIISInfo);
                        }
                        else
                        {
                            iisInfoList[iisNo + 1].inPoint = iisInfoList[iisNo + 1].outPoint;
                        }
                    }

                    // After removing the later clip, the index is decremented so the loop's
                    // increment compares the same earlier clip with its new neighbour.
                    if (iisInfoList[iisNo + 1].outPoint <= iisInfoList[iisNo + 1].inPoint)
                    {
                        iisInfoList.RemoveAt(iisNo + 1);
                        iisNo = iisNo - 1;
                    }
                    // The earlier clip can also end up empty. The index is floored at -1 so the
                    // loop restarts from position 0 rather than going lower.
                    if (((iisNo >= 0) && (iisInfoList[iisNo].outPoint <= iisInfoList[iisNo].inPoint)))
                    {
                        iisInfoList.RemoveAt(iisNo);
                        iisNo = iisNo - 1;
                        if (iisNo < -1)
                        {
                            iisNo = -1;
                        }
                    }
                }
            }
        }
        #endregion

        #region Window関係
        private void closeButton_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Toggles between a borderless maximised window and the normal window with its saved
        /// border style. The button's image list is swapped to show the opposite action. Layout is
        /// suspended so the intermediate border and state changes are not laid out separately.
        /// </summary>
        private void maximizeButton_Click(object sender, EventArgs e)
        {
            this.SuspendLayout();
            if (this.WindowState == FormWindowState.Normal)
            {
                maximizeButton.ExButtonImageList = normalizeButtonImageList;
                preBorderStyle = this.FormBorderStyle;
                this.FormBorderStyle = FormBorderStyle.None;
                this.WindowState = FormWindowState.Maximized;
            }
            else
            {
                maximizeButton.ExButtonImageList = maximizeButtonImageList;
                this.WindowState = FormWindowState.Normal;
                this.FormBorderStyle = preBorderStyle;
            }
            this.ResumeLayout();
        }
        #endregion

        #region Loadイベント処理
        /// <summary>
        /// Reads the application name and type from the local-machine registry, where a missing
        /// type becomes all bits set. It also reads the frame-stepping button option, and takes the
        /// renderer from the current user's settings with 0 as the default. If parameter setup
        /// fails, an error is shown and lastStatus is set to -1. The form then closes at the end of
        /// this handler, after the button visibility has been applied.
        /// </summary>
        private void SceneCutEditor_Load(object sender, EventArgs e)
        {
            RegistryUtil r = null;

            r = new RegistryUtil(Microsoft.Win32.Registry.LocalMachine);
            string appName = r.GetString("Settings", "APPNAME");
            ResTools.SetApplicationName(appName);

            if (r.GetUInt32("Settings", "APPTYPE", ref appType) == false)
            {
                appType = 0xFFFFFFFF;
            }

            UInt32 showInOutViewButtonReg = 0;
            r.GetUInt32("SceneCutEditor", "ShowInOutViewButton", ref showInOutViewButtonReg);
            // Any non-zero registry value shows the eight skip and frame-step buttons. A missing
            // value leaves the variable at 0, so the buttons stay hidden.
            if (showInOutViewButtonReg > 0)
            {
                showInOutViewButton = true;
            }

            r = new RegistryUtil(Microsoft.Win32.Registry.CurrentUser);

            if (r.GetUInt32("Settings\\Player", "Renderer", ref playRenderer) == false)
            {
                playRenderer = 0;
            }

            try
            {
                InitializeMemberParameter();

                SetToolTips();
            }
            catch (System.Exception)
            {
                ResTools.ShowErrorMessage0(this, true, "IDS_ERR_NOTMDL", string.Format("SCE{0}", "4259"));
                lastStatus = -1;
            }

            if (showInOutViewButton == true)
            {
                inBackSkipButton.Visible = true;
                inForwardSkipButton.Visible = true;
                inPrevFrameButton.Visible = true;
                inNextFrameButton.Visible = true;
                outBackSkipButton.Visible = true;
                outForwardSkipButton.Visible = true;
                outPrevFrameButton.Visible = true;
                outNextFrameButton.Visible = true;
            }
            if (lastStatus == -1)
            {
                this.Close();
            }
        }
        #endregion

        #region Shownイベント
        /// <summary>
        /// Fits the window into the working area of its screen. The size is reduced first, then the
        /// position is shifted. Example: with an area 0..1920 wide, x 1500 and width 800 moves to x
        /// 1120. It then parks the three timeline buttons at the left, disables the buttons,
        /// notifies the parent window if both a handle and a message are set, and builds the first
        /// image.
        /// </summary>
        private unsafe void SceneCutEditor_Shown(object sender, EventArgs e)
        {
            int startX, startY, startWidth, startHeight;    // 起動時のウインドウ位置

            Rectangle workingArea = Screen.GetWorkingArea(this);
            startX = this.Bounds.Left;
            startY = this.Bounds.Top;
            startWidth = this.Bounds.Width;
            startHeight = this.Bounds.Height;
            if (startWidth > workingArea.Width)
            {
                startWidth = workingArea.Width;
            }
            if (startHeight > workingArea.Height)
            {
                startHeight = workingArea.Height;
            }
            if (startX < workingArea.Left)
            {
                startX = workingArea.Left;
            }
            else if (startX + startWidth > workingArea.Left + workingArea.Width)
            {
                startX = (workingArea.Left + workingArea.Width) - startWidth;
            }
            if (startY < workingArea.Top)
            {
                startY = workingArea.Top;
            }
            else if (startY + startHeight > workingArea.Top + workingArea.Height)
            {
                startY = (workingArea.Top + workingArea.Height) - startHeight;
            }
            System.Drawing.Rectangle rect = new System.Drawing.Rectangle(startX, startY, startWidth, startHeight);
            this.Bounds = rect;

            // ボタン配置を左にしておく
            {
                Point p;

                p = new Point(0, seekButton.Location.Y);
                seekButton.Location = p;

                p = new Point(0, inButton.Location.Y);
                inButton.Location = p;

                p = new Point(0, outButton.Location.Y);
                outButton.Location = p;

                // ボタンを使用不可状態に設定する
                EnableAllButtons(false);
            }

            // アプリケーション起動通知
            if ((ParentWindowHandle != null) && (NotifyShowMessage != 0))
            {
                // The message carries no parameters. The parent receives only the notification
                // that the window is shown.
                Module1.PostMessageW(ParentWindowHandle, NotifyShowMessage, 0, 0);
            }

            // 初期映像の作成
            //     Loadイベントハンドラ等に入れてしまうとAviSynthErrorのFormで例外が発生する
            //     （Outマーク付近のコマ画像作成の関係と思われる）
            ResetInputFile();
        }
        #endregion

        #region Moveイベント
        private unsafe void SceneCutEditor_Move(object sender, EventArgs e)
        {
            // 再生映像出力位置の更新
            if ((playViewPictureBox != null) && (contStreamPlayerWrapper != null))
            {
                playViewPictureBox.Refresh();
            }
        }
        #endregion

        #region キーイベントの握りつぶし
        /// <summary>
        /// Marks every key as handled and skips the base call, so KeyDown handlers attached to the
        /// form itself are not raised. The same applies to KeyUp below.
        /// </summary>
        protected override void OnKeyDown(KeyEventArgs ke)
        {
            ke.Handled = true;
            return;
        }

        protected override void OnKeyUp(KeyEventArgs ke)
        {
            ke.Handled = true;
            return;
        }
        #endregion

        #region DragDropイベント
        /// <summary>
        /// Only file drops get the Copy effect. Other data keeps the default effect, so the drop is
        /// refused.
        /// </summary>
        private void SceneCutEditor_DragEnter(object sender, DragEventArgs e)
        {
            if (e.Data.GetDataPresent(DataFormats.FileDrop))
            {
                e.Effect = DragDropEffects.Copy;
            }
        }

        /// <summary>
        /// Only the first dropped file is used. Its type is guessed from the name before the input
        /// is reloaded.
        /// </summary>
        private void SceneCutEditor_DragDrop(object sender, DragEventArgs e)
        {
            String[] fileNames = (String[])e.Data.GetData(DataFormats.FileDrop);

            this.InputFileName = fileNames[0];
            this.InputFileType = GuessFileType(this.InputFileName);

            ResetInputFile();
        }
        #endregion

        #region タイトルバー上のマウスイベント処理
        /// <summary>
        /// Records the left-button press point in title-bar coordinates and sets a flag that marks
        /// a title-bar drag in progress.
        /// </summary>
        private void titleBarBase_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                isMouseDownOnTitleBar = true;

                mousePointOnTitleBar = e.Location;
            }
        }

        private void titleBarBase_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                isMouseDownOnTitleBar = false;
            }
        }

        private void titleBar_MouseDoubleClick(object sender, System.Windows.Forms.MouseEventArgs e)
        {
        }
        #endregion

        #region ThumnailScrollBarイベント処理
        /// <summary>
        /// Sizes and positions the lever in proportion to the visible part of the thumbnail panel.
        /// Example: virtual width 2000, real width 500 and a 200 px track give a 50 px lever. A
        /// scroll offset X of -800 places it at 80. Integer division truncates both values.
        /// </summary>
        private void AdjustThumbnailScrollLever()
        {
            int xLimit;
            int actWidth;
            Point p;
            Rectangle virtualPanel;
            Rectangle realPanel;

            virtualPanel = thumbnailAreaCenterExFlowLayoutPanel.VirtualDisplayRectangle;
            realPanel = thumbnailAreaCenterExFlowLayoutPanel.RealDisplayRectangle;
            xLimit = thumbnailScrollBarAreaCenterPanel.Width;
            actWidth = realPanel.Width * xLimit / virtualPanel.Width;

            thumbnailAreaScrollBarLeverButton.Width = actWidth;

            p = thumbnailAreaScrollBarLeverButton.Location;
            thumbnailAreaScrollBarLeverButton.Location = new Point((-virtualPanel.X * xLimit) / virtualPanel.Width, p.Y);
        }

        /// <summary>
        /// Expands outward from the given node while neighbours have the given select type, and
        /// returns the first and last nodes of that run through the ref arguments. The starting
        /// node's own type is not checked.
        /// </summary>
        private void SearchLinkedThumbnail(LinkedListNode<VideoClip> videoClipNode, VideoClip.SelectType selectType, ref LinkedListNode<VideoClip> pFirstVideoClipNode, ref LinkedListNode<VideoClip> pLastVideoClipNode)
        {
            pFirstVideoClipNode = videoClipNode;
            while ((pFirstVideoClipNode.Previous != null) &&
                (pFirstVideoClipNode.Previous.Value.selectType == selectType))
            {
                pFirstVideoClipNode = pFirstVideoClipNode.Previous;
            }
            pLastVideoClipNode = videoClipNode;
            while ((pLastVideoClipNode.Next != null) &&
                (pLastVideoClipNode.Next.Value.selectType == selectType))
            {
                pLastVideoClipNode = pLastVideoClipNode.Next;
            }
        }

        /// <summary>
        /// Marks every node from first through last as focused, stopping at the list end if last is
        /// never reached. Focus on other nodes is not cleared here.
        /// </summary>
        private void SetFocusThumbnail(LinkedListNode<VideoClip> firstVideoClipNode, LinkedListNode<VideoClip> lastVideoClipNode)
        {
            LinkedListNode<VideoClip> srchVideoClipNode = null;

            srchVideoClipNode = firstVideoClipNode;
            while (true)
            {
                srchVideoClipNode.Value.focused = true;
                if (srchVideoClipNode == lastVideoClipNode)
                {
                    break;
                }
                srchVideoClipNode = srchVideoClipNode.Next;
                if (srchVideoClipNode == null)
                {
                    break;
                }
            }
            thumbnailAreaCenterExFlowLayoutPanel.Refresh();
        }

        /// <summary>
        /// Finds the list indices of the first and last nodes, returning without scrolling if
        /// either is missing or last comes before first. It then computes a scroll amount that
        /// brings the last node into view, then the first. Example: showing 10..14 with a target
        /// range of 3..5 gives 5, plus 2 more, so it scrolls by -7 and shows 3..7. Showing 0..4
        /// with a target of 6..8 scrolls by 4 and shows 4..8.
        /// </summary>
        private void ScrollToShowThumbnail(LinkedListNode<VideoClip> firstVideoClipNode, LinkedListNode<VideoClip> lastVideoClipNode)
        {
            int thumbnailFrom = 0, thumbnailTo = 0, dispFrom = 0, dispTo = 0, scrlMoveBack;

            LinkedListNode<VideoClip> srchVideoClipNode = null;
            int thumbnailIndex = 0;

            int scrollFix;

            for (srchVideoClipNode = editList.First; srchVideoClipNode != null; srchVideoClipNode = srchVideoClipNode.Next)
            {
                if (srchVideoClipNode == firstVideoClipNode)
                {
                    thumbnailFrom = thumbnailIndex;
                    break;
                }
                thumbnailIndex++;
            }
            if (srchVideoClipNode == null)
            {
                return;
            }

            for (; srchVideoClipNode != null; srchVideoClipNode = srchVideoClipNode.Next)
            {
                if (srchVideoClipNode == lastVideoClipNode)
                {
                    thumbnailTo = thumbnailIndex;
                    break;
                }
                thumbnailIndex++;
            }
            if (srchVideoClipNode == null)
            {
                return;
            }

            int thumbnailWidth = editList.First.Value.thumbnailPanel.Width;
            // The index range is read with a margin of the thumbnail width less 6 px. Every
            // thumbnail is assumed to share the first clip's width.
            thumbnailAreaCenterExFlowLayoutPanel.GetDisplayedControlIndex(ref dispFrom, ref dispTo, thumbnailWidth - 6);
            scrollFix = 0;
            if (thumbnailTo < dispFrom)
            {
                scrollFix = dispFrom - thumbnailTo;
            }
            else if (thumbnailTo > dispTo)
            {
                scrollFix = dispTo - thumbnailTo;
            }
            // The displayed range is shifted as if the first correction were already applied, so
            // the second check measures against the new view.
            dispFrom = dispFrom - scrollFix;
            dispTo = dispTo - scrollFix;

            scrlMoveBack = 0;
            if (thumbnailFrom < dispFrom)
            {
                scrlMoveBack = dispFrom - thumbnailFrom;
            }
            else if (thumbnailTo > dispTo)
            {
                scrlMoveBack = dispTo - thumbnailFrom;
            }
            scrollFix = scrollFix + scrlMoveBack;

            // A negative argument scrolls toward earlier thumbnails, as the left arrow's -1 does.
            thumbnailAreaCenterExFlowLayoutPanel.ScrollByControl(-scrollFix);

            AdjustThumbnailScrollLever();
        }

        private void thumbnailAreaScrollBarLeftButton_Click(object sender, EventArgs e)
        {
            // Scrolls by one thumbnail, then re-syncs the lever so it matches the new offset.
            thumbnailAreaCenterExFlowLayoutPanel.ScrollByControl(-1);

            AdjustThumbnailScrollLever();
        }

        private void thumbnailAreaScrollBarRightButton_Click(object sender, EventArgs e)
        {
            thumbnailAreaCenterExFlowLayoutPanel.ScrollByControl(1);

            AdjustThumbnailScrollLever();
        }

        private void thumbnailAreaScrollBarLeverButton_MouseDown(object sender, MouseEventArgs e)
        {
            // The flag lets the lever's Move handler act only during a user drag. Moves made by
            // AdjustThumbnailScrollLever do not feed back into the panel.
            scrollBarLeverDown = true;
        }

        private void thumbnailAreaScrollBarLeverButton_MouseUp(object sender, MouseEventArgs e)
        {
            scrollBarLeverDown = false;
        }

        /// <summary>
        /// The inverse of the lever mapping. With a 200 px track and a virtual width of 2000, a
        /// lever at X 80 scrolls the panel to pixel 800.
        /// </summary>
        private void thumbnailAreaScrollBarLeverButton_Move(object sender, EventArgs e)
        {
            int virtualX;
            int xLimit;
            Rectangle virtualPanel;

            Point p;
	        if (scrollBarLeverDown == false)
	        {
                return;
	        }

            virtualPanel = thumbnailAreaCenterExFlowLayoutPanel.VirtualDisplayRectangle;

            xLimit = thumbnailScrollBarAreaCenterPanel.Width;

            p = thumbnailAreaScrollBarLeverButton.Location;
            virtualX = (p.X * virtualPanel.Width) / xLimit;


            thumbnailAreaCenterExFlowLayoutPanel.ScrollByPixelAt(virtualX);
        }
        #endregion

        #region thumbnailAreaでのイベント毎の処理
        /// <summary>
        /// Maps the thumbnails currently on screen to a time range, then to a highlighted region on
        /// the In/Out timeline. That region is stored for painting and the area is redrawn. Indices
        /// past the list fall back to the first or last clip, so editList must not be empty. A
        /// negative index leaves the previous region unchanged.
        /// </summary>
        private void SetInOutSelectRange()
        {
            SceneCutEditor.VideoClip firstShownClip;
            SceneCutEditor.VideoClip lastShownClip;

            int dispN;
            int dispFrom = 0, dispTo = 0;
            TimeSpan shownStart, shownEnd;

            // inOutViewの表示されている領域を見る
            thumbnailAreaCenterExFlowLayoutPanel.GetDisplayedControlIndex(ref dispFrom, ref dispTo, 52);	// 52dotは調整したので理由は分らない
            if ((dispFrom < 0) || (dispTo < 0))
            {
                return;
            }

            firstShownClip = null;
            lastShownClip = null;
            dispN = 0;
            foreach (VideoClip clip in editList)
            {
                if (dispN == dispFrom)
                {
                    firstShownClip = clip;
                }
                if (dispN == dispTo)
                {
                    lastShownClip = clip;
                    break;
                }
                dispN++;
            }
            if (firstShownClip == null)
            {
                firstShownClip = this.editList.First.Value;
            }
            if (lastShownClip == null)
            {
                lastShownClip = this.editList.Last.Value;
            }

            // The region runs from the first shown clip's start to the last shown clip's final
            // frame.
            shownStart = firstShownClip.startTime_Video;
            shownEnd = lastShownClip.lastFrameTime_Video;

            inOutThumbnailViewX = Conv_Real2Virtual(shownStart); // 領域位置の左で始まっていることになっていて、補正しない
            // The +1 counts both end pixels. For example, a start of 100 and an end of 199 give a
            // width of 100.
            inOutThumbnailViewWidth = Conv_Real2Virtual(shownEnd) - inOutThumbnailViewX + 1;

            // 時刻表示原点を左にずらす＋この処理はMouseの位置とオフセットを考慮したものであること
            inOutThumbnailViewX += halfInOutButtonWidth;

            inOutSelectAreaBaseTableLayoutPanel.Refresh();
        }

        /// <summary>
        /// Both scrolling and resizing change which thumbnails are visible, so the highlighted
        /// timeline range is recomputed after each.
        /// </summary>
        private void thumbnailAreaCenterExFlowLayoutPanel_Scroll(object sender, ScrollEventArgs e)
        {
            SetInOutSelectRange();
        }

        private void thumbnailAreaCenterExFlowLayoutPanel_Resize(object sender, EventArgs e)
        {
            SetInOutSelectRange();
        }
        #endregion
    }
}
