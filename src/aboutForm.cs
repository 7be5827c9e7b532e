/*
 * A fixed About dialog showing frmMain's program name and website; OK closes it with
 * DialogResult.OK.
 */
using System.Drawing;
using System.Windows.Forms;

namespace EzRememberings
{
	public class aboutForm : System.Windows.Forms.Form
	{

		public aboutForm() {
			InitializeComponent();
		}

		private void InitializeComponent() {
			this.lblName = new Label();
			this.lblWebsite = new Label();
			this.btnOK = new Button();
			this.SuspendLayout();
			// 
			// lblName
			// 
			this.lblName.Font = new Font(this.Font, FontStyle.Bold);
			this.lblName.Location = new Point(12, 12);
			this.lblName.Size = new Size(220, 18);
			this.lblName.Text = frmMain.progName;
			// 
			// lblWebsite
			// 
			this.lblWebsite.Location = new Point(12, 35);
			this.lblWebsite.Size = new Size(220, 18);
			this.lblWebsite.Text = frmMain.progWebsite;
			// 
			// btnOK
			// 
			this.btnOK.DialogResult = DialogResult.OK;
			this.btnOK.Location = new Point(157, 62);
			this.btnOK.Size = new Size(75, 23);
			this.btnOK.TabIndex = 0;
			this.btnOK.Text = "OK";
			// 
			// aboutForm
			// 
			this.AcceptButton = this.btnOK;
			this.ClientSize = new Size(244, 97);
			this.Controls.Add(this.lblName);
			this.Controls.Add(this.lblWebsite);
			this.Controls.Add(this.btnOK);
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "aboutForm";
			this.StartPosition = FormStartPosition.CenterParent;
			this.Text = "About " + frmMain.progName;
			this.ResumeLayout(false);
		}

		// instance variables
		private Label lblName;
		private Label lblWebsite;
		private Button btnOK;
	}
}
