namespace Lorvolin.DORTALOR.DORVORO.CNG
{
	public partial class SceneCutEditor : ExForm
	{
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SceneCutEditor));
			this.saveButtonImageList = new System.Windows.Forms.ImageList(this.components);
			this.close2ButtonImageList = new System.Windows.Forms.ImageList(this.components);
			this.previewStartButtonImageList = new System.Windows.Forms.ImageList(this.components);
			this.setInPosButtonImageList = new System.Windows.Forms.ImageList(this.components);
			this.selectButtonImageList = new System.Windows.Forms.ImageList(this.components);
			this.setOutPosButtonImageList = new System.Windows.Forms.ImageList(this.components);
			this.unselectBadButtonImageList = new System.Windows.Forms.ImageList(this.components);
			this.selectGoodButtonImageList = new System.Windows.Forms.ImageList(this.components);
			this.inButtonImageList = new System.Windows.Forms.ImageList(this.components);
			this.outButtonImageList = new System.Windows.Forms.ImageList(this.components);
			this.seekButtonImageList = new System.Windows.Forms.ImageList(this.components);
			this.closeButtonImageList = new System.Windows.Forms.ImageList(this.components);
			this.maximizeButtonImageList = new System.Windows.Forms.ImageList(this.components);
			this.thumbnailAreaScrollBarLeverButtonImageList = new System.Windows.Forms.ImageList(this.components);
			this.thumbnailAreaScrollBarLeftButtonImageList = new System.Windows.Forms.ImageList(this.components);
			this.thumbnailAreaScrollBarRightButtonImageList = new System.Windows.Forms.ImageList(this.components);
			this.inOutBackSkipButtonImageList = new System.Windows.Forms.ImageList(this.components);
			this.inOutPrevFrameButtonImageList = new System.Windows.Forms.ImageList(this.components);
			this.inOutNextFrameButtonImageList = new System.Windows.Forms.ImageList(this.components);
			this.inOutForwardSkipButtonImageList = new System.Windows.Forms.ImageList(this.components);
			this.playButtonImageList = new System.Windows.Forms.ImageList(this.components);
			this.thumbnailAreaScrollBarLeverLeftButtonImageList = new System.Windows.Forms.ImageList(this.components);
			this.thumbnailAreaScrollBarLeverRightButtonImageList = new System.Windows.Forms.ImageList(this.components);
			this.ngIconImageList = new System.Windows.Forms.ImageList(this.components);
			this.playTimer = new System.Windows.Forms.Timer(this.components);
			this.deleteButtonImageList = new System.Windows.Forms.ImageList(this.components);
			this.releaseButtonImageList = new System.Windows.Forms.ImageList(this.components);
			this.pauseButtonImageList = new System.Windows.Forms.ImageList(this.components);
			this.normalizeButtonImageList = new System.Windows.Forms.ImageList(this.components);
			this.base0TableLayoutPanel = new Lorvolin.DORTALOR.DORVORO.CNG.DoubleBufferingTableLayoutPanel();
			this.controlAreaBottomBaseTableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
			this.saveButton = new Lorvolin.DORTALOR.DORVORO.CNG.ExButtonControl();
			this.close2Button = new Lorvolin.DORTALOR.DORVORO.CNG.ExButtonControl();
			this.previewButton = new Lorvolin.DORTALOR.DORVORO.CNG.ExButtonControl();
			this.controlAreaCenterBaseTableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
			this.setInPosButton = new Lorvolin.DORTALOR.DORVORO.CNG.ExButtonControl();
			this.selectButton = new Lorvolin.DORTALOR.DORVORO.CNG.ExButtonControl();
			this.controlAreaCenterLeftTableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
			this.totalPlayTimeLabel = new System.Windows.Forms.Label();
			this.totalDeleteTimeLabel = new System.Windows.Forms.Label();
			this.totalPlayTimeValLabel = new System.Windows.Forms.Label();
			this.totalDeleteTimeValLabel = new System.Windows.Forms.Label();
			this.setOutPosButton = new Lorvolin.DORTALOR.DORVORO.CNG.ExButtonControl();
			this.iisButtonTableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
			this.unselectBadButton = new Lorvolin.DORTALOR.DORVORO.CNG.ExButtonControl();
			this.selectGoodButton = new Lorvolin.DORTALOR.DORVORO.CNG.ExButtonControl();
			this.inOutSelectAreaBaseTableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
			this.selectedTimeLabel = new System.Windows.Forms.Label();
			this.selectedTimeValLabel = new System.Windows.Forms.Label();
			this.inOutSelectAreaLeftPanel = new System.Windows.Forms.Panel();
			this.inOutSelectAreaRightPanel = new System.Windows.Forms.Panel();
			this.inOutSelectAreaCenterTableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
			this.inOutSelectAreaCenterBarTopPanel = new Lorvolin.DORTALOR.DORVORO.CNG.DoubleBufferingPanel();
			this.inButton = new Lorvolin.DORTALOR.DORVORO.CNG.InOutButton();
			this.inOutSelectAreaCenterBarBottomPanel = new Lorvolin.DORTALOR.DORVORO.CNG.DoubleBufferingPanel();
			this.outButton = new Lorvolin.DORTALOR.DORVORO.CNG.InOutButton();
			this.inOutSelectAreaCenterBarCenterBasePanel = new System.Windows.Forms.Panel();
			this.inOutSelectAreaCenterBarTableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
			this.inOutSelectAreaCenterBarLeftPanel = new System.Windows.Forms.Panel();
			this.inOutSelectAreaCenterBarCenterPanel = new Lorvolin.DORTALOR.DORVORO.CNG.DoubleBufferingPanel();
			this.seekButton = new Lorvolin.DORTALOR.DORVORO.CNG.ExButtonControl2();
			this.inOutSelectAreaCenterBarRightPanel = new System.Windows.Forms.Panel();
			this.titleBarBaseLableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
			this.closeButton = new Lorvolin.DORTALOR.DORVORO.CNG.ExButtonControl();
			this.maximizeButton = new Lorvolin.DORTALOR.DORVORO.CNG.ExButtonControl();
			this.titleBarTitleLabel = new System.Windows.Forms.Label();
			this.sceneTitleAreaTableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
			this.sceneTitleLabel = new System.Windows.Forms.Label();
			this.sceneTitleValLabel = new System.Windows.Forms.Label();
			this.thumbnailAreaBaseTableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
			this.thumbnailAreaTopTableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
			this.thumbnailAreaCenterExFlowLayoutPanel = new Lorvolin.DORTALOR.DORVORO.CNG.ExFlowLayoutPanel();
			this.thumbnailAreaCenterRightPanel = new System.Windows.Forms.Panel();
			this.thumbnailAreaTopRightPanel = new System.Windows.Forms.Panel();
			this.thumbnailAreaTopLeftPanel = new System.Windows.Forms.Panel();
			this.thumbnailAreaTopCenterPanel = new System.Windows.Forms.Panel();
			this.thumbnailAreaCenterLeftPanel = new System.Windows.Forms.Panel();
			this.thumbnailScrollBarAreaTableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
			this.thumbnailScrollBarAreaRightPanel = new System.Windows.Forms.Panel();
			this.thumbnailScrollBarAreaLeftPanel = new System.Windows.Forms.Panel();
			this.thumbnailScrollBarAreaCenterPanel = new System.Windows.Forms.Panel();
			this.thumbnailAreaScrollBarLeverButton = new Lorvolin.DORTALOR.DORVORO.CNG.ExButtonControl();
			this.thumbnailAreaScrollBarLeftButton = new Lorvolin.DORTALOR.DORVORO.CNG.ExButtonControl();
			this.thumbnailAreaScrollBarRightButton = new Lorvolin.DORTALOR.DORVORO.CNG.ExButtonControl();
			this.thumbnailAreaBottomTableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
			this.thumbnailAreaBottomRightPanel = new System.Windows.Forms.Panel();
			this.thumbnailAreaBottomLeftPanel = new System.Windows.Forms.Panel();
			this.thumbnailAreaBottomCenterPanel = new System.Windows.Forms.Panel();
			this.viewAreaBase0TableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
			this.viewAreaBaseTopRightPanel = new System.Windows.Forms.Panel();
			this.viewAreaBaseTopLeftPanel = new System.Windows.Forms.Panel();
			this.viewAreaBaseTopCenterPanel = new System.Windows.Forms.Panel();
			this.viewAreaBaseCenterRightPanel = new System.Windows.Forms.Panel();
			this.viewAreaBaseCenterLeftPanel = new System.Windows.Forms.Panel();
			this.viewAreaBase1TableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
			this.viewAreaBasePanel = new System.Windows.Forms.Panel();
			this.inViewTableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
			this.inViewButtonAreaTableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
			this.inBackSkipButton = new Lorvolin.DORTALOR.DORVORO.CNG.ExButtonControl();
			this.inPrevFrameButton = new Lorvolin.DORTALOR.DORVORO.CNG.ExButtonControl();
			this.inNextFrameButton = new Lorvolin.DORTALOR.DORVORO.CNG.ExButtonControl();
			this.inForwardSkipButton = new Lorvolin.DORTALOR.DORVORO.CNG.ExButtonControl();
			this.inTimeTableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
			this.inArrowPanel = new System.Windows.Forms.Panel();
			this.inTimeLabel = new System.Windows.Forms.Label();
			this.inTimeValLabel = new System.Windows.Forms.Label();
			this.inViewPanel = new System.Windows.Forms.Panel();
			this.inViewPictureBox = new System.Windows.Forms.PictureBox();
			this.outViewTableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
			this.outViewButtonAreaTableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
			this.outBackSkipButton = new Lorvolin.DORTALOR.DORVORO.CNG.ExButtonControl();
			this.outPrevFrameButton = new Lorvolin.DORTALOR.DORVORO.CNG.ExButtonControl();
			this.outNextFrameButton = new Lorvolin.DORTALOR.DORVORO.CNG.ExButtonControl();
			this.outForwardSkipButton = new Lorvolin.DORTALOR.DORVORO.CNG.ExButtonControl();
			this.outViewPanel = new System.Windows.Forms.Panel();
			this.outViewPictureBox = new System.Windows.Forms.PictureBox();
			this.outTimeTableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
			this.outArrowPanel = new System.Windows.Forms.Panel();
			this.outTimeLabel = new System.Windows.Forms.Label();
			this.outTimeValLabel = new System.Windows.Forms.Label();
			this.playViewPanel = new System.Windows.Forms.Panel();
			this.playViewPictureBox = new System.Windows.Forms.PictureBox();
			this.playControlAreaTableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
			this.playButton = new Lorvolin.DORTALOR.DORVORO.CNG.ExButtonControl();
			this.seekForwardSkipButton = new Lorvolin.DORTALOR.DORVORO.CNG.ExButtonControl();
			this.seekNextFrameButton = new Lorvolin.DORTALOR.DORVORO.CNG.ExButtonControl();
			this.seekPrevFrameButton = new Lorvolin.DORTALOR.DORVORO.CNG.ExButtonControl();
			this.seekBackSkipButton = new Lorvolin.DORTALOR.DORVORO.CNG.ExButtonControl();
			this.seekTimeValLabel = new System.Windows.Forms.Label();
			this.okIconImageList = new System.Windows.Forms.ImageList(this.components);
			this.previewStopButtonImageList = new System.Windows.Forms.ImageList(this.components);
			this.sceneCutEditorToolTip = new System.Windows.Forms.ToolTip(this.components);
			this.base0TableLayoutPanel.SuspendLayout();
			this.controlAreaBottomBaseTableLayoutPanel.SuspendLayout();
			this.controlAreaCenterBaseTableLayoutPanel.SuspendLayout();
			this.controlAreaCenterLeftTableLayoutPanel.SuspendLayout();
			this.iisButtonTableLayoutPanel.SuspendLayout();
			this.inOutSelectAreaBaseTableLayoutPanel.SuspendLayout();
			this.inOutSelectAreaCenterTableLayoutPanel.SuspendLayout();
			this.inOutSelectAreaCenterBarTopPanel.SuspendLayout();
			this.inOutSelectAreaCenterBarBottomPanel.SuspendLayout();
			this.inOutSelectAreaCenterBarCenterBasePanel.SuspendLayout();
			this.inOutSelectAreaCenterBarTableLayoutPanel.SuspendLayout();
			this.inOutSelectAreaCenterBarCenterPanel.SuspendLayout();
			this.titleBarBaseLableLayoutPanel.SuspendLayout();
			this.sceneTitleAreaTableLayoutPanel.SuspendLayout();
			this.thumbnailAreaBaseTableLayoutPanel.SuspendLayout();
			this.thumbnailAreaTopTableLayoutPanel.SuspendLayout();
			this.thumbnailScrollBarAreaTableLayoutPanel.SuspendLayout();
			this.thumbnailScrollBarAreaCenterPanel.SuspendLayout();
			this.thumbnailAreaBottomTableLayoutPanel.SuspendLayout();
			this.viewAreaBase0TableLayoutPanel.SuspendLayout();
			this.viewAreaBase1TableLayoutPanel.SuspendLayout();
			this.viewAreaBasePanel.SuspendLayout();
			this.inViewTableLayoutPanel.SuspendLayout();
			this.inViewButtonAreaTableLayoutPanel.SuspendLayout();
			this.inTimeTableLayoutPanel.SuspendLayout();
			this.inViewPanel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.inViewPictureBox)).BeginInit();
			this.outViewTableLayoutPanel.SuspendLayout();
			this.outViewButtonAreaTableLayoutPanel.SuspendLayout();
			this.outViewPanel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.outViewPictureBox)).BeginInit();
			this.outTimeTableLayoutPanel.SuspendLayout();
			this.playViewPanel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.playViewPictureBox)).BeginInit();
			this.playControlAreaTableLayoutPanel.SuspendLayout();
			this.SuspendLayout();
			// saveButtonImageList
			this.saveButtonImageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("saveButtonImageList.ImageStream")));
			this.saveButtonImageList.TransparentColor = System.Drawing.Color.Transparent;
			this.saveButtonImageList.Images.SetKeyName(0, "partsEdit_partSaveButton_n.png");
			this.saveButtonImageList.Images.SetKeyName(1, "partsEdit_partSaveButton_f.png");
			this.saveButtonImageList.Images.SetKeyName(2, "partsEdit_partSaveButton_p.png");
			this.saveButtonImageList.Images.SetKeyName(3, "partsEdit_partSaveButton_d.png");
			// close2ButtonImageList
			this.close2ButtonImageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("close2ButtonImageList.ImageStream")));
			this.close2ButtonImageList.TransparentColor = System.Drawing.Color.Transparent;
			this.close2ButtonImageList.Images.SetKeyName(0, "partsEdit_exitButton_n.png");
			this.close2ButtonImageList.Images.SetKeyName(1, "partsEdit_exitButton_f.png");
			this.close2ButtonImageList.Images.SetKeyName(2, "partsEdit_exitButton_p.png");
			this.close2ButtonImageList.Images.SetKeyName(3, "partsEdit_exitButton_d.png");
			// previewStartButtonImageList
			this.previewStartButtonImageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("previewStartButtonImageList.ImageStream")));
			this.previewStartButtonImageList.TransparentColor = System.Drawing.Color.Transparent;
			this.previewStartButtonImageList.Images.SetKeyName(0, "partsEdit_startPreview_n.png");
			this.previewStartButtonImageList.Images.SetKeyName(1, "partsEdit_startPreview_f.png");
			this.previewStartButtonImageList.Images.SetKeyName(2, "partsEdit_startPreview_p.png");
			this.previewStartButtonImageList.Images.SetKeyName(3, "partsEdit_startPreview_d.png");
			// setInPosButtonImageList
			this.setInPosButtonImageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("setInPosButtonImageList.ImageStream")));
			this.setInPosButtonImageList.TransparentColor = System.Drawing.Color.Transparent;
			this.setInPosButtonImageList.Images.SetKeyName(0, "partsEdit_setStartPoint_n.png");
			this.setInPosButtonImageList.Images.SetKeyName(1, "partsEdit_setStartPoint_f.png");
			this.setInPosButtonImageList.Images.SetKeyName(2, "partsEdit_setStartPoint_p.png");
			this.setInPosButtonImageList.Images.SetKeyName(3, "partsEdit_setStartPoint_d.png");
			// selectButtonImageList
			this.selectButtonImageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("selectButtonImageList.ImageStream")));
			this.selectButtonImageList.TransparentColor = System.Drawing.Color.Transparent;
			this.selectButtonImageList.Images.SetKeyName(0, "partsEdit_selectButton_n.png");
			this.selectButtonImageList.Images.SetKeyName(1, "partsEdit_selectButton_f.png");
			this.selectButtonImageList.Images.SetKeyName(2, "partsEdit_selectButton_p.png");
			this.selectButtonImageList.Images.SetKeyName(3, "partsEdit_selectButton_d.png");
			// setOutPosButtonImageList
			this.setOutPosButtonImageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("setOutPosButtonImageList.ImageStream")));
			this.setOutPosButtonImageList.TransparentColor = System.Drawing.Color.Transparent;
			this.setOutPosButtonImageList.Images.SetKeyName(0, "partsEdit_setEndPoint_n.png");
			this.setOutPosButtonImageList.Images.SetKeyName(1, "partsEdit_setEndPoint_f.png");
			this.setOutPosButtonImageList.Images.SetKeyName(2, "partsEdit_setEndPoint_p.png");
			this.setOutPosButtonImageList.Images.SetKeyName(3, "partsEdit_setEndPoint_d.png");
			// unselectBadButtonImageList
			this.unselectBadButtonImageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("unselectBadButtonImageList.ImageStream")));
			this.unselectBadButtonImageList.TransparentColor = System.Drawing.Color.Transparent;
			this.unselectBadButtonImageList.Images.SetKeyName(0, "partsEdit_unnecessarySectionAssistance_n.png");
			this.unselectBadButtonImageList.Images.SetKeyName(1, "partsEdit_unnecessarySectionAssistance_f.png");
			this.unselectBadButtonImageList.Images.SetKeyName(2, "partsEdit_unnecessarySectionAssistance_p.png");
			this.unselectBadButtonImageList.Images.SetKeyName(3, "partsEdit_unnecessarySectionAssistance_d.png");
			// selectGoodButtonImageList
			this.selectGoodButtonImageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("selectGoodButtonImageList.ImageStream")));
			this.selectGoodButtonImageList.TransparentColor = System.Drawing.Color.Transparent;
			this.selectGoodButtonImageList.Images.SetKeyName(0, "partsEdit_highlightAssistance_n.png");
			this.selectGoodButtonImageList.Images.SetKeyName(1, "partsEdit_highlightAssistance_f.png");
			this.selectGoodButtonImageList.Images.SetKeyName(2, "partsEdit_highlightAssistance_p.png");
			this.selectGoodButtonImageList.Images.SetKeyName(3, "partsEdit_highlightAssistance_d.png");
			// inButtonImageList
			this.inButtonImageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("inButtonImageList.ImageStream")));
			this.inButtonImageList.TransparentColor = System.Drawing.Color.Fuchsia;
			this.inButtonImageList.Images.SetKeyName(0, "partsEdit_seekGagueInPoint.png");
			this.inButtonImageList.Images.SetKeyName(1, "partsEdit_seekGagueInPoint.png");
			this.inButtonImageList.Images.SetKeyName(2, "partsEdit_seekGagueInPoint.png");
			this.inButtonImageList.Images.SetKeyName(3, "partsEdit_seekGagueInPoint.png");
			// outButtonImageList
			this.outButtonImageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("outButtonImageList.ImageStream")));
			this.outButtonImageList.TransparentColor = System.Drawing.Color.Fuchsia;
			this.outButtonImageList.Images.SetKeyName(0, "partsEdit_seekGagueOutPoint.png");
			this.outButtonImageList.Images.SetKeyName(1, "partsEdit_seekGagueOutPoint.png");
			this.outButtonImageList.Images.SetKeyName(2, "partsEdit_seekGagueOutPoint.png");
			this.outButtonImageList.Images.SetKeyName(3, "partsEdit_seekGagueOutPoint.png");
			// seekButtonImageList
			this.seekButtonImageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("seekButtonImageList.ImageStream")));
			this.seekButtonImageList.TransparentColor = System.Drawing.Color.Fuchsia;
			this.seekButtonImageList.Images.SetKeyName(0, "partsEdit_seekGagueKnob_n.png");
			this.seekButtonImageList.Images.SetKeyName(1, "partsEdit_seekGagueKnob_f.png");
			this.seekButtonImageList.Images.SetKeyName(2, "partsEdit_seekGagueKnob_p.png");
			this.seekButtonImageList.Images.SetKeyName(3, "partsEdit_seekGagueKnob_d.png");
			// closeButtonImageList
			this.closeButtonImageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("closeButtonImageList.ImageStream")));
			this.closeButtonImageList.TransparentColor = System.Drawing.Color.Transparent;
			this.closeButtonImageList.Images.SetKeyName(0, "preview_closeButton_n.png");
			this.closeButtonImageList.Images.SetKeyName(1, "preview_closeButton_f.png");
			this.closeButtonImageList.Images.SetKeyName(2, "preview_closeButton_p.png");
			this.closeButtonImageList.Images.SetKeyName(3, "preview_closeButton_d.png");
			// maximizeButtonImageList
			this.maximizeButtonImageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("maximizeButtonImageList.ImageStream")));
			this.maximizeButtonImageList.TransparentColor = System.Drawing.Color.Transparent;
			this.maximizeButtonImageList.Images.SetKeyName(0, "preview_maximizeButton_n.png");
			this.maximizeButtonImageList.Images.SetKeyName(1, "preview_maximizeButton_f.png");
			this.maximizeButtonImageList.Images.SetKeyName(2, "preview_maximizeButton_p.png");
			this.maximizeButtonImageList.Images.SetKeyName(3, "preview_maximizeButton_d.png");
			// thumbnailAreaScrollBarLeverButtonImageList
			this.thumbnailAreaScrollBarLeverButtonImageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("thumbnailAreaScrollBarLeverButtonImageList.ImageStream")));
			this.thumbnailAreaScrollBarLeverButtonImageList.TransparentColor = System.Drawing.Color.Transparent;
			this.thumbnailAreaScrollBarLeverButtonImageList.Images.SetKeyName(0, "main_horizontalScrollBarKnob_n_M.png");
			this.thumbnailAreaScrollBarLeverButtonImageList.Images.SetKeyName(1, "main_horizontalScrollBarKnob_f_M.png");
			this.thumbnailAreaScrollBarLeverButtonImageList.Images.SetKeyName(2, "main_horizontalScrollBarKnob_p_M.png");
			// thumbnailAreaScrollBarLeftButtonImageList
			this.thumbnailAreaScrollBarLeftButtonImageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("thumbnailAreaScrollBarLeftButtonImageList.ImageStream")));
			this.thumbnailAreaScrollBarLeftButtonImageList.TransparentColor = System.Drawing.Color.Transparent;
			this.thumbnailAreaScrollBarLeftButtonImageList.Images.SetKeyName(0, "main_horizontalScrollBarUpButton_n.png");
			this.thumbnailAreaScrollBarLeftButtonImageList.Images.SetKeyName(1, "main_horizontalScrollBarUpButton_f.png");
			this.thumbnailAreaScrollBarLeftButtonImageList.Images.SetKeyName(2, "main_horizontalScrollBarUpButton_p.png");
			this.thumbnailAreaScrollBarLeftButtonImageList.Images.SetKeyName(3, "main_horizontalScrollBarUpButton_d.png");
			// thumbnailAreaScrollBarRightButtonImageList
			this.thumbnailAreaScrollBarRightButtonImageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("thumbnailAreaScrollBarRightButtonImageList.ImageStream")));
			this.thumbnailAreaScrollBarRightButtonImageList.TransparentColor = System.Drawing.Color.Transparent;
			this.thumbnailAreaScrollBarRightButtonImageList.Images.SetKeyName(0, "main_horizontalScrollBarDownButton_n.png");
			this.thumbnailAreaScrollBarRightButtonImageList.Images.SetKeyName(1, "main_horizontalScrollBarDownButton_f.png");
			this.thumbnailAreaScrollBarRightButtonImageList.Images.SetKeyName(2, "main_horizontalScrollBarDownButton_p.png");
			this.thumbnailAreaScrollBarRightButtonImageList.Images.SetKeyName(3, "main_horizontalScrollBarDownButton_d.png");
			// inOutBackSkipButtonImageList
			this.inOutBackSkipButtonImageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("inOutBackSkipButtonImageList.ImageStream")));
			this.inOutBackSkipButtonImageList.TransparentColor = System.Drawing.Color.Transparent;
			this.inOutBackSkipButtonImageList.Images.SetKeyName(0, "partsEdit_prevSceneButton_n.png");
			this.inOutBackSkipButtonImageList.Images.SetKeyName(1, "partsEdit_prevSceneButton_f.png");
			this.inOutBackSkipButtonImageList.Images.SetKeyName(2, "partsEdit_prevSceneButton_p.png");
			this.inOutBackSkipButtonImageList.Images.SetKeyName(3, "partsEdit_prevSceneButton_d.png");
			// inOutPrevFrameButtonImageList
			this.inOutPrevFrameButtonImageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("inOutPrevFrameButtonImageList.ImageStream")));
			this.inOutPrevFrameButtonImageList.TransparentColor = System.Drawing.Color.Transparent;
			this.inOutPrevFrameButtonImageList.Images.SetKeyName(0, "partsEdit_prevFrameButton_n.png");
			this.inOutPrevFrameButtonImageList.Images.SetKeyName(1, "partsEdit_prevFrameButton_f.png");
			this.inOutPrevFrameButtonImageList.Images.SetKeyName(2, "partsEdit_prevFrameButton_p.png");
			this.inOutPrevFrameButtonImageList.Images.SetKeyName(3, "partsEdit_prevFrameButton_d.png");
			// inOutNextFrameButtonImageList
			this.inOutNextFrameButtonImageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("inOutNextFrameButtonImageList.ImageStream")));
			this.inOutNextFrameButtonImageList.TransparentColor = System.Drawing.Color.Transparent;
			this.inOutNextFrameButtonImageList.Images.SetKeyName(0, "partsEdit_nextFrameButton_n.png");
			this.inOutNextFrameButtonImageList.Images.SetKeyName(1, "partsEdit_nextFrameButton_f.png");
			this.inOutNextFrameButtonImageList.Images.SetKeyName(2, "partsEdit_nextFrameButton_p.png");
			this.inOutNextFrameButtonImageList.Images.SetKeyName(3, "partsEdit_nextFrameButton_d.png");
			// inOutForwardSkipButtonImageList
			this.inOutForwardSkipButtonImageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("inOutForwardSkipButtonImageList.ImageStream")));
			this.inOutForwardSkipButtonImageList.TransparentColor = System.Drawing.Color.Transparent;
			this.inOutForwardSkipButtonImageList.Images.SetKeyName(0, "partsEdit_nextSceneButton_n.png");
			this.inOutForwardSkipButtonImageList.Images.SetKeyName(1, "partsEdit_nextSceneButton_f.png");
			this.inOutForwardSkipButtonImageList.Images.SetKeyName(2, "partsEdit_nextSceneButton_p.png");
			this.inOutForwardSkipButtonImageList.Images.SetKeyName(3, "partsEdit_nextSceneButton_d.png");
			// playButtonImageList
			this.playButtonImageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("playButtonImageList.ImageStream")));
			this.playButtonImageList.TransparentColor = System.Drawing.Color.Transparent;
			this.playButtonImageList.Images.SetKeyName(0, "partsEdit_playButton_n.png");
			this.playButtonImageList.Images.SetKeyName(1, "partsEdit_playButton_f.png");
			this.playButtonImageList.Images.SetKeyName(2, "partsEdit_playButton_p.png");
			this.playButtonImageList.Images.SetKeyName(3, "partsEdit_playButton_d.png");
			// thumbnailAreaScrollBarLeverLeftButtonImageList
			this.thumbnailAreaScrollBarLeverLeftButtonImageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("thumbnailAreaScrollBarLeverLeftButtonImageList.ImageStream")));
			this.thumbnailAreaScrollBarLeverLeftButtonImageList.TransparentColor = System.Drawing.Color.Transparent;
			this.thumbnailAreaScrollBarLeverLeftButtonImageList.Images.SetKeyName(0, "main_horizontalScrollBarKnob_n_T.png");
			this.thumbnailAreaScrollBarLeverLeftButtonImageList.Images.SetKeyName(1, "main_horizontalScrollBarKnob_f_T.png");
			this.thumbnailAreaScrollBarLeverLeftButtonImageList.Images.SetKeyName(2, "main_horizontalScrollBarKnob_p_T.png");
			// thumbnailAreaScrollBarLeverRightButtonImageList
			this.thumbnailAreaScrollBarLeverRightButtonImageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("thumbnailAreaScrollBarLeverRightButtonImageList.ImageStream")));
			this.thumbnailAreaScrollBarLeverRightButtonImageList.TransparentColor = System.Drawing.Color.Transparent;
			this.thumbnailAreaScrollBarLeverRightButtonImageList.Images.SetKeyName(0, "main_horizontalScrollBarKnob_n_B.png");
			this.thumbnailAreaScrollBarLeverRightButtonImageList.Images.SetKeyName(1, "main_horizontalScrollBarKnob_f_B.png");
			this.thumbnailAreaScrollBarLeverRightButtonImageList.Images.SetKeyName(2, "main_horizontalScrollBarKnob_p_B.png");
			// ngIconImageList
			this.ngIconImageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("ngIconImageList.ImageStream")));
			this.ngIconImageList.TransparentColor = System.Drawing.Color.Transparent;
			this.ngIconImageList.Images.SetKeyName(0, "icon_gyakou.png");
			this.ngIconImageList.Images.SetKeyName(1, "icon_jimen.png");
			this.ngIconImageList.Images.SetKeyName(2, "icon_pan.png");
			this.ngIconImageList.Images.SetKeyName(3, "icon_pinboke.png");
			this.ngIconImageList.Images.SetKeyName(4, "icon_tebure.png");
			this.ngIconImageList.Images.SetKeyName(5, "icon_teisyoudo.png");
			this.ngIconImageList.Images.SetKeyName(6, "icon_till.png");
			// playTimer
			this.playTimer.Tick += new System.EventHandler(this.playTimer_Tick);
			// deleteButtonImageList
			this.deleteButtonImageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("deleteButtonImageList.ImageStream")));
			this.deleteButtonImageList.TransparentColor = System.Drawing.Color.Transparent;
			this.deleteButtonImageList.Images.SetKeyName(0, "partsEdit_partDeleteButton_n.png");
			this.deleteButtonImageList.Images.SetKeyName(1, "partsEdit_partDeleteButton_f.png");
			this.deleteButtonImageList.Images.SetKeyName(2, "partsEdit_partDeleteButton_p.png");
			this.deleteButtonImageList.Images.SetKeyName(3, "partsEdit_partDeleteButton_d.png");
			// releaseButtonImageList
			this.releaseButtonImageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("releaseButtonImageList.ImageStream")));
			this.releaseButtonImageList.TransparentColor = System.Drawing.Color.Transparent;
			this.releaseButtonImageList.Images.SetKeyName(0, "partsEdit_releaseButon_n.png");
			this.releaseButtonImageList.Images.SetKeyName(1, "partsEdit_releaseButon_f.png");
			this.releaseButtonImageList.Images.SetKeyName(2, "partsEdit_releaseButon_p.png");
			this.releaseButtonImageList.Images.SetKeyName(3, "partsEdit_releaseButon_d.png");
			// pauseButtonImageList
			this.pauseButtonImageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("pauseButtonImageList.ImageStream")));
			this.pauseButtonImageList.TransparentColor = System.Drawing.Color.Transparent;
			this.pauseButtonImageList.Images.SetKeyName(0, "partsEdit_waitButton_n.png");
			this.pauseButtonImageList.Images.SetKeyName(1, "partsEdit_waitButton_f.png");
			this.pauseButtonImageList.Images.SetKeyName(2, "partsEdit_waitButton_p.png");
			this.pauseButtonImageList.Images.SetKeyName(3, "partsEdit_waitButton_d.png");
			// normalizeButtonImageList
			this.normalizeButtonImageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("normalizeButtonImageList.ImageStream")));
			this.normalizeButtonImageList.TransparentColor = System.Drawing.Color.Transparent;
			this.normalizeButtonImageList.Images.SetKeyName(0, "preview_normalizeButton_n.png");
			this.normalizeButtonImageList.Images.SetKeyName(1, "preview_normalizeButton_f.png");
			this.normalizeButtonImageList.Images.SetKeyName(2, "preview_normalizeButton_p.png");
			this.normalizeButtonImageList.Images.SetKeyName(3, "preview_normalizeButton_d.png");
			// base0TableLayoutPanel
			this.base0TableLayoutPanel.BackColor = System.Drawing.Color.Transparent;
			resources.ApplyResources(this.base0TableLayoutPanel, "base0TableLayoutPanel");
			this.base0TableLayoutPanel.Controls.Add(this.controlAreaBottomBaseTableLayoutPanel, 0, 6);
			this.base0TableLayoutPanel.Controls.Add(this.controlAreaCenterBaseTableLayoutPanel, 0, 4);
			this.base0TableLayoutPanel.Controls.Add(this.inOutSelectAreaBaseTableLayoutPanel, 0, 3);
			this.base0TableLayoutPanel.Controls.Add(this.titleBarBaseLableLayoutPanel, 0, 0);
			this.base0TableLayoutPanel.Controls.Add(this.sceneTitleAreaTableLayoutPanel, 0, 1);
			this.base0TableLayoutPanel.Controls.Add(this.thumbnailAreaBaseTableLayoutPanel, 0, 5);
			this.base0TableLayoutPanel.Controls.Add(this.viewAreaBase0TableLayoutPanel, 0, 2);
			this.base0TableLayoutPanel.DoubleBufferEnabled = false;
			this.base0TableLayoutPanel.Name = "base0TableLayoutPanel";
			// controlAreaBottomBaseTableLayoutPanel
			resources.ApplyResources(this.controlAreaBottomBaseTableLayoutPanel, "controlAreaBottomBaseTableLayoutPanel");
			this.controlAreaBottomBaseTableLayoutPanel.Controls.Add(this.saveButton, 3, 0);
			this.controlAreaBottomBaseTableLayoutPanel.Controls.Add(this.close2Button, 5, 0);
			this.controlAreaBottomBaseTableLayoutPanel.Controls.Add(this.previewButton, 0, 0);
			this.controlAreaBottomBaseTableLayoutPanel.Name = "controlAreaBottomBaseTableLayoutPanel";
			// saveButton
			resources.ApplyResources(this.saveButton, "saveButton");
			this.saveButton.ButtonState = Lorvolin.DORTALOR.DORVORO.CNG.ExButtonControl.ExButtonState.Normal;
			this.saveButton.ExButtonImageList = this.saveButtonImageList;
			this.saveButton.ForeColor = System.Drawing.Color.White;
			this.saveButton.IsMovableX = false;
			this.saveButton.IsMovableY = false;
			this.saveButton.IsSelected = false;
			this.saveButton.MovableOffsetBottom = 0;
			this.saveButton.MovableOffsetLeft = 0;
			this.saveButton.MovableOffsetRight = 0;
			this.saveButton.MovableOffsetTop = 0;
			this.saveButton.Name = "saveButton";
			this.saveButton.UseSelected = false;
			this.saveButton.Click += new System.EventHandler(this.saveButton_Click);
			// close2Button
			resources.ApplyResources(this.close2Button, "close2Button");
			this.close2Button.ButtonState = Lorvolin.DORTALOR.DORVORO.CNG.ExButtonControl.ExButtonState.Normal;
			this.close2Button.ExButtonImageList = this.close2ButtonImageList;
			this.close2Button.ForeColor = System.Drawing.Color.White;
			this.close2Button.IsMovableX = false;
			this.close2Button.IsMovableY = false;
			this.close2Button.IsSelected = false;
			this.close2Button.MovableOffsetBottom = 0;
			this.close2Button.MovableOffsetLeft = 0;
			this.close2Button.MovableOffsetRight = 0;
			this.close2Button.MovableOffsetTop = 0;
			this.close2Button.Name = "close2Button";
			this.close2Button.UseSelected = false;
			this.close2Button.Click += new System.EventHandler(this.closeButton_Click);
			// previewButton
			resources.ApplyResources(this.previewButton, "previewButton");
			this.previewButton.ButtonState = Lorvolin.DORTALOR.DORVORO.CNG.ExButtonControl.ExButtonState.Normal;
			this.previewButton.ExButtonImageList = this.previewStartButtonImageList;
			this.previewButton.ForeColor = System.Drawing.Color.White;
			this.previewButton.IsMovableX = false;
			this.previewButton.IsMovableY = false;
			this.previewButton.IsSelected = false;
			this.previewButton.MovableOffsetBottom = 0;
			this.previewButton.MovableOffsetLeft = 0;
			this.previewButton.MovableOffsetRight = 0;
			this.previewButton.MovableOffsetTop = 0;
			this.previewButton.Name = "previewButton";
			this.previewButton.UseSelected = false;
			this.previewButton.Click += new System.EventHandler(this.previewButton_Click);
			// controlAreaCenterBaseTableLayoutPanel
			resources.ApplyResources(this.controlAreaCenterBaseTableLayoutPanel, "controlAreaCenterBaseTableLayoutPanel");
			this.controlAreaCenterBaseTableLayoutPanel.Controls.Add(this.setInPosButton, 0, 0);
			this.controlAreaCenterBaseTableLayoutPanel.Controls.Add(this.selectButton, 3, 0);
			this.controlAreaCenterBaseTableLayoutPanel.Controls.Add(this.controlAreaCenterLeftTableLayoutPanel, 0, 0);
			this.controlAreaCenterBaseTableLayoutPanel.Controls.Add(this.setOutPosButton, 5, 0);
			this.controlAreaCenterBaseTableLayoutPanel.Controls.Add(this.iisButtonTableLayoutPanel, 6, 0);
			this.controlAreaCenterBaseTableLayoutPanel.Name = "controlAreaCenterBaseTableLayoutPanel";
			// setInPosButton
			resources.ApplyResources(this.setInPosButton, "setInPosButton");
			this.setInPosButton.ButtonState = Lorvolin.DORTALOR.DORVORO.CNG.ExButtonControl.ExButtonState.Normal;
			this.setInPosButton.ExButtonImageList = this.setInPosButtonImageList;
			this.setInPosButton.ForeColor = System.Drawing.Color.White;
			this.setInPosButton.IsMovableX = false;
			this.setInPosButton.IsMovableY = false;
			this.setInPosButton.IsSelected = false;
			this.setInPosButton.MovableOffsetBottom = 0;
			this.setInPosButton.MovableOffsetLeft = 0;
			this.setInPosButton.MovableOffsetRight = 0;
			this.setInPosButton.MovableOffsetTop = 0;
			this.setInPosButton.Name = "setInPosButton";
			this.setInPosButton.UseSelected = false;
			this.setInPosButton.Click += new System.EventHandler(this.setInPosButton_Click);
			// selectButton
			resources.ApplyResources(this.selectButton, "selectButton");
			this.selectButton.ButtonState = Lorvolin.DORTALOR.DORVORO.CNG.ExButtonControl.ExButtonState.Normal;
			this.selectButton.ExButtonImageList = this.selectButtonImageList;
			this.selectButton.ForeColor = System.Drawing.Color.White;
			this.selectButton.IsMovableX = false;
			this.selectButton.IsMovableY = false;
			this.selectButton.IsSelected = false;
			this.selectButton.MovableOffsetBottom = 0;
			this.selectButton.MovableOffsetLeft = 0;
			this.selectButton.MovableOffsetRight = 0;
			this.selectButton.MovableOffsetTop = 0;
			this.selectButton.Name = "selectButton";
			this.selectButton.UseSelected = false;
			this.selectButton.Click += new System.EventHandler(this.selectButton_Click);
			// controlAreaCenterLeftTableLayoutPanel
			resources.ApplyResources(this.controlAreaCenterLeftTableLayoutPanel, "controlAreaCenterLeftTableLayoutPanel");
			this.controlAreaCenterLeftTableLayoutPanel.Controls.Add(this.totalPlayTimeLabel, 1, 0);
			this.controlAreaCenterLeftTableLayoutPanel.Controls.Add(this.totalDeleteTimeLabel, 1, 1);
			this.controlAreaCenterLeftTableLayoutPanel.Controls.Add(this.totalPlayTimeValLabel, 2, 0);
			this.controlAreaCenterLeftTableLayoutPanel.Controls.Add(this.totalDeleteTimeValLabel, 2, 1);
			this.controlAreaCenterLeftTableLayoutPanel.Name = "controlAreaCenterLeftTableLayoutPanel";
			// totalPlayTimeLabel
			resources.ApplyResources(this.totalPlayTimeLabel, "totalPlayTimeLabel");
			this.totalPlayTimeLabel.ForeColor = System.Drawing.Color.White;
			this.totalPlayTimeLabel.Name = "totalPlayTimeLabel";
			// totalDeleteTimeLabel
			resources.ApplyResources(this.totalDeleteTimeLabel, "totalDeleteTimeLabel");
			this.totalDeleteTimeLabel.ForeColor = System.Drawing.Color.White;
			this.totalDeleteTimeLabel.Name = "totalDeleteTimeLabel";
			// totalPlayTimeValLabel
			resources.ApplyResources(this.totalPlayTimeValLabel, "totalPlayTimeValLabel");
			this.totalPlayTimeValLabel.ForeColor = System.Drawing.Color.White;
			this.totalPlayTimeValLabel.Name = "totalPlayTimeValLabel";
			// totalDeleteTimeValLabel
			resources.ApplyResources(this.totalDeleteTimeValLabel, "totalDeleteTimeValLabel");
			this.totalDeleteTimeValLabel.ForeColor = System.Drawing.Color.White;
			this.totalDeleteTimeValLabel.Name = "totalDeleteTimeValLabel";
			// setOutPosButton
			resources.ApplyResources(this.setOutPosButton, "setOutPosButton");
			this.setOutPosButton.ButtonState = Lorvolin.DORTALOR.DORVORO.CNG.ExButtonControl.ExButtonState.Normal;
			this.setOutPosButton.ExButtonImageList = this.setOutPosButtonImageList;
			this.setOutPosButton.ForeColor = System.Drawing.Color.White;
			this.setOutPosButton.IsMovableX = false;
			this.setOutPosButton.IsMovableY = false;
			this.setOutPosButton.IsSelected = false;
			this.setOutPosButton.MovableOffsetBottom = 0;
			this.setOutPosButton.MovableOffsetLeft = 0;
			this.setOutPosButton.MovableOffsetRight = 0;
			this.setOutPosButton.MovableOffsetTop = 0;
			this.setOutPosButton.Name = "setOutPosButton";
			this.setOutPosButton.UseSelected = false;
			this.setOutPosButton.Click += new System.EventHandler(this.setOutPosButton_Click);
			// iisButtonTableLayoutPanel
			resources.ApplyResources(this.iisButtonTableLayoutPanel, "iisButtonTableLayoutPanel");
			this.iisButtonTableLayoutPanel.Controls.Add(this.unselectBadButton, 1, 0);
			this.iisButtonTableLayoutPanel.Controls.Add(this.selectGoodButton, 0, 0);
			this.iisButtonTableLayoutPanel.Name = "iisButtonTableLayoutPanel";
			// unselectBadButton
			resources.ApplyResources(this.unselectBadButton, "unselectBadButton");
			this.unselectBadButton.ButtonState = Lorvolin.DORTALOR.DORVORO.CNG.ExButtonControl.ExButtonState.Normal;
			this.unselectBadButton.ExButtonImageList = this.unselectBadButtonImageList;
			this.unselectBadButton.IsMovableX = false;
			this.unselectBadButton.IsMovableY = false;
			this.unselectBadButton.IsSelected = false;
			this.unselectBadButton.MovableOffsetBottom = 0;
			this.unselectBadButton.MovableOffsetLeft = 0;
			this.unselectBadButton.MovableOffsetRight = 0;
			this.unselectBadButton.MovableOffsetTop = 0;
			this.unselectBadButton.Name = "unselectBadButton";
			this.unselectBadButton.UseSelected = false;
			this.unselectBadButton.Click += new System.EventHandler(this.unselectBadButton_Click);
			// selectGoodButton
			resources.ApplyResources(this.selectGoodButton, "selectGoodButton");
			this.selectGoodButton.ButtonState = Lorvolin.DORTALOR.DORVORO.CNG.ExButtonControl.ExButtonState.Normal;
			this.selectGoodButton.ExButtonImageList = this.selectGoodButtonImageList;
			this.selectGoodButton.IsMovableX = false;
			this.selectGoodButton.IsMovableY = false;
			this.selectGoodButton.IsSelected = false;
			this.selectGoodButton.MovableOffsetBottom = 0;
			this.selectGoodButton.MovableOffsetLeft = 0;
			this.selectGoodButton.MovableOffsetRight = 0;
			this.selectGoodButton.MovableOffsetTop = 0;
			this.selectGoodButton.Name = "selectGoodButton";
			this.selectGoodButton.UseSelected = false;
			this.selectGoodButton.Click += new System.EventHandler(this.selectGoodButton_Click);
			// inOutSelectAreaBaseTableLayoutPanel
			resources.ApplyResources(this.inOutSelectAreaBaseTableLayoutPanel, "inOutSelectAreaBaseTableLayoutPanel");
			this.inOutSelectAreaBaseTableLayoutPanel.Controls.Add(this.selectedTimeLabel, 1, 0);
			this.inOutSelectAreaBaseTableLayoutPanel.Controls.Add(this.selectedTimeValLabel, 2, 0);
			this.inOutSelectAreaBaseTableLayoutPanel.Controls.Add(this.inOutSelectAreaLeftPanel, 0, 0);
			this.inOutSelectAreaBaseTableLayoutPanel.Controls.Add(this.inOutSelectAreaRightPanel, 4, 0);
			this.inOutSelectAreaBaseTableLayoutPanel.Controls.Add(this.inOutSelectAreaCenterTableLayoutPanel, 3, 0);
			this.inOutSelectAreaBaseTableLayoutPanel.Name = "inOutSelectAreaBaseTableLayoutPanel";
			// selectedTimeLabel
			resources.ApplyResources(this.selectedTimeLabel, "selectedTimeLabel");
			this.selectedTimeLabel.ForeColor = System.Drawing.Color.White;
			this.selectedTimeLabel.Name = "selectedTimeLabel";
			// selectedTimeValLabel
			resources.ApplyResources(this.selectedTimeValLabel, "selectedTimeValLabel");
			this.selectedTimeValLabel.ForeColor = System.Drawing.Color.White;
			this.selectedTimeValLabel.Name = "selectedTimeValLabel";
			// inOutSelectAreaLeftPanel
			resources.ApplyResources(this.inOutSelectAreaLeftPanel, "inOutSelectAreaLeftPanel");
			this.inOutSelectAreaLeftPanel.Name = "inOutSelectAreaLeftPanel";
			// inOutSelectAreaRightPanel
			resources.ApplyResources(this.inOutSelectAreaRightPanel, "inOutSelectAreaRightPanel");
			this.inOutSelectAreaRightPanel.Name = "inOutSelectAreaRightPanel";
			// inOutSelectAreaCenterTableLayoutPanel
			resources.ApplyResources(this.inOutSelectAreaCenterTableLayoutPanel, "inOutSelectAreaCenterTableLayoutPanel");
			this.inOutSelectAreaCenterTableLayoutPanel.Controls.Add(this.inOutSelectAreaCenterBarTopPanel, 0, 0);
			this.inOutSelectAreaCenterTableLayoutPanel.Controls.Add(this.inOutSelectAreaCenterBarBottomPanel, 0, 2);
			this.inOutSelectAreaCenterTableLayoutPanel.Controls.Add(this.inOutSelectAreaCenterBarCenterBasePanel, 0, 1);
			this.inOutSelectAreaCenterTableLayoutPanel.Name = "inOutSelectAreaCenterTableLayoutPanel";
			this.inOutSelectAreaCenterTableLayoutPanel.Paint += new System.Windows.Forms.PaintEventHandler(this.inOutSelectAreaCenterTableLayoutPanel_Paint);
			this.inOutSelectAreaCenterTableLayoutPanel.Resize += new System.EventHandler(this.inOutSelectAreaCenterTableLayoutPanel_Resize);
			// inOutSelectAreaCenterBarTopPanel
			this.inOutSelectAreaCenterBarTopPanel.Controls.Add(this.inButton);
			resources.ApplyResources(this.inOutSelectAreaCenterBarTopPanel, "inOutSelectAreaCenterBarTopPanel");
			this.inOutSelectAreaCenterBarTopPanel.DoubleBufferEnabled = false;
			this.inOutSelectAreaCenterBarTopPanel.Name = "inOutSelectAreaCenterBarTopPanel";
			// inButton
			resources.ApplyResources(this.inButton, "inButton");
			this.inButton.ButtonState = Lorvolin.DORTALOR.DORVORO.CNG.ExButtonControl.ExButtonState.Normal;
			this.inButton.ExButtonImageList = this.inButtonImageList;
			this.inButton.IsMovableX = true;
			this.inButton.IsMovableY = false;
			this.inButton.IsSelected = false;
			this.inButton.MovableOffsetBottom = 0;
			this.inButton.MovableOffsetLeft = 0;
			this.inButton.MovableOffsetRight = 0;
			this.inButton.MovableOffsetTop = 0;
			this.inButton.Name = "inButton";
			this.inButton.UseSelected = false;
			this.inButton.MouseDown += new System.Windows.Forms.MouseEventHandler(this.inButton_MouseDown);
			this.inButton.MouseUp += new System.Windows.Forms.MouseEventHandler(this.inButton_MouseUp);
			this.inButton.Move += new System.EventHandler(this.inButton_Move);
			// inOutSelectAreaCenterBarBottomPanel
			this.inOutSelectAreaCenterBarBottomPanel.Controls.Add(this.outButton);
			resources.ApplyResources(this.inOutSelectAreaCenterBarBottomPanel, "inOutSelectAreaCenterBarBottomPanel");
			this.inOutSelectAreaCenterBarBottomPanel.DoubleBufferEnabled = false;
			this.inOutSelectAreaCenterBarBottomPanel.Name = "inOutSelectAreaCenterBarBottomPanel";
			// outButton
			resources.ApplyResources(this.outButton, "outButton");
			this.outButton.ButtonState = Lorvolin.DORTALOR.DORVORO.CNG.ExButtonControl.ExButtonState.Normal;
			this.outButton.ExButtonImageList = this.outButtonImageList;
			this.outButton.IsMovableX = true;
			this.outButton.IsMovableY = false;
			this.outButton.IsSelected = false;
			this.outButton.MovableOffsetBottom = 0;
			this.outButton.MovableOffsetLeft = 0;
			this.outButton.MovableOffsetRight = 0;
			this.outButton.MovableOffsetTop = 0;
			this.outButton.Name = "outButton";
			this.outButton.UseSelected = false;
			this.outButton.MouseDown += new System.Windows.Forms.MouseEventHandler(this.outButton_MouseDown);
			this.outButton.MouseUp += new System.Windows.Forms.MouseEventHandler(this.outButton_MouseUp);
			this.outButton.Move += new System.EventHandler(this.outButton_Move);
			// inOutSelectAreaCenterBarCenterBasePanel
			this.inOutSelectAreaCenterBarCenterBasePanel.Controls.Add(this.inOutSelectAreaCenterBarTableLayoutPanel);
			resources.ApplyResources(this.inOutSelectAreaCenterBarCenterBasePanel, "inOutSelectAreaCenterBarCenterBasePanel");
			this.inOutSelectAreaCenterBarCenterBasePanel.Name = "inOutSelectAreaCenterBarCenterBasePanel";
			// inOutSelectAreaCenterBarTableLayoutPanel
			resources.ApplyResources(this.inOutSelectAreaCenterBarTableLayoutPanel, "inOutSelectAreaCenterBarTableLayoutPanel");
			this.inOutSelectAreaCenterBarTableLayoutPanel.Controls.Add(this.inOutSelectAreaCenterBarLeftPanel, 0, 0);
			this.inOutSelectAreaCenterBarTableLayoutPanel.Controls.Add(this.inOutSelectAreaCenterBarCenterPanel, 1, 0);
			this.inOutSelectAreaCenterBarTableLayoutPanel.Controls.Add(this.inOutSelectAreaCenterBarRightPanel, 2, 0);
			this.inOutSelectAreaCenterBarTableLayoutPanel.Name = "inOutSelectAreaCenterBarTableLayoutPanel";
			// inOutSelectAreaCenterBarLeftPanel
			resources.ApplyResources(this.inOutSelectAreaCenterBarLeftPanel, "inOutSelectAreaCenterBarLeftPanel");
			this.inOutSelectAreaCenterBarLeftPanel.Name = "inOutSelectAreaCenterBarLeftPanel";
			// inOutSelectAreaCenterBarCenterPanel
			this.inOutSelectAreaCenterBarCenterPanel.Controls.Add(this.seekButton);
			resources.ApplyResources(this.inOutSelectAreaCenterBarCenterPanel, "inOutSelectAreaCenterBarCenterPanel");
			this.inOutSelectAreaCenterBarCenterPanel.DoubleBufferEnabled = false;
			this.inOutSelectAreaCenterBarCenterPanel.Name = "inOutSelectAreaCenterBarCenterPanel";
			this.inOutSelectAreaCenterBarCenterPanel.Paint += new System.Windows.Forms.PaintEventHandler(this.inOutSelectAreaCenterBarCenterPanel_Paint);
			this.inOutSelectAreaCenterBarCenterPanel.MouseUp += new System.Windows.Forms.MouseEventHandler(this.inOutSelectAreaCenterBarCenterPanel_MouseUp);
			// seekButton
			resources.ApplyResources(this.seekButton, "seekButton");
			this.seekButton.ButtonState = Lorvolin.DORTALOR.DORVORO.CNG.ExButtonControl.ExButtonState.Normal;
			this.seekButton.ExButtonImageList = this.seekButtonImageList;
			this.seekButton.IsMovableX = true;
			this.seekButton.IsMovableY = false;
			this.seekButton.IsSelected = false;
			this.seekButton.Location2 = new System.Drawing.Point(0, 0);
			this.seekButton.LocationOffsetX = 0;
			this.seekButton.LocationOffsetY = 0;
			this.seekButton.MovableOffsetBottom = 0;
			this.seekButton.MovableOffsetLeft = 0;
			this.seekButton.MovableOffsetRight = 0;
			this.seekButton.MovableOffsetTop = 0;
			this.seekButton.Name = "seekButton";
			this.seekButton.UseSelected = false;
			this.seekButton.MouseDown += new System.Windows.Forms.MouseEventHandler(this.seekButton_MouseDown);
			this.seekButton.MouseUp += new System.Windows.Forms.MouseEventHandler(this.seekButton_MouseUp);
			this.seekButton.Move += new System.EventHandler(this.seekButton_Move);
			// inOutSelectAreaCenterBarRightPanel
			resources.ApplyResources(this.inOutSelectAreaCenterBarRightPanel, "inOutSelectAreaCenterBarRightPanel");
			this.inOutSelectAreaCenterBarRightPanel.Name = "inOutSelectAreaCenterBarRightPanel";
			// titleBarBaseLableLayoutPanel
			resources.ApplyResources(this.titleBarBaseLableLayoutPanel, "titleBarBaseLableLayoutPanel");
			this.titleBarBaseLableLayoutPanel.Controls.Add(this.closeButton, 4, 0);
			this.titleBarBaseLableLayoutPanel.Controls.Add(this.maximizeButton, 2, 0);
			this.titleBarBaseLableLayoutPanel.Controls.Add(this.titleBarTitleLabel, 0, 0);
			this.titleBarBaseLableLayoutPanel.Name = "titleBarBaseLableLayoutPanel";
			this.titleBarBaseLableLayoutPanel.MouseMove += new System.Windows.Forms.MouseEventHandler(this.titleBarBase_MouseMove);
			this.titleBarBaseLableLayoutPanel.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.titleBar_MouseDoubleClick);
			this.titleBarBaseLableLayoutPanel.MouseDown += new System.Windows.Forms.MouseEventHandler(this.titleBarBase_MouseDown);
			this.titleBarBaseLableLayoutPanel.MouseUp += new System.Windows.Forms.MouseEventHandler(this.titleBarBase_MouseUp);
			// closeButton
			resources.ApplyResources(this.closeButton, "closeButton");
			this.closeButton.ButtonState = Lorvolin.DORTALOR.DORVORO.CNG.ExButtonControl.ExButtonState.Normal;
			this.closeButton.ExButtonImageList = this.closeButtonImageList;
			this.closeButton.ForeColor = System.Drawing.Color.White;
			this.closeButton.IsMovableX = false;
			this.closeButton.IsMovableY = false;
			this.closeButton.IsSelected = false;
			this.closeButton.MovableOffsetBottom = 0;
			this.closeButton.MovableOffsetLeft = 0;
			this.closeButton.MovableOffsetRight = 0;
			this.closeButton.MovableOffsetTop = 0;
			this.closeButton.Name = "closeButton";
			this.closeButton.UseSelected = false;
			this.closeButton.Click += new System.EventHandler(this.closeButton_Click);
			// maximizeButton
			resources.ApplyResources(this.maximizeButton, "maximizeButton");
			this.maximizeButton.ButtonState = Lorvolin.DORTALOR.DORVORO.CNG.ExButtonControl.ExButtonState.Normal;
			this.maximizeButton.ExButtonImageList = this.maximizeButtonImageList;
			this.maximizeButton.ForeColor = System.Drawing.Color.White;
			this.maximizeButton.IsMovableX = false;
			this.maximizeButton.IsMovableY = false;
			this.maximizeButton.IsSelected = false;
			this.maximizeButton.MovableOffsetBottom = 0;
			this.maximizeButton.MovableOffsetLeft = 0;
			this.maximizeButton.MovableOffsetRight = 0;
			this.maximizeButton.MovableOffsetTop = 0;
			this.maximizeButton.Name = "maximizeButton";
			this.maximizeButton.UseSelected = false;
			this.maximizeButton.Click += new System.EventHandler(this.maximizeButton_Click);
			// titleBarTitleLabel
			resources.ApplyResources(this.titleBarTitleLabel, "titleBarTitleLabel");
			this.titleBarTitleLabel.ForeColor = System.Drawing.Color.White;
			this.titleBarTitleLabel.Name = "titleBarTitleLabel";
			this.titleBarTitleLabel.MouseMove += new System.Windows.Forms.MouseEventHandler(this.titleBarBase_MouseMove);
			this.titleBarTitleLabel.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.titleBar_MouseDoubleClick);
			this.titleBarTitleLabel.MouseDown += new System.Windows.Forms.MouseEventHandler(this.titleBarBase_MouseDown);
			this.titleBarTitleLabel.MouseUp += new System.Windows.Forms.MouseEventHandler(this.titleBarBase_MouseUp);
			// sceneTitleAreaTableLayoutPanel
			resources.ApplyResources(this.sceneTitleAreaTableLayoutPanel, "sceneTitleAreaTableLayoutPanel");
			this.sceneTitleAreaTableLayoutPanel.Controls.Add(this.sceneTitleLabel, 0, 0);
			this.sceneTitleAreaTableLayoutPanel.Controls.Add(this.sceneTitleValLabel, 1, 0);
			this.sceneTitleAreaTableLayoutPanel.Name = "sceneTitleAreaTableLayoutPanel";
			// sceneTitleLabel
			resources.ApplyResources(this.sceneTitleLabel, "sceneTitleLabel");
			this.sceneTitleLabel.BackColor = System.Drawing.Color.Transparent;
			this.sceneTitleLabel.ForeColor = System.Drawing.Color.White;
			this.sceneTitleLabel.Name = "sceneTitleLabel";
			// sceneTitleValLabel
			resources.ApplyResources(this.sceneTitleValLabel, "sceneTitleValLabel");
			this.sceneTitleValLabel.BackColor = System.Drawing.Color.Transparent;
			this.sceneTitleValLabel.ForeColor = System.Drawing.Color.White;
			this.sceneTitleValLabel.Name = "sceneTitleValLabel";
			// thumbnailAreaBaseTableLayoutPanel
			resources.ApplyResources(this.thumbnailAreaBaseTableLayoutPanel, "thumbnailAreaBaseTableLayoutPanel");
			this.thumbnailAreaBaseTableLayoutPanel.Controls.Add(this.thumbnailAreaTopTableLayoutPanel, 0, 0);
			this.thumbnailAreaBaseTableLayoutPanel.Controls.Add(this.thumbnailScrollBarAreaTableLayoutPanel, 0, 1);
			this.thumbnailAreaBaseTableLayoutPanel.Controls.Add(this.thumbnailAreaBottomTableLayoutPanel, 0, 2);
			this.thumbnailAreaBaseTableLayoutPanel.Name = "thumbnailAreaBaseTableLayoutPanel";
			// thumbnailAreaTopTableLayoutPanel
			this.thumbnailAreaTopTableLayoutPanel.AllowDrop = true;
			resources.ApplyResources(this.thumbnailAreaTopTableLayoutPanel, "thumbnailAreaTopTableLayoutPanel");
			this.thumbnailAreaTopTableLayoutPanel.Controls.Add(this.thumbnailAreaCenterExFlowLayoutPanel, 1, 1);
			this.thumbnailAreaTopTableLayoutPanel.Controls.Add(this.thumbnailAreaCenterRightPanel, 2, 1);
			this.thumbnailAreaTopTableLayoutPanel.Controls.Add(this.thumbnailAreaTopRightPanel, 2, 0);
			this.thumbnailAreaTopTableLayoutPanel.Controls.Add(this.thumbnailAreaTopLeftPanel, 0, 0);
			this.thumbnailAreaTopTableLayoutPanel.Controls.Add(this.thumbnailAreaTopCenterPanel, 1, 0);
			this.thumbnailAreaTopTableLayoutPanel.Controls.Add(this.thumbnailAreaCenterLeftPanel, 0, 1);
			this.thumbnailAreaTopTableLayoutPanel.Name = "thumbnailAreaTopTableLayoutPanel";
			// thumbnailAreaCenterExFlowLayoutPanel
			this.thumbnailAreaCenterExFlowLayoutPanel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(179)))), ((int)(((byte)(180)))), ((int)(((byte)(181)))));
			resources.ApplyResources(this.thumbnailAreaCenterExFlowLayoutPanel, "thumbnailAreaCenterExFlowLayoutPanel");
			this.thumbnailAreaCenterExFlowLayoutPanel.DoubleBufferEnabled = false;
			this.thumbnailAreaCenterExFlowLayoutPanel.Name = "thumbnailAreaCenterExFlowLayoutPanel";
			this.thumbnailAreaCenterExFlowLayoutPanel.MouseMove += new System.Windows.Forms.MouseEventHandler(this.thumbnailAreaCenterExFlowLayoutPanel_MouseMove);
			this.thumbnailAreaCenterExFlowLayoutPanel.Scroll += new System.Windows.Forms.ScrollEventHandler(this.thumbnailAreaCenterExFlowLayoutPanel_Scroll);
			this.thumbnailAreaCenterExFlowLayoutPanel.MouseDown += new System.Windows.Forms.MouseEventHandler(this.thumbnailAreaCenterExFlowLayoutPanel_MouseDown);
			this.thumbnailAreaCenterExFlowLayoutPanel.Resize += new System.EventHandler(this.thumbnailAreaCenterExFlowLayoutPanel_Resize);
			this.thumbnailAreaCenterExFlowLayoutPanel.MouseUp += new System.Windows.Forms.MouseEventHandler(this.thumbnailAreaCenterExFlowLayoutPanel_MouseUp);
			// thumbnailAreaCenterRightPanel
			resources.ApplyResources(this.thumbnailAreaCenterRightPanel, "thumbnailAreaCenterRightPanel");
			this.thumbnailAreaCenterRightPanel.Name = "thumbnailAreaCenterRightPanel";
			// thumbnailAreaTopRightPanel
			resources.ApplyResources(this.thumbnailAreaTopRightPanel, "thumbnailAreaTopRightPanel");
			this.thumbnailAreaTopRightPanel.Name = "thumbnailAreaTopRightPanel";
			// thumbnailAreaTopLeftPanel
			resources.ApplyResources(this.thumbnailAreaTopLeftPanel, "thumbnailAreaTopLeftPanel");
			this.thumbnailAreaTopLeftPanel.Name = "thumbnailAreaTopLeftPanel";
			// thumbnailAreaTopCenterPanel
			resources.ApplyResources(this.thumbnailAreaTopCenterPanel, "thumbnailAreaTopCenterPanel");
			this.thumbnailAreaTopCenterPanel.Name = "thumbnailAreaTopCenterPanel";
			// thumbnailAreaCenterLeftPanel
			resources.ApplyResources(this.thumbnailAreaCenterLeftPanel, "thumbnailAreaCenterLeftPanel");
			this.thumbnailAreaCenterLeftPanel.Name = "thumbnailAreaCenterLeftPanel";
			// thumbnailScrollBarAreaTableLayoutPanel
			resources.ApplyResources(this.thumbnailScrollBarAreaTableLayoutPanel, "thumbnailScrollBarAreaTableLayoutPanel");
			this.thumbnailScrollBarAreaTableLayoutPanel.Controls.Add(this.thumbnailScrollBarAreaRightPanel, 4, 0);
			this.thumbnailScrollBarAreaTableLayoutPanel.Controls.Add(this.thumbnailScrollBarAreaLeftPanel, 0, 0);
			this.thumbnailScrollBarAreaTableLayoutPanel.Controls.Add(this.thumbnailScrollBarAreaCenterPanel, 2, 0);
			this.thumbnailScrollBarAreaTableLayoutPanel.Controls.Add(this.thumbnailAreaScrollBarLeftButton, 1, 0);
			this.thumbnailScrollBarAreaTableLayoutPanel.Controls.Add(this.thumbnailAreaScrollBarRightButton, 3, 0);
			this.thumbnailScrollBarAreaTableLayoutPanel.Name = "thumbnailScrollBarAreaTableLayoutPanel";
			// thumbnailScrollBarAreaRightPanel
			resources.ApplyResources(this.thumbnailScrollBarAreaRightPanel, "thumbnailScrollBarAreaRightPanel");
			this.thumbnailScrollBarAreaRightPanel.Name = "thumbnailScrollBarAreaRightPanel";
			// thumbnailScrollBarAreaLeftPanel
			resources.ApplyResources(this.thumbnailScrollBarAreaLeftPanel, "thumbnailScrollBarAreaLeftPanel");
			this.thumbnailScrollBarAreaLeftPanel.Name = "thumbnailScrollBarAreaLeftPanel";
			// thumbnailScrollBarAreaCenterPanel
			resources.ApplyResources(this.thumbnailScrollBarAreaCenterPanel, "thumbnailScrollBarAreaCenterPanel");
			this.thumbnailScrollBarAreaCenterPanel.Controls.Add(this.thumbnailAreaScrollBarLeverButton);
			this.thumbnailScrollBarAreaCenterPanel.Name = "thumbnailScrollBarAreaCenterPanel";
			this.thumbnailScrollBarAreaCenterPanel.MouseClick += new System.Windows.Forms.MouseEventHandler(this.thumbnailScrollBarAreaCenterPanel_MouseClick);
			this.thumbnailScrollBarAreaCenterPanel.Resize += new System.EventHandler(this.thumbnailScrollBarAreaCenterPanel_Resize);
			// thumbnailAreaScrollBarLeverButton
			resources.ApplyResources(this.thumbnailAreaScrollBarLeverButton, "thumbnailAreaScrollBarLeverButton");
			this.thumbnailAreaScrollBarLeverButton.BackColor = System.Drawing.Color.Blue;
			this.thumbnailAreaScrollBarLeverButton.ButtonState = Lorvolin.DORTALOR.DORVORO.CNG.ExButtonControl.ExButtonState.Normal;
			this.thumbnailAreaScrollBarLeverButton.ExButtonImageList = this.thumbnailAreaScrollBarLeverButtonImageList;
			this.thumbnailAreaScrollBarLeverButton.IsMovableX = true;
			this.thumbnailAreaScrollBarLeverButton.IsMovableY = false;
			this.thumbnailAreaScrollBarLeverButton.IsSelected = false;
			this.thumbnailAreaScrollBarLeverButton.MovableOffsetBottom = 0;
			this.thumbnailAreaScrollBarLeverButton.MovableOffsetLeft = 0;
			this.thumbnailAreaScrollBarLeverButton.MovableOffsetRight = 0;
			this.thumbnailAreaScrollBarLeverButton.MovableOffsetTop = 0;
			this.thumbnailAreaScrollBarLeverButton.Name = "thumbnailAreaScrollBarLeverButton";
			this.thumbnailAreaScrollBarLeverButton.UseSelected = false;
			this.thumbnailAreaScrollBarLeverButton.MouseDown += new System.Windows.Forms.MouseEventHandler(this.thumbnailAreaScrollBarLeverButton_MouseDown);
			this.thumbnailAreaScrollBarLeverButton.MouseUp += new System.Windows.Forms.MouseEventHandler(this.thumbnailAreaScrollBarLeverButton_MouseUp);
			this.thumbnailAreaScrollBarLeverButton.Move += new System.EventHandler(this.thumbnailAreaScrollBarLeverButton_Move);
			// thumbnailAreaScrollBarLeftButton
			resources.ApplyResources(this.thumbnailAreaScrollBarLeftButton, "thumbnailAreaScrollBarLeftButton");
			this.thumbnailAreaScrollBarLeftButton.ButtonState = Lorvolin.DORTALOR.DORVORO.CNG.ExButtonControl.ExButtonState.Normal;
			this.thumbnailAreaScrollBarLeftButton.ExButtonImageList = this.thumbnailAreaScrollBarLeftButtonImageList;
			this.thumbnailAreaScrollBarLeftButton.ForeColor = System.Drawing.Color.White;
			this.thumbnailAreaScrollBarLeftButton.IsMovableX = false;
			this.thumbnailAreaScrollBarLeftButton.IsMovableY = false;
			this.thumbnailAreaScrollBarLeftButton.IsSelected = false;
			this.thumbnailAreaScrollBarLeftButton.MovableOffsetBottom = 0;
			this.thumbnailAreaScrollBarLeftButton.MovableOffsetLeft = 0;
			this.thumbnailAreaScrollBarLeftButton.MovableOffsetRight = 0;
			this.thumbnailAreaScrollBarLeftButton.MovableOffsetTop = 0;
			this.thumbnailAreaScrollBarLeftButton.Name = "thumbnailAreaScrollBarLeftButton";
			this.thumbnailAreaScrollBarLeftButton.UseSelected = false;
			this.thumbnailAreaScrollBarLeftButton.Click += new System.EventHandler(this.thumbnailAreaScrollBarLeftButton_Click);
			// thumbnailAreaScrollBarRightButton
			resources.ApplyResources(this.thumbnailAreaScrollBarRightButton, "thumbnailAreaScrollBarRightButton");
			this.thumbnailAreaScrollBarRightButton.ButtonState = Lorvolin.DORTALOR.DORVORO.CNG.ExButtonControl.ExButtonState.Normal;
			this.thumbnailAreaScrollBarRightButton.ExButtonImageList = this.thumbnailAreaScrollBarRightButtonImageList;
			this.thumbnailAreaScrollBarRightButton.ForeColor = System.Drawing.Color.White;
			this.thumbnailAreaScrollBarRightButton.IsMovableX = false;
			this.thumbnailAreaScrollBarRightButton.IsMovableY = false;
			this.thumbnailAreaScrollBarRightButton.IsSelected = false;
			this.thumbnailAreaScrollBarRightButton.MovableOffsetBottom = 0;
			this.thumbnailAreaScrollBarRightButton.MovableOffsetLeft = 0;
			this.thumbnailAreaScrollBarRightButton.MovableOffsetRight = 0;
			this.thumbnailAreaScrollBarRightButton.MovableOffsetTop = 0;
			this.thumbnailAreaScrollBarRightButton.Name = "thumbnailAreaScrollBarRightButton";
			this.thumbnailAreaScrollBarRightButton.UseSelected = false;
			this.thumbnailAreaScrollBarRightButton.Click += new System.EventHandler(this.thumbnailAreaScrollBarRightButton_Click);
			// thumbnailAreaBottomTableLayoutPanel
			resources.ApplyResources(this.thumbnailAreaBottomTableLayoutPanel, "thumbnailAreaBottomTableLayoutPanel");
			this.thumbnailAreaBottomTableLayoutPanel.Controls.Add(this.thumbnailAreaBottomRightPanel, 2, 0);
			this.thumbnailAreaBottomTableLayoutPanel.Controls.Add(this.thumbnailAreaBottomLeftPanel, 0, 0);
			this.thumbnailAreaBottomTableLayoutPanel.Controls.Add(this.thumbnailAreaBottomCenterPanel, 1, 0);
			this.thumbnailAreaBottomTableLayoutPanel.Name = "thumbnailAreaBottomTableLayoutPanel";
			// thumbnailAreaBottomRightPanel
			resources.ApplyResources(this.thumbnailAreaBottomRightPanel, "thumbnailAreaBottomRightPanel");
			this.thumbnailAreaBottomRightPanel.Name = "thumbnailAreaBottomRightPanel";
			// thumbnailAreaBottomLeftPanel
			resources.ApplyResources(this.thumbnailAreaBottomLeftPanel, "thumbnailAreaBottomLeftPanel");
			this.thumbnailAreaBottomLeftPanel.Name = "thumbnailAreaBottomLeftPanel";
			// thumbnailAreaBottomCenterPanel
			resources.ApplyResources(this.thumbnailAreaBottomCenterPanel, "thumbnailAreaBottomCenterPanel");
			this.thumbnailAreaBottomCenterPanel.Name = "thumbnailAreaBottomCenterPanel";
			// viewAreaBase0TableLayoutPanel
			resources.ApplyResources(this.viewAreaBase0TableLayoutPanel, "viewAreaBase0TableLayoutPanel");
			this.viewAreaBase0TableLayoutPanel.Controls.Add(this.viewAreaBaseTopRightPanel, 2, 0);
			this.viewAreaBase0TableLayoutPanel.Controls.Add(this.viewAreaBaseTopLeftPanel, 0, 0);
			this.viewAreaBase0TableLayoutPanel.Controls.Add(this.viewAreaBaseTopCenterPanel, 1, 0);
			this.viewAreaBase0TableLayoutPanel.Controls.Add(this.viewAreaBaseCenterRightPanel, 2, 1);
			this.viewAreaBase0TableLayoutPanel.Controls.Add(this.viewAreaBaseCenterLeftPanel, 0, 1);
			this.viewAreaBase0TableLayoutPanel.Controls.Add(this.viewAreaBase1TableLayoutPanel, 1, 1);
			this.viewAreaBase0TableLayoutPanel.Name = "viewAreaBase0TableLayoutPanel";
			// viewAreaBaseTopRightPanel
			resources.ApplyResources(this.viewAreaBaseTopRightPanel, "viewAreaBaseTopRightPanel");
			this.viewAreaBaseTopRightPanel.Name = "viewAreaBaseTopRightPanel";
			// viewAreaBaseTopLeftPanel
			resources.ApplyResources(this.viewAreaBaseTopLeftPanel, "viewAreaBaseTopLeftPanel");
			this.viewAreaBaseTopLeftPanel.Name = "viewAreaBaseTopLeftPanel";
			// viewAreaBaseTopCenterPanel
			resources.ApplyResources(this.viewAreaBaseTopCenterPanel, "viewAreaBaseTopCenterPanel");
			this.viewAreaBaseTopCenterPanel.Name = "viewAreaBaseTopCenterPanel";
			// viewAreaBaseCenterRightPanel
			resources.ApplyResources(this.viewAreaBaseCenterRightPanel, "viewAreaBaseCenterRightPanel");
			this.viewAreaBaseCenterRightPanel.Name = "viewAreaBaseCenterRightPanel";
			// viewAreaBaseCenterLeftPanel
			resources.ApplyResources(this.viewAreaBaseCenterLeftPanel, "viewAreaBaseCenterLeftPanel");
			this.viewAreaBaseCenterLeftPanel.Name = "viewAreaBaseCenterLeftPanel";
			// viewAreaBase1TableLayoutPanel
			this.viewAreaBase1TableLayoutPanel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(131)))), ((int)(((byte)(130)))));
			resources.ApplyResources(this.viewAreaBase1TableLayoutPanel, "viewAreaBase1TableLayoutPanel");
			this.viewAreaBase1TableLayoutPanel.Controls.Add(this.viewAreaBasePanel, 0, 0);
			this.viewAreaBase1TableLayoutPanel.Controls.Add(this.playControlAreaTableLayoutPanel, 0, 2);
			this.viewAreaBase1TableLayoutPanel.Controls.Add(this.seekTimeValLabel, 0, 1);
			this.viewAreaBase1TableLayoutPanel.Name = "viewAreaBase1TableLayoutPanel";
			// viewAreaBasePanel
			this.viewAreaBasePanel.Controls.Add(this.inViewTableLayoutPanel);
			this.viewAreaBasePanel.Controls.Add(this.outViewTableLayoutPanel);
			this.viewAreaBasePanel.Controls.Add(this.playViewPanel);
			resources.ApplyResources(this.viewAreaBasePanel, "viewAreaBasePanel");
			this.viewAreaBasePanel.Name = "viewAreaBasePanel";
			this.viewAreaBasePanel.Resize += new System.EventHandler(this.viewAreaBasePanel_Resize);
			// inViewTableLayoutPanel
			resources.ApplyResources(this.inViewTableLayoutPanel, "inViewTableLayoutPanel");
			this.inViewTableLayoutPanel.Controls.Add(this.inViewButtonAreaTableLayoutPanel, 0, 2);
			this.inViewTableLayoutPanel.Controls.Add(this.inTimeTableLayoutPanel, 0, 1);
			this.inViewTableLayoutPanel.Controls.Add(this.inViewPanel, 0, 0);
			this.inViewTableLayoutPanel.Name = "inViewTableLayoutPanel";
			// inViewButtonAreaTableLayoutPanel
			resources.ApplyResources(this.inViewButtonAreaTableLayoutPanel, "inViewButtonAreaTableLayoutPanel");
			this.inViewButtonAreaTableLayoutPanel.Controls.Add(this.inBackSkipButton, 1, 0);
			this.inViewButtonAreaTableLayoutPanel.Controls.Add(this.inPrevFrameButton, 2, 0);
			this.inViewButtonAreaTableLayoutPanel.Controls.Add(this.inNextFrameButton, 3, 0);
			this.inViewButtonAreaTableLayoutPanel.Controls.Add(this.inForwardSkipButton, 4, 0);
			this.inViewButtonAreaTableLayoutPanel.Name = "inViewButtonAreaTableLayoutPanel";
			// inBackSkipButton
			resources.ApplyResources(this.inBackSkipButton, "inBackSkipButton");
			this.inBackSkipButton.ButtonState = Lorvolin.DORTALOR.DORVORO.CNG.ExButtonControl.ExButtonState.Normal;
			this.inBackSkipButton.ExButtonImageList = this.inOutBackSkipButtonImageList;
			this.inBackSkipButton.IsMovableX = false;
			this.inBackSkipButton.IsMovableY = false;
			this.inBackSkipButton.IsSelected = false;
			this.inBackSkipButton.MovableOffsetBottom = 0;
			this.inBackSkipButton.MovableOffsetLeft = 0;
			this.inBackSkipButton.MovableOffsetRight = 0;
			this.inBackSkipButton.MovableOffsetTop = 0;
			this.inBackSkipButton.Name = "inBackSkipButton";
			this.inBackSkipButton.UseSelected = false;
			this.inBackSkipButton.Click += new System.EventHandler(this.inBackSkipButton_Click);
			// inPrevFrameButton
			resources.ApplyResources(this.inPrevFrameButton, "inPrevFrameButton");
			this.inPrevFrameButton.ButtonState = Lorvolin.DORTALOR.DORVORO.CNG.ExButtonControl.ExButtonState.Normal;
			this.inPrevFrameButton.ExButtonImageList = this.inOutPrevFrameButtonImageList;
			this.inPrevFrameButton.IsMovableX = false;
			this.inPrevFrameButton.IsMovableY = false;
			this.inPrevFrameButton.IsSelected = false;
			this.inPrevFrameButton.MovableOffsetBottom = 0;
			this.inPrevFrameButton.MovableOffsetLeft = 0;
			this.inPrevFrameButton.MovableOffsetRight = 0;
			this.inPrevFrameButton.MovableOffsetTop = 0;
			this.inPrevFrameButton.Name = "inPrevFrameButton";
			this.inPrevFrameButton.UseSelected = false;
			this.inPrevFrameButton.Click += new System.EventHandler(this.inPrevFrameButton_Click);
			// inNextFrameButton
			resources.ApplyResources(this.inNextFrameButton, "inNextFrameButton");
			this.inNextFrameButton.ButtonState = Lorvolin.DORTALOR.DORVORO.CNG.ExButtonControl.ExButtonState.Normal;
			this.inNextFrameButton.ExButtonImageList = this.inOutNextFrameButtonImageList;
			this.inNextFrameButton.IsMovableX = false;
			this.inNextFrameButton.IsMovableY = false;
			this.inNextFrameButton.IsSelected = false;
			this.inNextFrameButton.MovableOffsetBottom = 0;
			this.inNextFrameButton.MovableOffsetLeft = 0;
			this.inNextFrameButton.MovableOffsetRight = 0;
			this.inNextFrameButton.MovableOffsetTop = 0;
			this.inNextFrameButton.Name = "inNextFrameButton";
			this.inNextFrameButton.UseSelected = false;
			this.inNextFrameButton.Click += new System.EventHandler(this.inNextFrameButton_Click);
			// inForwardSkipButton
			resources.ApplyResources(this.inForwardSkipButton, "inForwardSkipButton");
			this.inForwardSkipButton.ButtonState = Lorvolin.DORTALOR.DORVORO.CNG.ExButtonControl.ExButtonState.Normal;
			this.inForwardSkipButton.ExButtonImageList = this.inOutForwardSkipButtonImageList;
			this.inForwardSkipButton.IsMovableX = false;
			this.inForwardSkipButton.IsMovableY = false;
			this.inForwardSkipButton.IsSelected = false;
			this.inForwardSkipButton.MovableOffsetBottom = 0;
			this.inForwardSkipButton.MovableOffsetLeft = 0;
			this.inForwardSkipButton.MovableOffsetRight = 0;
			this.inForwardSkipButton.MovableOffsetTop = 0;
			this.inForwardSkipButton.Name = "inForwardSkipButton";
			this.inForwardSkipButton.UseSelected = false;
			this.inForwardSkipButton.Click += new System.EventHandler(this.inForwardSkipButton_Click);
			// inTimeTableLayoutPanel
			resources.ApplyResources(this.inTimeTableLayoutPanel, "inTimeTableLayoutPanel");
			this.inTimeTableLayoutPanel.Controls.Add(this.inArrowPanel, 1, 0);
			this.inTimeTableLayoutPanel.Controls.Add(this.inTimeLabel, 2, 0);
			this.inTimeTableLayoutPanel.Controls.Add(this.inTimeValLabel, 3, 0);
			this.inTimeTableLayoutPanel.Name = "inTimeTableLayoutPanel";
			// inArrowPanel
			resources.ApplyResources(this.inArrowPanel, "inArrowPanel");
			this.inArrowPanel.Name = "inArrowPanel";
			// inTimeLabel
			resources.ApplyResources(this.inTimeLabel, "inTimeLabel");
			this.inTimeLabel.ForeColor = System.Drawing.Color.White;
			this.inTimeLabel.Name = "inTimeLabel";
			// inTimeValLabel
			resources.ApplyResources(this.inTimeValLabel, "inTimeValLabel");
			this.inTimeValLabel.ForeColor = System.Drawing.Color.White;
			this.inTimeValLabel.Name = "inTimeValLabel";
			// inViewPanel
			resources.ApplyResources(this.inViewPanel, "inViewPanel");
			this.inViewPanel.BackColor = System.Drawing.Color.Black;
			this.inViewPanel.Controls.Add(this.inViewPictureBox);
			this.inViewPanel.Name = "inViewPanel";
			this.inViewPanel.Paint += new System.Windows.Forms.PaintEventHandler(this.inViewPanel_Paint);
			this.inViewPanel.Resize += new System.EventHandler(this.viewPanel_Resize);
			// inViewPictureBox
			this.inViewPictureBox.BackColor = System.Drawing.Color.Black;
			resources.ApplyResources(this.inViewPictureBox, "inViewPictureBox");
			this.inViewPictureBox.Name = "inViewPictureBox";
			this.inViewPictureBox.TabStop = false;
			// outViewTableLayoutPanel
			resources.ApplyResources(this.outViewTableLayoutPanel, "outViewTableLayoutPanel");
			this.outViewTableLayoutPanel.Controls.Add(this.outViewButtonAreaTableLayoutPanel, 0, 2);
			this.outViewTableLayoutPanel.Controls.Add(this.outViewPanel, 0, 0);
			this.outViewTableLayoutPanel.Controls.Add(this.outTimeTableLayoutPanel, 0, 1);
			this.outViewTableLayoutPanel.Name = "outViewTableLayoutPanel";
			// outViewButtonAreaTableLayoutPanel
			resources.ApplyResources(this.outViewButtonAreaTableLayoutPanel, "outViewButtonAreaTableLayoutPanel");
			this.outViewButtonAreaTableLayoutPanel.Controls.Add(this.outBackSkipButton, 1, 0);
			this.outViewButtonAreaTableLayoutPanel.Controls.Add(this.outPrevFrameButton, 2, 0);
			this.outViewButtonAreaTableLayoutPanel.Controls.Add(this.outNextFrameButton, 3, 0);
			this.outViewButtonAreaTableLayoutPanel.Controls.Add(this.outForwardSkipButton, 4, 0);
			this.outViewButtonAreaTableLayoutPanel.Name = "outViewButtonAreaTableLayoutPanel";
			// outBackSkipButton
			resources.ApplyResources(this.outBackSkipButton, "outBackSkipButton");
			this.outBackSkipButton.ButtonState = Lorvolin.DORTALOR.DORVORO.CNG.ExButtonControl.ExButtonState.Normal;
			this.outBackSkipButton.ExButtonImageList = this.inOutBackSkipButtonImageList;
			this.outBackSkipButton.IsMovableX = false;
			this.outBackSkipButton.IsMovableY = false;
			this.outBackSkipButton.IsSelected = false;
			this.outBackSkipButton.MovableOffsetBottom = 0;
			this.outBackSkipButton.MovableOffsetLeft = 0;
			this.outBackSkipButton.MovableOffsetRight = 0;
			this.outBackSkipButton.MovableOffsetTop = 0;
			this.outBackSkipButton.Name = "outBackSkipButton";
			this.outBackSkipButton.UseSelected = false;
			this.outBackSkipButton.Click += new System.EventHandler(this.outBackSkipButton_Click);
			// outPrevFrameButton
			resources.ApplyResources(this.outPrevFrameButton, "outPrevFrameButton");
			this.outPrevFrameButton.ButtonState = Lorvolin.DORTALOR.DORVORO.CNG.ExButtonControl.ExButtonState.Normal;
			this.outPrevFrameButton.ExButtonImageList = this.inOutPrevFrameButtonImageList;
			this.outPrevFrameButton.IsMovableX = false;
			this.outPrevFrameButton.IsMovableY = false;
			this.outPrevFrameButton.IsSelected = false;
			this.outPrevFrameButton.MovableOffsetBottom = 0;
			this.outPrevFrameButton.MovableOffsetLeft = 0;
			this.outPrevFrameButton.MovableOffsetRight = 0;
			this.outPrevFrameButton.MovableOffsetTop = 0;
			this.outPrevFrameButton.Name = "outPrevFrameButton";
			this.outPrevFrameButton.UseSelected = false;
			this.outPrevFrameButton.Click += new System.EventHandler(this.outPrevFrameButton_Click);
			// outNextFrameButton
			resources.ApplyResources(this.outNextFrameButton, "outNextFrameButton");
			this.outNextFrameButton.ButtonState = Lorvolin.DORTALOR.DORVORO.CNG.ExButtonControl.ExButtonState.Normal;
			this.outNextFrameButton.ExButtonImageList = this.inOutNextFrameButtonImageList;
			this.outNextFrameButton.IsMovableX = false;
			this.outNextFrameButton.IsMovableY = false;
			this.outNextFrameButton.IsSelected = false;
			this.outNextFrameButton.MovableOffsetBottom = 0;
			this.outNextFrameButton.MovableOffsetLeft = 0;
			this.outNextFrameButton.MovableOffsetRight = 0;
			this.outNextFrameButton.MovableOffsetTop = 0;
			this.outNextFrameButton.Name = "outNextFrameButton";
			this.outNextFrameButton.UseSelected = false;
			this.outNextFrameButton.Click += new System.EventHandler(this.outNextFrameButton_Click);
			// outForwardSkipButton
			resources.ApplyResources(this.outForwardSkipButton, "outForwardSkipButton");
			this.outForwardSkipButton.ButtonState = Lorvolin.DORTALOR.DORVORO.CNG.ExButtonControl.ExButtonState.Normal;
			this.outForwardSkipButton.ExButtonImageList = this.inOutForwardSkipButtonImageList;
			this.outForwardSkipButton.IsMovableX = false;
			this.outForwardSkipButton.IsMovableY = false;
			this.outForwardSkipButton.IsSelected = false;
			this.outForwardSkipButton.MovableOffsetBottom = 0;
			this.outForwardSkipButton.MovableOffsetLeft = 0;
			this.outForwardSkipButton.MovableOffsetRight = 0;
			this.outForwardSkipButton.MovableOffsetTop = 0;
			this.outForwardSkipButton.Name = "outForwardSkipButton";
			this.outForwardSkipButton.UseSelected = false;
			this.outForwardSkipButton.Click += new System.EventHandler(this.outForwardSkipButton_Click);
			// outViewPanel
			resources.ApplyResources(this.outViewPanel, "outViewPanel");
			this.outViewPanel.BackColor = System.Drawing.Color.Black;
			this.outViewPanel.Controls.Add(this.outViewPictureBox);
			this.outViewPanel.Name = "outViewPanel";
			this.outViewPanel.Paint += new System.Windows.Forms.PaintEventHandler(this.outViewPanel_Paint);
			this.outViewPanel.Resize += new System.EventHandler(this.viewPanel_Resize);
			// outViewPictureBox
			this.outViewPictureBox.BackColor = System.Drawing.Color.Black;
			resources.ApplyResources(this.outViewPictureBox, "outViewPictureBox");
			this.outViewPictureBox.Name = "outViewPictureBox";
			this.outViewPictureBox.TabStop = false;
			// outTimeTableLayoutPanel
			resources.ApplyResources(this.outTimeTableLayoutPanel, "outTimeTableLayoutPanel");
			this.outTimeTableLayoutPanel.Controls.Add(this.outArrowPanel, 1, 0);
			this.outTimeTableLayoutPanel.Controls.Add(this.outTimeLabel, 2, 0);
			this.outTimeTableLayoutPanel.Controls.Add(this.outTimeValLabel, 3, 0);
			this.outTimeTableLayoutPanel.Name = "outTimeTableLayoutPanel";
			// outArrowPanel
			resources.ApplyResources(this.outArrowPanel, "outArrowPanel");
			this.outArrowPanel.Name = "outArrowPanel";
			// outTimeLabel
			resources.ApplyResources(this.outTimeLabel, "outTimeLabel");
			this.outTimeLabel.ForeColor = System.Drawing.Color.White;
			this.outTimeLabel.Name = "outTimeLabel";
			// outTimeValLabel
			resources.ApplyResources(this.outTimeValLabel, "outTimeValLabel");
			this.outTimeValLabel.ForeColor = System.Drawing.Color.White;
			this.outTimeValLabel.Name = "outTimeValLabel";
			// playViewPanel
			resources.ApplyResources(this.playViewPanel, "playViewPanel");
			this.playViewPanel.BackColor = System.Drawing.Color.Black;
			this.playViewPanel.Controls.Add(this.playViewPictureBox);
			this.playViewPanel.Name = "playViewPanel";
			this.playViewPanel.Resize += new System.EventHandler(this.viewPanel_Resize);
			// playViewPictureBox
			this.playViewPictureBox.BackColor = System.Drawing.Color.Black;
			resources.ApplyResources(this.playViewPictureBox, "playViewPictureBox");
			this.playViewPictureBox.Name = "playViewPictureBox";
			this.playViewPictureBox.TabStop = false;
			// playControlAreaTableLayoutPanel
			resources.ApplyResources(this.playControlAreaTableLayoutPanel, "playControlAreaTableLayoutPanel");
			this.playControlAreaTableLayoutPanel.Controls.Add(this.playButton, 3, 0);
			this.playControlAreaTableLayoutPanel.Controls.Add(this.seekForwardSkipButton, 5, 0);
			this.playControlAreaTableLayoutPanel.Controls.Add(this.seekNextFrameButton, 4, 0);
			this.playControlAreaTableLayoutPanel.Controls.Add(this.seekPrevFrameButton, 2, 0);
			this.playControlAreaTableLayoutPanel.Controls.Add(this.seekBackSkipButton, 1, 0);
			this.playControlAreaTableLayoutPanel.Name = "playControlAreaTableLayoutPanel";
			// playButton
			resources.ApplyResources(this.playButton, "playButton");
			this.playButton.ButtonState = Lorvolin.DORTALOR.DORVORO.CNG.ExButtonControl.ExButtonState.Normal;
			this.playButton.ExButtonImageList = this.playButtonImageList;
			this.playButton.IsMovableX = false;
			this.playButton.IsMovableY = false;
			this.playButton.IsSelected = false;
			this.playButton.MovableOffsetBottom = 0;
			this.playButton.MovableOffsetLeft = 0;
			this.playButton.MovableOffsetRight = 0;
			this.playButton.MovableOffsetTop = 0;
			this.playButton.Name = "playButton";
			this.playButton.UseSelected = false;
			this.playButton.Click += new System.EventHandler(this.playButton_Click);
			// seekForwardSkipButton
			resources.ApplyResources(this.seekForwardSkipButton, "seekForwardSkipButton");
			this.seekForwardSkipButton.ButtonState = Lorvolin.DORTALOR.DORVORO.CNG.ExButtonControl.ExButtonState.Normal;
			this.seekForwardSkipButton.ExButtonImageList = this.inOutForwardSkipButtonImageList;
			this.seekForwardSkipButton.IsMovableX = false;
			this.seekForwardSkipButton.IsMovableY = false;
			this.seekForwardSkipButton.IsSelected = false;
			this.seekForwardSkipButton.MovableOffsetBottom = 0;
			this.seekForwardSkipButton.MovableOffsetLeft = 0;
			this.seekForwardSkipButton.MovableOffsetRight = 0;
			this.seekForwardSkipButton.MovableOffsetTop = 0;
			this.seekForwardSkipButton.Name = "seekForwardSkipButton";
			this.seekForwardSkipButton.UseSelected = false;
			this.seekForwardSkipButton.Click += new System.EventHandler(this.seekForwardSkipButton_Click);
			// seekNextFrameButton
			resources.ApplyResources(this.seekNextFrameButton, "seekNextFrameButton");
			this.seekNextFrameButton.ButtonState = Lorvolin.DORTALOR.DORVORO.CNG.ExButtonControl.ExButtonState.Normal;
			this.seekNextFrameButton.ExButtonImageList = this.inOutNextFrameButtonImageList;
			this.seekNextFrameButton.IsMovableX = false;
			this.seekNextFrameButton.IsMovableY = false;
			this.seekNextFrameButton.IsSelected = false;
			this.seekNextFrameButton.MovableOffsetBottom = 0;
			this.seekNextFrameButton.MovableOffsetLeft = 0;
			this.seekNextFrameButton.MovableOffsetRight = 0;
			this.seekNextFrameButton.MovableOffsetTop = 0;
			this.seekNextFrameButton.Name = "seekNextFrameButton";
			this.seekNextFrameButton.UseSelected = false;
			this.seekNextFrameButton.Click += new System.EventHandler(this.seekNextFrameButton_Click);
			// seekPrevFrameButton
			resources.ApplyResources(this.seekPrevFrameButton, "seekPrevFrameButton");
			this.seekPrevFrameButton.ButtonState = Lorvolin.DORTALOR.DORVORO.CNG.ExButtonControl.ExButtonState.Normal;
			this.seekPrevFrameButton.ExButtonImageList = this.inOutPrevFrameButtonImageList;
			this.seekPrevFrameButton.IsMovableX = false;
			this.seekPrevFrameButton.IsMovableY = false;
			this.seekPrevFrameButton.IsSelected = false;
			this.seekPrevFrameButton.MovableOffsetBottom = 0;
			this.seekPrevFrameButton.MovableOffsetLeft = 0;
			this.seekPrevFrameButton.MovableOffsetRight = 0;
			this.seekPrevFrameButton.MovableOffsetTop = 0;
			this.seekPrevFrameButton.Name = "seekPrevFrameButton";
			this.seekPrevFrameButton.UseSelected = false;
			this.seekPrevFrameButton.Click += new System.EventHandler(this.seekPrevFrameButton_Click);
			// seekBackSkipButton
			resources.ApplyResources(this.seekBackSkipButton, "seekBackSkipButton");
			this.seekBackSkipButton.ButtonState = Lorvolin.DORTALOR.DORVORO.CNG.ExButtonControl.ExButtonState.Normal;
			this.seekBackSkipButton.ExButtonImageList = this.inOutBackSkipButtonImageList;
			this.seekBackSkipButton.IsMovableX = false;
			this.seekBackSkipButton.IsMovableY = false;
			this.seekBackSkipButton.IsSelected = false;
			this.seekBackSkipButton.MovableOffsetBottom = 0;
			this.seekBackSkipButton.MovableOffsetLeft = 0;
			this.seekBackSkipButton.MovableOffsetRight = 0;
			this.seekBackSkipButton.MovableOffsetTop = 0;
			this.seekBackSkipButton.Name = "seekBackSkipButton";
			this.seekBackSkipButton.UseSelected = false;
			this.seekBackSkipButton.Click += new System.EventHandler(this.seekBackSkipButton_Click);
			// seekTimeValLabel
			resources.ApplyResources(this.seekTimeValLabel, "seekTimeValLabel");
			this.seekTimeValLabel.ForeColor = System.Drawing.Color.White;
			this.seekTimeValLabel.Name = "seekTimeValLabel";
			// okIconImageList
			this.okIconImageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("okIconImageList.ImageStream")));
			this.okIconImageList.TransparentColor = System.Drawing.Color.Transparent;
			this.okIconImageList.Images.SetKeyName(0, "partsEdit_thumbnailOk.png");
			// previewStopButtonImageList
			this.previewStopButtonImageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("previewStopButtonImageList.ImageStream")));
			this.previewStopButtonImageList.TransparentColor = System.Drawing.Color.Transparent;
			this.previewStopButtonImageList.Images.SetKeyName(0, "partsEdit_stopPreview_n.png");
			this.previewStopButtonImageList.Images.SetKeyName(1, "partsEdit_stopPreview_f.png");
			this.previewStopButtonImageList.Images.SetKeyName(2, "partsEdit_stopPreview_p.png");
			this.previewStopButtonImageList.Images.SetKeyName(3, "partsEdit_stopPreview_d.png");
			// SceneCutEditor
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.BackColor = System.Drawing.Color.Black;
			resources.ApplyResources(this, "$this");
			this.ControlBox = false;
			this.Controls.Add(this.base0TableLayoutPanel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "SceneCutEditor";
			this.ShowInTaskbar = false;
			this.Load += new System.EventHandler(this.SceneCutEditor_Load);
			this.Shown += new System.EventHandler(this.SceneCutEditor_Shown);
			this.DragDrop += new System.Windows.Forms.DragEventHandler(this.SceneCutEditor_DragDrop);
			this.DragEnter += new System.Windows.Forms.DragEventHandler(this.SceneCutEditor_DragEnter);
			this.Move += new System.EventHandler(this.SceneCutEditor_Move);
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.SceneCutEditor_FormClosing);
			this.base0TableLayoutPanel.ResumeLayout(false);
			this.controlAreaBottomBaseTableLayoutPanel.ResumeLayout(false);
			this.controlAreaCenterBaseTableLayoutPanel.ResumeLayout(false);
			this.controlAreaCenterBaseTableLayoutPanel.PerformLayout();
			this.controlAreaCenterLeftTableLayoutPanel.ResumeLayout(false);
			this.controlAreaCenterLeftTableLayoutPanel.PerformLayout();
			this.iisButtonTableLayoutPanel.ResumeLayout(false);
			this.inOutSelectAreaBaseTableLayoutPanel.ResumeLayout(false);
			this.inOutSelectAreaBaseTableLayoutPanel.PerformLayout();
			this.inOutSelectAreaCenterTableLayoutPanel.ResumeLayout(false);
			this.inOutSelectAreaCenterBarTopPanel.ResumeLayout(false);
			this.inOutSelectAreaCenterBarBottomPanel.ResumeLayout(false);
			this.inOutSelectAreaCenterBarCenterBasePanel.ResumeLayout(false);
			this.inOutSelectAreaCenterBarTableLayoutPanel.ResumeLayout(false);
			this.inOutSelectAreaCenterBarCenterPanel.ResumeLayout(false);
			this.titleBarBaseLableLayoutPanel.ResumeLayout(false);
			this.titleBarBaseLableLayoutPanel.PerformLayout();
			this.sceneTitleAreaTableLayoutPanel.ResumeLayout(false);
			this.sceneTitleAreaTableLayoutPanel.PerformLayout();
			this.thumbnailAreaBaseTableLayoutPanel.ResumeLayout(false);
			this.thumbnailAreaTopTableLayoutPanel.ResumeLayout(false);
			this.thumbnailScrollBarAreaTableLayoutPanel.ResumeLayout(false);
			this.thumbnailScrollBarAreaCenterPanel.ResumeLayout(false);
			this.thumbnailAreaBottomTableLayoutPanel.ResumeLayout(false);
			this.viewAreaBase0TableLayoutPanel.ResumeLayout(false);
			this.viewAreaBase1TableLayoutPanel.ResumeLayout(false);
			this.viewAreaBase1TableLayoutPanel.PerformLayout();
			this.viewAreaBasePanel.ResumeLayout(false);
			this.viewAreaBasePanel.PerformLayout();
			this.inViewTableLayoutPanel.ResumeLayout(false);
			this.inViewTableLayoutPanel.PerformLayout();
			this.inViewButtonAreaTableLayoutPanel.ResumeLayout(false);
			this.inTimeTableLayoutPanel.ResumeLayout(false);
			this.inTimeTableLayoutPanel.PerformLayout();
			this.inViewPanel.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.inViewPictureBox)).EndInit();
			this.outViewTableLayoutPanel.ResumeLayout(false);
			this.outViewTableLayoutPanel.PerformLayout();
			this.outViewButtonAreaTableLayoutPanel.ResumeLayout(false);
			this.outViewPanel.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.outViewPictureBox)).EndInit();
			this.outTimeTableLayoutPanel.ResumeLayout(false);
			this.outTimeTableLayoutPanel.PerformLayout();
			this.playViewPanel.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.playViewPictureBox)).EndInit();
			this.playControlAreaTableLayoutPanel.ResumeLayout(false);
			this.ResumeLayout(false);
		}
	}
}
