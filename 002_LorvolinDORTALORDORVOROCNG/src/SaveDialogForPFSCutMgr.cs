/*
 * Runs a fixed-size save dialog: the user picks an output root and a subfolder, or a preset folder
 * is used and the run starts by itself, and a background worker then runs SaveFile while progress
 * is shown. SaveDialog_Shown fills the folder choices, or with presetOutputFolder set presses
 * Start itself. startButton_Click checks the input, creates the folder and starts the worker.
 * saveBackgroundWorker_DoWork stores the result in endState and turns a nonzero result into an
 * error. RunWorkerCompleted reports the outcome, deletes partial output on error or cancel, frees
 * the native writer wrapper and closes the form. firstScene must be set before the form is shown,
 * because Shown reads it.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using Microsoft.Win32;
using System.Windows.Forms;

namespace Lorvolin.DORTALOR.DORVORO.CNG
{
    /// <summary>
    /// Save Dialog class
    /// </summary>
    public partial class SaveDialog : Form
    {
        #region フィールド宣言

        /// <summary>
        /// 連続再生情報リストの数
        /// </summary>
        public int numContStrmList;
        /// <summary>
        /// 連続再生情報リスト
        /// </summary>
        public unsafe _SCStrmInfo* contStrmList;
        /// <summary>
        /// 先頭シーン
        /// </summary>
        public Scene firstScene;
        /// <summary>
        /// プリセットされた出力フォルダ
        /// </summary>
        public string presetOutputFolder = null;

        /// <summary>
        /// 出力されるフォルダ
        /// </summary>
        public string outputFolder = null;

        /// <summary>
        /// 出力されるファイル名
        /// </summary>
        public string outputFileName = null;

        /// <summary>
        /// ポストフィックス付けるかどうか
        /// </summary>
        public bool usePostfix = false;

        /// <summary>
        /// アプリケーションタイプ
        /// </summary>
        public uint appType;

        /// <summary>
        /// フォルダリストが存在するかどうか
        /// </summary>
        public bool existFolderList;

        /// <summary>
        /// 終了結果
        /// </summary>
        public int endState;

        /// <summary>
        /// キャンセルしたかどうか
        /// </summary>
        public bool canceled;

        /// <summary>
        /// キャンセル確認ダイアログ
        /// </summary>
        public CancelMessageDlg cancelMsgDlg;
 
        #region privateフィールド
        /// <summary>
        /// デコードするファイル名
        /// </summary>
        private string inputRealFileName = null;

        /// <summary>
        /// 先頭ファイルのファイル名
        /// </summary>
        private string firstRealFileName = null;

        /// <summary>
        /// SaveBackgroundWorker
        /// </summary>
        private ExBackgroundWorker saveBackgroundWorker;

        /// <summary>
        /// コンテンツ情報書き出し用ラッパーポインタ
        /// </summary>
        private unsafe CContentInfoWriterWrapper* contentInfoWriterWrapper = null;

        #endregion privateフィールド

        #region UI
        private System.Windows.Forms.Button cancelButton;
        /// <summary>
        /// スタートボタン
        /// </summary>
        private System.Windows.Forms.Button startButton;
        /// <summary>
        /// フォルダリストコンボボックス
        /// </summary>
        private System.Windows.Forms.ComboBox targetFolderListComboBox;
        private System.Windows.Forms.ProgressBar saveProgressBar;
        /// <summary>
        /// サブフォルダ名入力ボックス
        /// </summary>
        private System.Windows.Forms.TextBox targetFolderTextBox;
        /// <summary>
        /// プログレスラベル
        /// </summary>
        private System.Windows.Forms.Label progressLabel;
        /// <summary>
        /// 保存するフォルダ
        /// </summary>
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        /// <summary>
        /// 最後のラベル
        /// </summary>
        private System.Windows.Forms.Label label4;
        /// <summary>
        /// パーセンテージラベル
        /// </summary>
        private System.Windows.Forms.Label percentageLabel;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel3;
        #endregion UI

        /// <summary>
        /// Never assigned by InitializeComponent, so it stays null unless other code sets it;
        /// DisposeComponents checks for that.
        /// </summary>
        private System.ComponentModel.Container components;
        #endregion フィールド宣言


        #region メソッド宣言
        #region 呼出し専用コントロールプロパティへの設定用デリゲート定義
        /// <summary>
        /// CancelButtonEnable用デリゲート
        /// </summary>
        /// <param name="enable"></param>
        private delegate void Delegate_CancelButtonEnable(bool enable);
        #endregion 呼出し専用コントロールプロパティへの設定用デリゲート定義

        #region コンストラクタ
        /// <summary>
        /// SaveDialogのコンストラク
        /// </summary>
        public unsafe SaveDialog()
        {
            // If designer setup or the worker wiring throws, the partly built form is disposed
            // before the exception is passed on to the caller.
            try
            {
                InitializeComponent();
                contentInfoWriterWrapper = null;
                // The worker is bound to this form. Its three handlers below make up the whole
                // save lifecycle, and both progress reports and cancellation requests are switched
                // on.
                saveBackgroundWorker = new ExBackgroundWorker(this);
                saveBackgroundWorker.WorkerReportsProgress = true;
                saveBackgroundWorker.WorkerSupportsCancellation = true;
                saveBackgroundWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(this.saveBackgroundWorker_DoWork);
                saveBackgroundWorker.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.saveBackgroundWorker_ProgressChanged);
                saveBackgroundWorker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.saveBackgroundWorker_RunWorkerCompleted);
                contStrmList = null;
                canceled = false;
                cancelMsgDlg = null;
            }
            catch
            {
                base.Dispose(true);
                throw;
            }
            finally
            {
            }
        }

        #endregion コンストラクタ

        #region デストラクタ
        private void DisposeComponents()
        {
            if (components != null)
            {
                components.Dispose();
            }
        }

        #endregion デストラクタ

        #region メソッド
        #region InitializeComponent()
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = null;
            resources = new System.ComponentModel.ComponentResourceManager(typeof(SaveDialog));
            this.cancelButton = new System.Windows.Forms.Button();
            this.startButton = new System.Windows.Forms.Button();
            this.targetFolderListComboBox = new System.Windows.Forms.ComboBox();
            this.saveProgressBar = new System.Windows.Forms.ProgressBar();
            this.targetFolderTextBox = new System.Windows.Forms.TextBox();
            this.progressLabel = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.percentageLabel = new System.Windows.Forms.Label();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanel3 = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanel1.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            this.tableLayoutPanel3.SuspendLayout();
            this.SuspendLayout();

            resources.ApplyResources(this.cancelButton, "cancelButton");
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.UseVisualStyleBackColor = true;
            this.cancelButton.Click += new System.EventHandler(this.cancelButton_Click);

            resources.ApplyResources(this.startButton, "startButton");
            this.startButton.Name = "startButton";
            this.startButton.UseVisualStyleBackColor = true;
            this.startButton.Click += new System.EventHandler(this.startButton_Click);

            resources.ApplyResources(this.targetFolderListComboBox, "targetFolderListComboBox");
            this.targetFolderListComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.targetFolderListComboBox.FormattingEnabled = true;
            this.targetFolderListComboBox.Name = "targetFolderListComboBox";

            resources.ApplyResources(this.saveProgressBar, "saveProgressBar");
            this.saveProgressBar.Name = "saveProgressBar";

            resources.ApplyResources(this.targetFolderTextBox, "targetFolderTextBox");
            this.targetFolderTextBox.Name = "targetFolderTextBox";

            resources.ApplyResources(this.progressLabel, "progressLabel");
            this.progressLabel.Name = "progressLabel";

            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";

            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";

            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";

            resources.ApplyResources(this.percentageLabel, "percentageLabel");
            this.percentageLabel.Name = "percentageLabel";

            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.percentageLabel, 2, 0);
            this.tableLayoutPanel1.Controls.Add(this.progressLabel, 0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";

            resources.ApplyResources(this.tableLayoutPanel2, "tableLayoutPanel2");
            this.tableLayoutPanel2.Controls.Add(this.label3, 0, 1);
            this.tableLayoutPanel2.Controls.Add(this.saveProgressBar, 0, 9);
            this.tableLayoutPanel2.Controls.Add(this.label4, 0, 2);
            this.tableLayoutPanel2.Controls.Add(this.tableLayoutPanel1, 0, 8);
            this.tableLayoutPanel2.Controls.Add(this.label2, 0, 4);
            this.tableLayoutPanel2.Controls.Add(this.targetFolderTextBox, 0, 6);
            this.tableLayoutPanel2.Controls.Add(this.targetFolderListComboBox, 0, 5);
            this.tableLayoutPanel2.Controls.Add(this.tableLayoutPanel3, 0, 10);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";

            resources.ApplyResources(this.tableLayoutPanel3, "tableLayoutPanel3");
            this.tableLayoutPanel3.Controls.Add(this.cancelButton, 2, 0);
            this.tableLayoutPanel3.Controls.Add(this.startButton, 1, 0);
            this.tableLayoutPanel3.Name = "tableLayoutPanel3";

            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ControlBox = false;
            this.Controls.Add(this.tableLayoutPanel2);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SaveDialog";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.Load += new System.EventHandler(this.SaveDialog_Load);
            this.Shown += new System.EventHandler(this.SaveDialog_Shown);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.tableLayoutPanel2.ResumeLayout(false);
            this.tableLayoutPanel2.PerformLayout();
            this.tableLayoutPanel3.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion InitializeComponent()

		 /// <summary>
		 /// Reads output roots stored as Path0, Path1, … under Settings\Device\HDD in the current
		 /// user's registry hive. It returns null, not an empty list, when Path0 is missing or the
		 /// read fails. SaveDialog_Shown uses null to fall back to the scene's own folder.
		 /// </summary>
		 private List<string> GetSaveFolderList()
		 {
		  List<string> folderList = null;
		  int pathNumber;
		  string path = null;

		  path = null;
		  folderList = new List<string>();

		  try
		  {

    		RegistryUtil reg = new RegistryUtil(Registry.CurrentUser);
		    // The index has no upper bound; the loop ends at the first missing value. Example:
		    // Path0 and Path1 present and Path2 missing gives a two-entry list, and a later Path3
		    // is never read.
		    for (pathNumber = 0; ; pathNumber++)
    		{
		      path = reg.GetString("Settings\\Device\\HDD", string.Format("Path{0}", pathNumber));
		      if (path == null)
		      {
		        // A missing Path0 means no roots are registered at all.
		        if (pathNumber == 0)
		        {
		          folderList = null;
		        }

		        break;
		      }

		      folderList.Add(path);
		    }
		  }
		  catch (System.Exception)
		  {
		    // Any registry failure counts as no list, even if some paths were already read.
		    folderList = null;
		  }

		    return folderList;
		 }

        #region CancelButtonEnable()
        /// <summary>
        /// キャンセルボタンEnable設定
        /// </summary>
        /// <param name="enable"></param>
        private void CancelButtonEnable(bool enable)
        {
            // May be called from the worker thread. In that case the change is marshalled to the
            // UI thread with Invoke, because controls may only be changed on the thread that
            // created them.
            if(this.InvokeRequired)
            {
                object[] args = new object[1];
                args[0] = enable;
                this.Invoke(new Delegate_CancelButtonEnable(this.CancelButtonEnable_sub), args);
            }
            else
            {
                CancelButtonEnable_sub(enable);
            }

        }

        /// <summary>
        /// キャンセルボタンEnable設定
        /// </summary>
        /// <param name="enable"></param>
        private void CancelButtonEnable_sub(bool enable)
        {
            cancelButton.Enabled = enable;
        }
        #endregion CancelButtonEnable()

        /// <summary>
        /// Removes output left by a save that failed or was cancelled. First it removes the content
        /// element files reached through the native writer wrapper, then the .mtv file next to
        /// outputFileName.
        /// </summary>
        private unsafe void DeleteCreatedFiles()
        {
            string mtvFileName = null;
			
			// No wrapper means nothing was written, so there is nothing to delete.
			if (contentInfoWriterWrapper == null) 
			{
				return;
			}
			
			Module1.DeleteContElementFile((IContentInfoBase*)(*(int*)contentInfoWriterWrapper));
			// Example: an outputFileName of "D:\Rec\Show\a.mpg" gives "D:\Rec\Show\a.mtv".
			mtvFileName = Path.ChangeExtension(outputFileName, ".mtv");
            if (File.Exists(mtvFileName))
            {
                File.Delete(mtvFileName);
            }
        }

			
		#region GetMpeg2VendorID
		/// <summary>
		/// Reads VIDType under Encode\Mp2Enc in the local machine registry hive. It returns 0 when
		/// the value can't be read.
		/// </summary>
		private uint GetMpeg2VendorID()
		{
			uint vendorID;
			RegistryUtil registryUtil = null;
			registryUtil = new RegistryUtil(Registry.LocalMachine);
			uint value = 0;
			if (registryUtil.GetUInt32("Encode\\Mp2Enc", "VIDType", ref value))
			{
				vendorID = value;
			}
			else
			{
				vendorID = 0;
			}
			return vendorID;
		}
		#endregion GetMpeg2VendorID

        #region saveBackgroundWorker_DoWork()
        /// <summary>
        /// SaveBackgroundWorkerデワーカーメソッド
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void saveBackgroundWorker_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            int retVal;
            ExBackgroundWorker worker = sender as ExBackgroundWorker;

            // SaveFile returns 0 on success; any other value is a failure code.
            retVal = SaveFile(worker, e);
            if (retVal != 0)
            {
                endState = retVal;
                // Throwing is how the code code reaches RunWorkerCompleted as e.Error. endState is
                // set first so that the code stays readable after the dialog closes.
                throw new System.Exception();
            }

            endState = 0;
        }
        #endregion saveBackgroundWorker_DoWork()

        #region saveBackgroundWorker_ProgressChanged()
        /// <summary>
        /// 進行状況>
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void saveBackgroundWorker_ProgressChanged(object sender,
                                                    System.ComponentModel.ProgressChangedEventArgs e)
        {
            // バックグラウンド処理の進行度プログレスバーに反映
            saveProgressBar.Value = e.ProgressPercentage;

            // The progress bar above throws if ProgressPercentage falls outside its
            // Minimum..Maximum range. Example: a report of 37 moves the bar and shows "37%".
            percentageLabel.Text = string.Format("{0}%", e.ProgressPercentage);
        }
        #endregion saveBackgroundWorker_ProgressChanged()

        #region saveBackgroundWorker_RunWorkerCompleted()
        /// <summary>
        /// RunWorkerCompleted
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private unsafe void saveBackgroundWorker_RunWorkerCompleted(
                                        object sender,
                                        System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            // The branches are checked in order: error, then cancel, then success. A success with
            // a preset folder shows no message, so an automatic run ends without a prompt.
            if (e.Error != null)
            {
                // 終了処理異常
                ResTools.ShowErrorMessage0(
                                    this, false, "IDS_EDT_ERR_SAVE_FAILED",
                                    string.Format("SD{0}", "932"));

                // Partial output is deleted before the wrapper is freed below, because
                // DeleteCreatedFiles needs the wrapper.
                DeleteCreatedFiles();
            }
            else if (e.Cancelled)
            {
                // キャンセルされた
                ResTools.ShowInformationMessage0(this, "IDS_EDT_MSG_CANCELED");

                DeleteCreatedFiles();
            }
            else if (presetOutputFolder == null)
            {
                // 終了処理正常
                ResTools.ShowInformationMessage1(
                                this, "IDS_EDT_FILE_SAVE_OK", 
                                Path.GetFileNameWithoutExtension(firstRealFileName));
            }

            // Freed on every outcome. Setting it to null afterwards keeps DeleteCreatedFiles and
            // this block from using it a second time.
            if(contentInfoWriterWrapper != null)
            {
                Module1.ContentInfoWriterWrapperDelete(contentInfoWriterWrapper, 1u);
                contentInfoWriterWrapper = null;
            }

            Close();
        }
        #endregion saveBackgroundWorker_RunWorkerCompleted()

        #region キャンセルボタン
        /// <summary>
        /// キャンセルボタンクリックイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cancelButton_Click(object sender, System.EventArgs e)
        {
            DialogResult msgDlgResult = default(DialogResult);
            // Disabled at once so a second click can't open another confirmation. It is enabled
            // again only when the user declines.
            cancelButton.Enabled = false;

            if (saveBackgroundWorker.IsBusy == true)
            {
                // Cancelling is confirmed only while the worker is running; when idle, the dialog
                // just closes.
                cancelMsgDlg = new CancelMessageDlg();
                if(cancelMsgDlg != null)
                {
                    cancelMsgDlg.StartPosition = FormStartPosition.CenterParent;
                    msgDlgResult = cancelMsgDlg.ShowDialog(this);
                }
                // Answering No leaves the save running and gives the button back.
                if (msgDlgResult == DialogResult.No)
                {
                    cancelMsgDlg.Dispose();
                    cancelButton.Enabled = true;
                    return;
                }
                if (cancelMsgDlg != null)
                {
                    cancelMsgDlg.Dispose();
                    cancelMsgDlg = null;
                }

                // 非同期バックグラウンド処理をキャンセル
                saveBackgroundWorker.CancelAsync();
                canceled = true;
            }
            else
            {
                canceled = true;
            }

            // While the worker is still busy, closing is left to RunWorkerCompleted, so the form
            // stays open until the save stops.
            if (saveBackgroundWorker.IsBusy == false)
            {
                Close();
            }
        }

        #endregion キャンセルボタン

        #region サブフォルダ名チェック
       /// <summary>
        /// サブフォルダ名チェック
        /// </summary>
        /// <param name="_subFolderName">サブフォルダ名</param>
        /// <param name="ngChar">チェック結果が-2の時に理由となった文字</param>
        /// <returns>0:正常／-1:未チェック／-2:禁則文字エラー</returns>
        private int CheckSubFolderName(ref string _subFolderName, ref char ngChar)
        {
	          // Result codes: -1 for null or empty input, -2 when a forbidden character is found
	          // (that character is returned in ngChar), 0 otherwise. Example: "a/b" stops at '/'
	          // and gives -2. "Show" gives 0.
	          char[] forbiddenChars = null;
			
			forbiddenChars = new char[4];
			forbiddenChars[0] = System.IO.Path.AltDirectorySeparatorChar;
			forbiddenChars[1] = System.IO.Path.DirectorySeparatorChar;
			forbiddenChars[2] = System.IO.Path.VolumeSeparatorChar; 
			forbiddenChars[3] = ' ';

			if (string.IsNullOrEmpty (_subFolderName) == true) {
				return -1;
			}

			// Path.InvalidPathChars はファイルパスに使用できない文字
			//  \, / はこれに含まれないので ( : ) と共に加える
			forbiddenChars[3] = forbiddenChars [2];
			foreach (char c in forbiddenChars)
			{
				if (_subFolderName.IndexOf (c) >= 0) {
					ngChar = c;

					return -2;
				}
			}

			// Checked after the separator characters above, so a name containing both kinds
			// reports the separator.
			foreach (char c in System.IO.Path.GetInvalidPathChars ())
			{
				if (_subFolderName.IndexOf (c) >= 0) {
					ngChar = c;

					return -2;
				}
			}

            return 0;
        }
        #endregion サブフォルダ名チェック

        #region スタートボタン
        /// <summary>
        /// スタートボタンクリックイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void startButton_Click(object sender, System.EventArgs e)
        {
            char invalidChar = default(char);
            int retVal;
            string subFolderName = null;

            // A preset folder skips all input handling and is used exactly as given.
            if (presetOutputFolder != null)
            {
                outputFolder = presetOutputFolder;
            }
            else
            {
                // The inputs are locked while a choice is checked and saved. They are unlocked
                // only on the validation-failure path.
                startButton.Enabled = false;
                targetFolderListComboBox.Enabled = false;
                targetFolderTextBox.Enabled = false;
                // 入力されたサブフォルダ名チェック
                subFolderName = targetFolderTextBox.Text;
                subFolderName = subFolderName.Trim();

                // The subfolder name is checked only when registered roots exist. Without them the
                // text box just shows the read-only scene folder.
                if (existFolderList == true)
                {
                    retVal = CheckSubFolderName(ref subFolderName, ref invalidChar);

                    if (retVal != 0)
                    {
                        if (retVal == -2)
                        {
                            // 禁則文字エラー
                            ResTools.ShowErrorMessage1(this, false, "IDS_ERR_INVALID_CHAR_IN_FOLDER_NAME",
                                                       string.Format("SD{0}", "1105"),
                                                       invalidChar);
                        }
                        else if (retVal == -1)
                        {
                            // サブフォルダ未入力エラー
                            ResTools.ShowErrorMessage0(this, false, "IDS_ERR_FOLDER_NOSELECT",
                                                         string.Format("SD{0}", "1107"));
                        }

                        startButton.Enabled = true;
                        targetFolderListComboBox.Enabled = true;
                        targetFolderTextBox.Enabled = true;
                        targetFolderTextBox.Focus();
                        return;
                    }
                }
                else
                {
                    // With no root list, the combo box holds the scene folder itself, so no
                    // subfolder is appended.
                    subFolderName = "";
                }

                // Path.Combine with an empty second part returns the root unchanged. Example:
                // "D:\Rec" and "Show" give "D:\Rec\Show".
                outputFolder = Path.Combine(targetFolderListComboBox.SelectedItem.ToString(), subFolderName);
            }

            try
            {
                if (Directory.Exists(outputFolder) == false)
                {
                    // CreateDirectory also creates any missing parent folders.
                    Directory.CreateDirectory(outputFolder);
                }
            }
            catch (System.Exception)
            {
                // Failing to create the folder ends the dialog without saving, so the worker is
                // never started.
                ResTools.ShowErrorMessage1(this, false, "IDS_ERR_CREATE_FOLDER_FAILED1",
                            string.Format("SD{0}", "1134"),
                            outputFolder);
                Close();
                return;
            }

            // 処理開始
            saveBackgroundWorker.RunWorkerAsync();
        }
        #endregion スタートボタン

        #region SaveDialog_Load
        /// <summary>
        /// SaveDialog_Load
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SaveDialog_Load(object sender, System.EventArgs e)
        {
            int[] rowHeight = null;
            // Uses the application name as the title, or a fixed resource text when that name is
            // empty.
            this.Text = ResTools.GetApplicationName();

            if (string.IsNullOrEmpty(this.Text))
            {
                this.Text = ResTools.GetTextResource("IDS_EDT_FILE_SAVE");
            }

            // With a preset folder, the folder-choice rows are removed and the form is shortened
            // by their heights, because Shown starts the save without asking.
            if (presetOutputFolder != null)
            {
                System.Drawing.Size minimumSize;
                
                label3.Text = ResTools.GetTextResource("IDS_PRGDLG_TTL");
                minimumSize = Size;
                // Row heights are measured once, before any control is removed. Each control's row
                // is looked up before it leaves the table, since a removed control no longer has a
                // row.
                rowHeight = tableLayoutPanel2.GetRowHeights();
                // Row 3 holds no control in this layout, so its height is taken off directly by
                // index.
                minimumSize.Height = minimumSize.Height - rowHeight[3];
                minimumSize.Height = minimumSize.Height - rowHeight[tableLayoutPanel2.GetRow(label2)];
                tableLayoutPanel2.Controls.Remove (label2);
                minimumSize.Height = minimumSize.Height - rowHeight[tableLayoutPanel2.GetRow(targetFolderListComboBox)];
                tableLayoutPanel2.Controls.Remove (targetFolderListComboBox);
                minimumSize.Height = minimumSize.Height - rowHeight[tableLayoutPanel2.GetRow(targetFolderTextBox)];
                tableLayoutPanel2.Controls.Remove (targetFolderTextBox);
                Size = minimumSize;
                // Hidden because Shown presses Start in code.
                startButton.Visible = false;
            }
            else
            {
                label3.Text = ResTools.GetTextResource("IDS_EDT_SAVE_MSG1");
                label2.Text = ResTools.GetTextResource("IDS_EDT_SELECT_FOLDER");
                startButton.Text = ResTools.GetTextResource("IDS_WORD_START");
            }

            label4.Text = ResTools.GetTextResource("IDS_EDT_SAVE_CAUTION");

            progressLabel.Text = ResTools.GetTextResource("IDS_WORD_PROGRESS");
            
            cancelButton.Text = ResTools.GetTextResource("IDS_WORD_CANCEL");
            
            // Setting the minimum and maximum to the final size makes the dialog non-resizable at
            // whatever height the branch above left.
            this.MinimumSize = Size;
            this.MaximumSize = Size;
        }
        #endregion SaveDialog_Load

        #region 初期化
        /// <summary>
        /// 初期化
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private unsafe void SaveDialog_Shown(object sender, System.EventArgs e)
        {
            int num;
            string folderName;
            int folderLen;
            int maxFolderLen;
            string dir;
            List<string> folderList = null;
            dir = null;
            string realFileDir = null;
            string longDir = null;

            realFileDir = null;
            folderName = null;

			// Takes the real file behind the first scene's content, entry 0. Its folder is the
			// second candidate in the root matching below.
			inputRealFileName = Module1.ContentInfoReaderGetRealFile(firstScene.contentInfoReaderWrapper,0);


            // A preset folder starts the save as soon as the form is visible.
            if (presetOutputFolder != null)
            {
                // プリセット出力フォルダが指定されている場合はスタートボタンを押す。
                startButton_Click(startButton, new System.EventArgs());
            }
            else
            {
                folderList = GetSaveFolderList();
                

                // This flag also decides whether startButton_Click validates the subfolder name.
                existFolderList = (folderList != null);

                dir = Path.GetDirectoryName(firstScene.sceneFileName);
                realFileDir = Path.GetDirectoryName(inputRealFileName);
                longDir = dir;

                // Every root is added to the list. The longest root found inside the scene folder,
                // or else inside the real file's folder, is preselected. Example: roots "D:\Rec"
                // and "D:\Rec\TV" with scene folder "D:\Rec\TV\Show" select index 1, because 9
                // characters beat 6.
                if (existFolderList)
                {
                    maxFolderLen = 0;
                    for (num = 0; num < folderList.Count; num++)
                    {
                        folderName = folderList[num];
                        targetFolderListComboBox.Items.Add(folderName);
                        folderLen = folderName.Length;
                        // Contains is a plain substring test, so a root can match anywhere in the
                        // path, not only at its start. Only a strictly longer match replaces the
                        // current choice.
                        if (dir.Contains(folderName) && (folderLen> maxFolderLen)) 
                        {
                            targetFolderListComboBox.SelectedIndex = num;
                            maxFolderLen = folderLen;
                            longDir = dir;
                        }
                        else if (realFileDir.Contains(folderName) && (folderLen> maxFolderLen)) 
                        {
                            targetFolderListComboBox.SelectedIndex = num;
                            maxFolderLen = folderLen;
                            longDir = realFileDir;
                        }
                        else
                        {
                            // Item 0 is the default when it doesn't match; any later match
                            // overrides it.
                            if (num == 0)
                            {
                                targetFolderListComboBox.SelectedIndex = 0;
                            }
                        }
                    }
                    
                    // Suggests the last folder name of the matched directory, e.g. "Show". When
                    // nothing matched, longDir is still the scene folder.
                    targetFolderTextBox.Text = Path.GetFileName(longDir);
                }
                else
                {                 
                    // The scene folder becomes the only output root. The combo box is hidden, and
                    // the text box is widened to its width to show that path read-only.
                    targetFolderListComboBox.Items.Add(longDir);
                    targetFolderListComboBox.SelectedIndex = 0;

                    targetFolderTextBox.Text = "";
                    label2.Text = ResTools.GetTextResource("IDS_EDT_OUTPUT_FOLDER");

                    targetFolderListComboBox.Visible = false;
                    targetFolderTextBox.Size = new System.Drawing.Size(targetFolderListComboBox.Width, targetFolderTextBox.Height);
                    targetFolderTextBox.Text = longDir;
                    targetFolderTextBox.ReadOnly = true;
                    startButton.Focus();
                }
            }
        }
        #endregion 初期化

        #region Key操作
        /// <param name="ke"></param>
        protected override void OnKeyDown(KeyEventArgs ke)
        {
            // Every key press is marked handled at form level.
            ke.Handled = true;
        }

        /// <param name="ke"></param>
        protected override void OnKeyUp(KeyEventArgs ke)
        {
            ke.Handled = true;
        }

        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            // Frees the container first; the finally block makes sure the base form is disposed
            // even if that throws.
            if (disposing)
            {
                try
                {
                    DisposeComponents();
                }
                finally
                {
                    base.Dispose(disposing);
                }
            }
            else
            {
                base.Dispose(disposing);
            }
        }

        #endregion Key操作

        #endregion メソッド
        #endregion メソッド宣言

	}
}
