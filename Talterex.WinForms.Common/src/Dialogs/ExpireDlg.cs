/*
 * Shows a fixed-size window, centred on the screen, with one message label and an OK button; the
 * caller passes the message through SetText before showing it.
 */
using System.Drawing;
using System.Windows.Forms;

namespace Talterex.WinForms.Common.Dialogs
{
	/// <summary>
	/// Tells the user that the evaluation period of a Talterex library has ended.
	/// </summary>
	public class ExpireDlg : Form
	{
		private Label labelText;
		private Button buttonOK;

		public ExpireDlg()
		{
			labelText = new Label();
			labelText.Location = new Point(12, 12);
			labelText.Size = new Size(400, 100);
			buttonOK = new Button();
			buttonOK.Text = "OK";
			buttonOK.DialogResult = DialogResult.OK;
			// With the default 75 px width, the button's right edge is at 412, in line with the
			// label's right edge (12 + 400).
			buttonOK.Location = new Point(337, 120);
			Controls.AddRange(new Control[] { labelText, buttonOK });
			AcceptButton = buttonOK;
			ClientSize = new Size(424, 155);
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MaximizeBox = false;
			MinimizeBox = false;
			ShowInTaskbar = false;
			StartPosition = FormStartPosition.CenterScreen;
			Text = "Evaluation Period Expired";
		}

		public void SetText(string text)
		{
			labelText.Text = text;
		}
	}
}
