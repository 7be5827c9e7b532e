/*
 * A fixed dialog that shows one task's title, due date and notes through its public controls.
 * After it closes, the opener reads markDone to tell Mark as Done from Close or Escape.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace EzRememberings
{
	public class Reminder : System.Windows.Forms.Form
	{

		// Set by "Mark as Done" only; "Close" leaves it false.
		public bool markDone = false;

		public Reminder() {
			InitializeComponent();
		}

		private void InitializeComponent() {
			this.lblTask = new Label();
			this.lblDueDate = new Label();
			this.richTextBox1 = new RichTextBox();
			this.btnMarkDone = new Button();
			this.btnClose = new Button();
			this.SuspendLayout();
			// 
			// lblTask
			// 
			this.lblTask.Font = new Font(this.Font, FontStyle.Bold);
			this.lblTask.Location = new Point(12, 12);
			this.lblTask.Size = new Size(273, 18);
			// 
			// lblDueDate
			// 
			this.lblDueDate.Location = new Point(12, 33);
			this.lblDueDate.Size = new Size(273, 18);
			// 
			// richTextBox1
			// 
			this.richTextBox1.Location = new Point(12, 56);
			this.richTextBox1.ReadOnly = true;
			this.richTextBox1.Size = new Size(273, 100);
			this.richTextBox1.TabIndex = 2;
			// 
			// btnMarkDone
			// 
			this.btnMarkDone.Location = new Point(104, 164);
			this.btnMarkDone.Size = new Size(100, 23);
			this.btnMarkDone.TabIndex = 0;
			this.btnMarkDone.Text = "Mark as Done";
			this.btnMarkDone.Click += new EventHandler(this.btnMarkDone_Click);
			// 
			// btnClose
			// 
			this.btnClose.DialogResult = DialogResult.Cancel;
			this.btnClose.Location = new Point(210, 164);
			this.btnClose.Size = new Size(75, 23);
			this.btnClose.TabIndex = 1;
			this.btnClose.Text = "Close";
			// 
			// Reminder
			// 
			this.CancelButton = this.btnClose;
			this.ClientSize = new Size(297, 199);
			this.Controls.Add(this.lblTask);
			this.Controls.Add(this.lblDueDate);
			this.Controls.Add(this.richTextBox1);
			this.Controls.Add(this.btnMarkDone);
			this.Controls.Add(this.btnClose);
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "Reminder";
			this.StartPosition = FormStartPosition.CenterScreen;
			this.Text = "Reminder";
			this.ResumeLayout(false);
		}

		// instance variables
		public Label lblTask;
		public Label lblDueDate;
		public RichTextBox richTextBox1;
		private Button btnMarkDone;
		private Button btnClose;

		private void btnMarkDone_Click(object sender, EventArgs e) {
			markDone = true;
			this.Close();
		}
	}
}
