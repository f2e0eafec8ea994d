/*
 * Shows a file-open progress dialog that waits for a worker thread. The caller sets fileOpenThread
 * and keeps openFilePercentage updated from it. Once shown, the dialog polls both until the thread
 * ends and then closes itself. If no thread was given, it closes at once with endState -1.
 */
using System;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;

namespace Lorvolin.DORTALOR.DORVORO.CNG
{
    public class OpenFileProgressDlg : Form
    {
        /// <summary>
        /// Copied to the progress bar on every poll, so it must stay within the bar's Minimum and
        /// Maximum, which come from the resources.
        /// </summary>
        public int openFilePercentage;
        public int endState;
        public Thread fileOpenThread;

        private ProgressBar fileOpenProgressBar;
        private Label label1;
        private Label fileOpenProgressPercentageLabel;
        private TableLayoutPanel tableLayoutPanel1;
        private TableLayoutPanel tableLayoutPanel2;
        private System.ComponentModel.Container components = null;

        public OpenFileProgressDlg()
        {
            try
            {
                InitializeComponent();
                fileOpenThread = null;
                endState = -1;
            }
            catch
            {
                Dispose(true);
                throw;
            }
        }


        private void ReleaseComponents()
        {
            if (components != null)
            {
                components.Dispose();
            }
        }


        #region コンポーネント デザイナで生成されたコード
        /// <summary>
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(OpenFileProgressDlg));
            this.fileOpenProgressBar = new System.Windows.Forms.ProgressBar();
            this.label1 = new System.Windows.Forms.Label();
            this.fileOpenProgressPercentageLabel = new System.Windows.Forms.Label();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanel1.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // fileOpenProgressBar
            // 
            resources.ApplyResources(this.fileOpenProgressBar, "fileOpenProgressBar");
            this.fileOpenProgressBar.Name = "fileOpenProgressBar";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // fileOpenProgressPercentageLabel
            // 
            resources.ApplyResources(this.fileOpenProgressPercentageLabel, "fileOpenProgressPercentageLabel");
            this.fileOpenProgressPercentageLabel.Name = "fileOpenProgressPercentageLabel";
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.fileOpenProgressBar, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.tableLayoutPanel2, 0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // tableLayoutPanel2
            // 
            resources.ApplyResources(this.tableLayoutPanel2, "tableLayoutPanel2");
            this.tableLayoutPanel2.Controls.Add(this.fileOpenProgressPercentageLabel, 2, 0);
            this.tableLayoutPanel2.Controls.Add(this.label1, 0, 0);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            // 
            // OpenFileProgressDlg
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ControlBox = false;
            this.Controls.Add(this.tableLayoutPanel1);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "OpenFileProgressDlg";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.Load += new System.EventHandler(this.OpenFileProgressDlg_Load);
            this.Shown += new System.EventHandler(this.OpenFileProgressDlg_Shown);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel2.ResumeLayout(false);
            this.tableLayoutPanel2.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion


        #region リソース文字列を置き換え

        // Load()なので、言語設定ができた後で呼ばれる。
        private void OpenFileProgressDlg_Load(object sender, EventArgs e)
        {
            Text		   = ResTools.GetTextResource("IDS_EDT_FILE_OPEN");
            label1.Text = ResTools.GetTextResource("IDS_EDT_FILE_OPENING");
        }

        #endregion

        private void OpenFileProgressDlg_Shown(object sender, EventArgs e)
        {
            if (fileOpenThread == null)
            {
                endState = -1;
                Close();
            }
            else
            {
                // Runs on the UI thread inside the Shown handler, and DoEvents lets the dialog
                // repaint between updates. The loop ends only when the thread is no longer alive.
                while (fileOpenThread.IsAlive)
                {
                    System.Windows.Forms.Application.DoEvents();
                    fileOpenProgressBar.Value = openFilePercentage;
                    fileOpenProgressPercentageLabel.Text = string.Format("{0}%", openFilePercentage);
                }
                Close();
            }
        }


        /// <summary>
        /// Marks keys handled without calling the base method, so the form's KeyDown and KeyUp
        /// events are not raised.
        /// </summary>
        protected override void OnKeyDown(KeyEventArgs ke)
        {
            ke.Handled	= true;
        }

        protected override void OnKeyUp(KeyEventArgs ke)
        {
            ke.Handled	= true;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                try
                {
                    ReleaseComponents();
                }
                finally
                {
                    base.Dispose(true);
                }
            }
            else
            {
                base.Dispose(false);
            }
        }

    }


}
