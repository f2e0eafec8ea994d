using System.ComponentModel;
using System.Windows.Forms;

namespace Lorvolin.DORTALOR.DORVORO.CNG
{
    /// <summary>
    /// A BackgroundWorker whose ProgressChanged and RunWorkerCompleted are raised on the thread of
    /// its owner form, wherever RunWorkerAsync was called.
    /// </summary>
    public class ExBackgroundWorker : BackgroundWorker
    {
        /// <summary>
        /// イベントを発生させるフォーム
        /// </summary>
        private Form owner;

        public ExBackgroundWorker(Form owner)
        {
            this.owner = owner;
        }

        protected override void OnProgressChanged(ProgressChangedEventArgs e)
        {
            if (owner.InvokeRequired)
            {
                owner.BeginInvoke((MethodInvoker)delegate { base.OnProgressChanged(e); });
            }
            else
            {
                base.OnProgressChanged(e);
            }
        }

        protected override void OnRunWorkerCompleted(RunWorkerCompletedEventArgs e)
        {
            if (owner.InvokeRequired)
            {
                owner.BeginInvoke((MethodInvoker)delegate { base.OnRunWorkerCompleted(e); });
            }
            else
            {
                base.OnRunWorkerCompleted(e);
            }
        }
    }
}
