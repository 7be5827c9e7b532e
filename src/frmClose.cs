/*
 * Asks what closing the main window should do and puts the answer into the user settings.
 * MinOnClose comes from the chosen radio button, and AskOnClose becomes the opposite of the Don't
 * ask box.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace EzRememberings
{
	public class frmClose : System.Windows.Forms.Form
	{

		public frmClose() {
			InitializeComponent();
			// The radio buttons start from the stored choice; with MinOnClose false, Exit is
			// preselected.
			rdoMinimize.Checked = Properties.Settings.Default.MinOnClose;
			rdoExit.Checked = !Properties.Settings.Default.MinOnClose;
		}

		private void InitializeComponent() {
			this.lblQuestion = new Label();
			this.rdoMinimize = new RadioButton();
			this.rdoExit = new RadioButton();
			this.chkDontAsk = new CheckBox();
			this.btnOK = new Button();
			this.SuspendLayout();
			// 
			// lblQuestion
			// 
			this.lblQuestion.Location = new Point(12, 12);
			this.lblQuestion.Size = new Size(260, 18);
			this.lblQuestion.Text = "When the window is closed:";
			// 
			// rdoMinimize
			// 
			this.rdoMinimize.Location = new Point(24, 35);
			this.rdoMinimize.Size = new Size(248, 20);
			this.rdoMinimize.TabIndex = 0;
			this.rdoMinimize.Text = "Minimize to the system tray";
			// 
			// rdoExit
			// 
			this.rdoExit.Location = new Point(24, 58);
			this.rdoExit.Size = new Size(248, 20);
			this.rdoExit.TabIndex = 1;
			this.rdoExit.Text = "Exit " + frmMain.progName;
			// 
			// chkDontAsk
			// 
			this.chkDontAsk.Location = new Point(12, 88);
			this.chkDontAsk.Size = new Size(260, 20);
			this.chkDontAsk.TabIndex = 2;
			this.chkDontAsk.Text = "Don't ask me again";
			// 
			// btnOK
			// 
			this.btnOK.Location = new Point(197, 118);
			this.btnOK.Size = new Size(75, 23);
			this.btnOK.TabIndex = 3;
			this.btnOK.Text = "OK";
			this.btnOK.Click += new EventHandler(this.btnOK_Click);
			// 
			// frmClose
			// 
			this.AcceptButton = this.btnOK;
			this.ClientSize = new Size(284, 153);
			this.Controls.Add(this.lblQuestion);
			this.Controls.Add(this.rdoMinimize);
			this.Controls.Add(this.rdoExit);
			this.Controls.Add(this.chkDontAsk);
			this.Controls.Add(this.btnOK);
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmClose";
			this.StartPosition = FormStartPosition.CenterParent;
			this.Text = frmMain.progName;
			this.ResumeLayout(false);
		}

		// instance variables
		private Label lblQuestion;
		private RadioButton rdoMinimize;
		private RadioButton rdoExit;
		private CheckBox chkDontAsk;
		private Button btnOK;

		// frmMain reads MinOnClose as soon as this form is closed.
		private void btnOK_Click(object sender, EventArgs e) {
			Properties.Settings.Default.MinOnClose = rdoMinimize.Checked;
			// Ticking Don't ask stores AskOnClose as false.
			Properties.Settings.Default.AskOnClose = !chkDontAsk.Checked;
			this.Close();
		}
	}
}
