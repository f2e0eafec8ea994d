/*
 * Holds the state of a Windows Forms editor window that plays a video through a native player
 * object and lets the user set In, Out and seek positions, step by frame or skip, and work with
 * scenes in a thumbnail area. The constructor builds the controls first and then resets the
 * playback, selection and native-pointer fields to empty values. ReleaseResources relies on those
 * values when it checks each native pointer against null before deleting it through Module1, and
 * it then disposes clips, scenes and the designer components. SetToolTips reads EditFrameUnit and
 * EditType to choose each button's tip, so its text reflects those two values as they stand when
 * it is called.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Threading;
using System.Resources;

using Lorvolin.DORTALOR.DORVORO.CNG;


namespace Lorvolin.DORTALOR.DORVORO.CNG
{
    unsafe public partial class SceneCutEditor : ExForm
    {
        #region Private Class Object
        private int lastStatus;
        private string videoName;
        private TimeSpan totalTime;
        private TimeSpan lastFrameTime;
        /// <summary>
        /// Frame counter that the constructor sets to zero after both component setup calls, so any
        /// value those calls stored here is overwritten.
        /// </summary>
        private ulong lastFrameNo;
        private long totalFileSize;
        /// <summary>
        /// Both this scene list and the clip list below are walked by ReleaseResources on an
        /// explicit dispose, which disposes each element that implements IDisposable, so the form
        /// releases the elements it holds.
        /// </summary>
        private List<Scene> sceneList;
        private LinkedList<SceneCutEditor.VideoClip> editList;
        private bool isExistIisFile;
        private bool isExistIisOK;
        private bool isExistIisNG;
        private bool isEdited;
        private bool isEditChanged;
        private int numSelected;
        private string timeHour;
        private string timemin;
        private string timeSec;
        private string timeFrame;
        private Color guiTextColor;
        private Color totalPlayTimeValLabel_OK_Color;
        private Color totalPlayTimeValLabel_NG_Color;
        private Color thumbnailAreaBackColor;
        private Size maxImageSize;
        private int inOutButtonWidth;
        private int halfInOutButtonWidth;
        private int seekButtonWidth;
        private int halfSeekButtonWidth;
        private TextureBrush inOutSeparateBrush;
        private TextureBrush inPointBrush;
        private TextureBrush outPointBrush;
        private TextureBrush inOutSelectBrush;
        private TextureBrush inOutThumbnailViewRangeBrush;
        private TextureBrush inOutUnviewAreaBarBrush;
        private Pen focusPen;
        private Brush deleteDrawBrush;
        private Image thumbnailNotSelectImage;
        private Image thumbnailSelectOneImage;
        private Image thumbnailSelectLeftImage;
        private Image thumbnailSelectCenterImage;
        private Image thumbnailSelectRightImage;
        /// <summary>
        /// Native player reached through a raw pointer, which is why the class is declared unsafe.
        /// Null means no player is held: the constructor starts it at null, and ReleaseResources
        /// sets it back to null after deleting it through Module1, so a repeated release skips the
        /// delete.
        /// </summary>
        private CContStreamPlayerWrapper* contStreamPlayerWrapper;
        private uint playRenderer;
        private TimeSpan playingPosTime;
        private List<SceneCutEditor.PlayTime> allPlayList;
        private List<SceneCutEditor.PlayTime> curPlayList;
        /// <summary>
        /// Native object with the same ownership pattern as the player pointer: null when absent,
        /// deleted by Module1.PowerCheckIniDelete on an explicit dispose, and then set back to
        /// null.
        /// </summary>
        private CPowerCheckIni* playQuality;
        private int numCreateFile;
        private uint appType;
        private bool showInOutViewButton;
        /// <summary>
        /// Public so a caller can hand in a native window handle and a message number; the
        /// constructor clears them to null and 0, so a caller assigns them after creating the form.
        /// </summary>
        public HWND__* ParentWindowHandle;
        public uint NotifyShowMessage;
        private ImageList thumbnailAreaScrollBarLeverLeftButtonImageList;
        private ImageList thumbnailAreaScrollBarLeverRightButtonImageList;
        private DoubleBufferingTableLayoutPanel base0TableLayoutPanel;
        private TableLayoutPanel controlAreaBottomBaseTableLayoutPanel;
        private TableLayoutPanel controlAreaCenterBaseTableLayoutPanel;
        private TableLayoutPanel controlAreaCenterLeftTableLayoutPanel;
        private Label totalPlayTimeLabel;
        private Label totalDeleteTimeLabel;
        private Label totalPlayTimeValLabel;
        private Label totalDeleteTimeValLabel;
        private TableLayoutPanel inOutSelectAreaBaseTableLayoutPanel;
        private Label selectedTimeLabel;
        private Label selectedTimeValLabel;
        private TableLayoutPanel titleBarBaseLableLayoutPanel;
        private TableLayoutPanel sceneTitleAreaTableLayoutPanel;
        private Label sceneTitleLabel;
        private Label sceneTitleValLabel;
        private Panel viewAreaBaseTopLeftPanel;
        private Panel viewAreaBaseTopCenterPanel;
        private Panel viewAreaBaseTopRightPanel;
        private Panel viewAreaBaseCenterLeftPanel;
        private Panel viewAreaBaseCenterRightPanel;
        private TableLayoutPanel viewAreaBase0TableLayoutPanel;
        private TableLayoutPanel viewAreaBase1TableLayoutPanel;
        private Panel viewAreaBasePanel;
        private TableLayoutPanel outViewTableLayoutPanel;
        private TableLayoutPanel inViewTableLayoutPanel;
        private Panel inOutSelectAreaLeftPanel;
        private Panel inOutSelectAreaRightPanel;
        private TableLayoutPanel inOutSelectAreaCenterTableLayoutPanel;
        private TableLayoutPanel inOutSelectAreaCenterBarTableLayoutPanel;
        private Panel inOutSelectAreaCenterBarRightPanel;
        private Panel inOutSelectAreaCenterBarCenterBasePanel;
        private DoubleBufferingPanel inOutSelectAreaCenterBarCenterPanel;
        private DoubleBufferingPanel inOutSelectAreaCenterBarTopPanel;
        private Panel outViewPanel;
        private Label titleBarTitleLabel;
        private Panel playViewPanel;
        private PictureBox playViewPictureBox;
        private PictureBox outViewPictureBox;
        private Label outTimeLabel;
        private TableLayoutPanel outViewButtonAreaTableLayoutPanel;
        private Panel inViewPanel;
        private PictureBox inViewPictureBox;
        private TableLayoutPanel inTimeTableLayoutPanel;
        private Label inTimeLabel;
        private Label inTimeValLabel;
        private TableLayoutPanel outTimeTableLayoutPanel;
        private Label outTimeValLabel;
        private TableLayoutPanel inViewButtonAreaTableLayoutPanel;
        private TableLayoutPanel thumbnailAreaBaseTableLayoutPanel;
        private TableLayoutPanel thumbnailAreaTopTableLayoutPanel;
        private Panel thumbnailAreaTopCenterPanel;
        private Panel thumbnailAreaTopLeftPanel;
        private TableLayoutPanel thumbnailScrollBarAreaTableLayoutPanel;
        private TableLayoutPanel thumbnailAreaBottomTableLayoutPanel;
        private Panel thumbnailAreaTopRightPanel;
        private Panel thumbnailAreaCenterRightPanel;
        private Panel thumbnailAreaCenterLeftPanel;
        private Panel thumbnailAreaBottomLeftPanel;
        private Panel thumbnailScrollBarAreaCenterPanel;
        private Panel thumbnailAreaBottomRightPanel;
        private Panel thumbnailAreaBottomCenterPanel;
        private Panel thumbnailScrollBarAreaRightPanel;
        private Panel thumbnailScrollBarAreaLeftPanel;
        private ExFlowLayoutPanel thumbnailAreaCenterExFlowLayoutPanel;
        private ImageList okIconImageList;
        private ImageList ngIconImageList;
        /// <summary>
        /// This is the Windows Forms timer, so its Tick events are raised on the UI thread and can
        /// touch the controls directly.
        /// </summary>
        private System.Windows.Forms.Timer playTimer;
        /// <summary>
        /// BackgroundWorker runs its DoWork handler on a pool thread, so code in that handler
        /// cannot safely update the controls directly and must hand results back through the
        /// worker's events.
        /// </summary>
        private BackgroundWorker fileLoadBackgroundWorker;
        private ExButtonControl close2Button;
        private ExButtonControl saveButton;
        private ExButtonControl selectButton;
        private ExButtonControl closeButton;
        private ExButtonControl maximizeButton;
        private InOutButton inButton;
        private ExButtonControl playButton;
        private ExButtonControl outBackSkipButton;
        private ExButtonControl outPrevFrameButton;
        private ExButtonControl outNextFrameButton;
        private ExButtonControl outForwardSkipButton;
        private ExButtonControl inBackSkipButton;
        private ExButtonControl inPrevFrameButton;
        private ExButtonControl inNextFrameButton;
        private ExButtonControl inForwardSkipButton;
        private ExButtonControl thumbnailAreaScrollBarLeftButton;
        private ExButtonControl thumbnailAreaScrollBarRightButton;
        private ExButtonControl thumbnailAreaScrollBarLeverButton;
        private ImageList close2ButtonImageList;
        private ImageList saveButtonImageList;
        private ImageList selectButtonImageList;
        private ImageList closeButtonImageList;
        private ImageList maximizeButtonImageList;
        private ImageList playButtonImageList;
        private ImageList inOutBackSkipButtonImageList;
        private ImageList inOutPrevFrameButtonImageList;
        private ImageList inOutNextFrameButtonImageList;
        private ImageList inOutForwardSkipButtonImageList;
        private ImageList thumbnailAreaScrollBarLeftButtonImageList;
        private ImageList thumbnailAreaScrollBarRightButtonImageList;
        private ImageList thumbnailAreaScrollBarLeverButtonImageList;
        private ImageList deleteButtonImageList;
        private ImageList releaseButtonImageList;
        private ImageList pauseButtonImageList;
        private ImageList normalizeButtonImageList;
        private ImageList inButtonImageList;
        private ImageList outButtonImageList;
        private ExButtonControl previewButton;
        private ImageList previewStartButtonImageList;
        private ImageList previewStopButtonImageList;
        private ImageList setInPosButtonImageList;
        private ImageList setOutPosButtonImageList;
        private ExButtonControl setInPosButton;
        private ExButtonControl setOutPosButton;
        private TableLayoutPanel playControlAreaTableLayoutPanel;
        private ExButtonControl seekForwardSkipButton;
        private ExButtonControl seekNextFrameButton;
        private ExButtonControl seekPrevFrameButton;
        private ExButtonControl seekBackSkipButton;
        private ImageList seekButtonImageList;
        private ExButtonControl2 seekButton;
        private Label seekTimeValLabel;
        private TableLayoutPanel iisButtonTableLayoutPanel;
        private ExButtonControl unselectBadButton;
        private ExButtonControl selectGoodButton;
        private Panel inOutSelectAreaCenterBarLeftPanel;
        private DoubleBufferingPanel inOutSelectAreaCenterBarBottomPanel;
        private InOutButton outButton;
        private ImageList selectGoodButtonImageList;
        private ImageList unselectBadButtonImageList;
        private Panel inArrowPanel;
        private Panel outArrowPanel;
        private ToolTip sceneCutEditorToolTip;
        private IContainer components;
        private SceneCutEditor.VideoClip.SelectType selectType;
        private string firstText;
        private string secondText;
        private bool firstFlag;
        private bool secondFlag;
        private bool thirdFlag;
        private int firstCount;
        private bool fourthFlag;
        private int secondCount;
        private TimeSpan _maxSave100nsec;
        private TimeSpan _curTimeSeek;
        private TimeSpan _curTimeIn;
        private TimeSpan _curTimeOut;
        /// <summary>
        /// These three previous positions start at -1 tick in the constructor, a value that no
        /// position at zero or later can equal.
        /// </summary>
        private TimeSpan _prevTimeSeek;
        private TimeSpan _prevTimeIn;
        private TimeSpan _prevTimeOut;
        private string thirdText;
        private int thirdCount;
        private FormBorderStyle preBorderStyle;
        private bool isShiftKeyDown;
        private bool isMouseDownOnTitleBar;
        private ValueType mousePointOnTitleBar;
        private bool scrollBarLeverDown;
        private bool isMouseDownInThumbnailArea;
        private Point mouseDownPointInThumbnailArea;
        private Rectangle rubberRectangleInThumbnailArea;
        private bool seekButtonDown;
        private bool inButtonDown;
        private bool outButtonDown;
        private int inOutThumbnailViewX;
        private int inOutThumbnailViewWidth;
        private bool isPlaying;
        private bool isPreviewing;
        private bool isSelectButtonOn;
        private Cursor savedCursor;
        #endregion

        #region Constructor
        /// <summary>
        /// Component setup runs before the field assignments below, so these defaults take
        /// precedence over anything the two setup calls may have stored in the same fields.
        /// </summary>
        public SceneCutEditor()
        {
            SetResourceCulture resourceCulture = new SetResourceCulture();
            lastStatus = 0;
            InitializeComponent();
            InitializeComponent2();
            // Worked example: new TimeSpan(-1L).Ticks is -1, which is 100 nanoseconds before zero,
            // so it compares less than TimeSpan.Zero and unequal to any position counted from zero
            // upward.
            _prevTimeSeek = new TimeSpan(-1L);
            _prevTimeIn = new TimeSpan(-1L);
            _prevTimeOut = new TimeSpan(-1L);
            isSelectButtonOn = false;
            isPlaying = false;
            isPreviewing = false;
            // Null here lets ReleaseResources tell that no native player exists yet, so disposing
            // the form before a player is created deletes nothing.
            contStreamPlayerWrapper = null;
            playRenderer = 0u;
            playQuality = null;
            showInOutViewButton = false;
            ParentWindowHandle = null;
            NotifyShowMessage = 0u;
            lastFrameNo = 0ul;
            // EditFrameUnit and MaxSaveSeconds start at -1. With EditFrameUnit at -1, SetToolTips
            // takes each of its EditFrameUnit <= 1 branches and assigns the frame-step tips.
            EditFrameUnit = -1;
            MaxSaveSeconds = -1;
        }
        #endregion

        #region Private method
        /// <summary>
        /// Releases the native player and quality objects, the clip and scene lists, and the
        /// designer components; Dispose(bool) calls it and then lets the base form finish, so the
        /// native objects are released only on an explicit dispose, not from a finalizer pass.
        /// </summary>
        private void ReleaseResources(bool disposing) {

            if (disposing) {
                if (playQuality != null) {
                    // The pointer is cleared right after the delete, so the null check above stops
                    // a second ReleaseResources call from deleting the same object twice.
                    Module1.PowerCheckIniDelete(playQuality,1);

                    playQuality = null;
                }


                if (contStreamPlayerWrapper != null) {
                    Module1.ContStreamPlayerWrapperDelete(contStreamPlayerWrapper, 1);

                    // This pointer is cleared for the same reason as playQuality: a later call
                    // finds null and skips the delete.
                    contStreamPlayerWrapper = null;
                }



                if (editList != null) {
                    // Each clip is disposed only if it implements IDisposable; any other element
                    // is left as it is.
                    foreach (VideoClip clip in editList) {
                        if(clip is IDisposable){ ((IDisposable)clip).Dispose(); }
                    }
                    if (editList is IDisposable) { ((IDisposable)editList).Dispose(); }
                }
                if (sceneList != null) {
                    // Scenes follow the same rule as the clip list: only elements that implement
                    // IDisposable are disposed.
                    foreach (Scene scene in sceneList) {
                        if (scene is IDisposable) { ((IDisposable)scene).Dispose(); }
                    }
                    if (sceneList is IDisposable) { ((IDisposable)sceneList).Dispose(); }
                }
                // The designer components are disposed last, after both native objects and both
                // lists have been handled.
                if (components != null) {
                    if (components is IDisposable) { components.Dispose(); }
                }
            }
        }//eofMethod

        /// <summary>
        /// Assigns tooltip text to every button from the text resources; frame-step tips depend on
        /// EditFrameUnit, and the action button tips depend on EditType.
        /// </summary>
        private void SetToolTips() {

            // Seek
            this.sceneCutEditorToolTip.SetToolTip(seekBackSkipButton, ResTools.GetTextResource("IDS_PLAYER_SOME_PREV"));
            // The skip tips for seeking are assigned every time, while the single-frame tips below
            // depend on EditFrameUnit.
            this.sceneCutEditorToolTip.SetToolTip(seekForwardSkipButton, ResTools.GetTextResource("IDS_PLAYER_SOME_NEXT"));
            // Frame-step tips are set only when EditFrameUnit is 1 or less. For example, a unit of
            // 2 skips this block and the two matching blocks below, while a unit of 1 or the
            // constructor's -1 enters all three.
            if (EditFrameUnit <= 1) {
                this.sceneCutEditorToolTip.SetToolTip(seekPrevFrameButton, ResTools.GetTextResource("IDS_PLAYER_FRAME_PREV"));
                this.sceneCutEditorToolTip.SetToolTip(seekNextFrameButton, ResTools.GetTextResource("IDS_PLAYER_FRAME_NEXT"));
            }

            // In
            this.sceneCutEditorToolTip.SetToolTip(inBackSkipButton, ResTools.GetTextResource("IDS_WORD_IN_POINT") + ": " + ResTools.GetTextResource("IDS_PLAYER_SOME_PREV"));
            // Tips for the In and Out buttons are built by joining the point word, a colon and a
            // space, and the step text. For example, the IDS_WORD_IN_POINT text is followed by ":
            // " and the IDS_PLAYER_FRAME_PREV text.
            this.sceneCutEditorToolTip.SetToolTip(inPrevFrameButton, ResTools.GetTextResource("IDS_WORD_IN_POINT") + ": " + ResTools.GetTextResource("IDS_PLAYER_FRAME_PREV"));
            this.sceneCutEditorToolTip.SetToolTip(inForwardSkipButton, ResTools.GetTextResource("IDS_WORD_IN_POINT") + ": " + ResTools.GetTextResource("IDS_PLAYER_SOME_NEXT"));
            if (EditFrameUnit <= 1) {
                this.sceneCutEditorToolTip.SetToolTip(inNextFrameButton, ResTools.GetTextResource("IDS_WORD_IN_POINT") + ": " + ResTools.GetTextResource("IDS_PLAYER_FRAME_NEXT"));
            }

            // Out
            this.sceneCutEditorToolTip.SetToolTip(outBackSkipButton, ResTools.GetTextResource("IDS_WORD_OUT_POINT") + ": " + ResTools.GetTextResource("IDS_PLAYER_SOME_PREV"));
            // Out tips use the same joining scheme with the IDS_WORD_OUT_POINT text as the prefix.
            this.sceneCutEditorToolTip.SetToolTip(outForwardSkipButton, ResTools.GetTextResource("IDS_WORD_OUT_POINT") + ": " + ResTools.GetTextResource("IDS_PLAYER_SOME_NEXT"));
            if (EditFrameUnit <= 1) {
                this.sceneCutEditorToolTip.SetToolTip(outPrevFrameButton, ResTools.GetTextResource("IDS_WORD_OUT_POINT") + ": " + ResTools.GetTextResource("IDS_PLAYER_FRAME_PREV"));
                this.sceneCutEditorToolTip.SetToolTip(outNextFrameButton, ResTools.GetTextResource("IDS_WORD_OUT_POINT") + ": " + ResTools.GetTextResource("IDS_PLAYER_FRAME_NEXT"));
            }

            // InOut
            this.sceneCutEditorToolTip.SetToolTip(setInPosButton, ResTools.GetTextResource("IDS_SCE_TOOLTIP_SET_IN_POINT"));
            this.sceneCutEditorToolTip.SetToolTip(setOutPosButton, ResTools.GetTextResource("IDS_SCE_TOOLTIP_SET_OUT_POINT"));
            this.sceneCutEditorToolTip.SetToolTip(seekButton, ResTools.GetTextResource("IDS_SCE_TOOLTIP_SEEK_POINT"));
            this.sceneCutEditorToolTip.SetToolTip(inButton, ResTools.GetTextResource("IDS_SCE_TOOLTIP_IN_POINT"));
            this.sceneCutEditorToolTip.SetToolTip(outButton, ResTools.GetTextResource("IDS_SCE_TOOLTIP_OUT_POINT"));

            // Common
            this.sceneCutEditorToolTip.SetToolTip(selectGoodButton, ResTools.GetTextResource("IDS_SCE_TOOLTIP_SET_ALL_OK_AREA"));
            this.sceneCutEditorToolTip.SetToolTip(unselectBadButton, ResTools.GetTextResource("IDS_SCE_TOOLTIP_SET_ALL_NG_AREA"));
            this.sceneCutEditorToolTip.SetToolTip(playButton, ResTools.GetTextResource("IDS_SCE_TOOLTIP_PLAY"));
            
            // Only the Saved value selects the save texts. Every other EditType value falls
            // through to the delete texts, so the same four buttons carry either set.
            if (EditType == SceneCutEditor.VideoClip.SelectType.Saved) {
                // Save
                this.sceneCutEditorToolTip.SetToolTip(previewButton, ResTools.GetTextResource("IDS_SCE_TOOLTIP_SAVE_PLAY"));
                this.sceneCutEditorToolTip.SetToolTip(selectButton, ResTools.GetTextResource("IDS_SCE_TOOLTIP_SAVE_SELECT"));
                this.sceneCutEditorToolTip.SetToolTip(saveButton, ResTools.GetTextResource("IDS_SCE_TOOLTIP_SAVE_EXEC"));
                this.sceneCutEditorToolTip.SetToolTip(close2Button, ResTools.GetTextResource("IDS_SCE_TOOLTIP_SAVE_CLOSE"));
            }
            else {
                // Delete
                this.sceneCutEditorToolTip.SetToolTip(previewButton, ResTools.GetTextResource("IDS_SCE_TOOLTIP_DEL_PLAY"));
                this.sceneCutEditorToolTip.SetToolTip(selectButton, ResTools.GetTextResource("IDS_SCE_TOOLTIP_DEL_SELECT"));
                this.sceneCutEditorToolTip.SetToolTip(saveButton, ResTools.GetTextResource("IDS_SCE_TOOLTIP_DEL_EXEC"));
                this.sceneCutEditorToolTip.SetToolTip(close2Button, ResTools.GetTextResource("IDS_SCE_TOOLTIP_DEL_CLOSE"));
            }
        }//eofMethod
        #endregion
    }//eofClass
}//eofNamespace
