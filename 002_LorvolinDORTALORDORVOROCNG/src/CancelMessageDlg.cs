/*
 * Builds a small fixed-size modal Yes/No dialog in code, titled with the application name, with
 * the resource word for cancel and a question mark as its text. Each button's DialogResult makes
 * ShowDialog close the form and return Yes or No.
 */
using System.Drawing;
using System.Windows.Forms;

namespace Lorvolin.DORTALOR.DORVORO.CNG
{
    /// <summary>
    /// キャンセル確認ダイアログ: Yes cancels the save, No keeps saving.
    /// </summary>
    public class CancelMessageDlg : Form
    {
        public CancelMessageDlg()
        {
            Label messageLabel = new Label();
            Button yesButton = new Button();
            Button noButton = new Button();

            messageLabel.AutoSize = true;
            messageLabel.Location = new Point(12, 16);
            messageLabel.Text = ResTools.GetTextResource("IDS_WORD_CANCEL") + "?";

            yesButton.Location = new Point(12, 48);
            yesButton.Text = "Yes";
            // A button with a DialogResult sets the form's result and closes a modal form when
            // clicked.
            yesButton.DialogResult = DialogResult.Yes;

            noButton.Location = new Point(96, 48);
            noButton.Text = "No";
            noButton.DialogResult = DialogResult.No;

            this.Text = ResTools.GetApplicationName();
            this.ClientSize = new Size(184, 84);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            // No title-bar close box, so the dialog ends only with Yes, No or Escape.
            this.ControlBox = false;
            this.ShowInTaskbar = false;
            // Escape answers No, which keeps saving.
            this.CancelButton = noButton;
            this.Controls.Add(messageLabel);
            this.Controls.Add(yesButton);
            this.Controls.Add(noButton);
        }
    }
}
