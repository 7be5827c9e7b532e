/*
 * A fixed dialog for one task: a title, a priority from 1 to 5 that starts at 3, and optional due
 * date and reminder time. Its input controls are public, so the opener reads them after the dialog
 * closes.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace EzRememberings
{
	public class TaskForm : System.Windows.Forms.Form
	{

		// Set by OK only; Cancel and the close box leave it false.
		public bool completed = false;

		public TaskForm() {
			InitializeComponent();
		}

		private void InitializeComponent() {
			this.lblTask = new Label();
			this.txtTask = new TextBox();
			this.lblPriority = new Label();
			this.trkPriority = new TrackBar();
			this.chkDue = new CheckBox();
			this.dtpDueDate = new DateTimePicker();
			this.chkRemindMe = new CheckBox();
			this.dtpRemindTime = new DateTimePicker();
			this.btnOK = new Button();
			this.btnCancel = new Button();
			((System.ComponentModel.ISupportInitialize)(this.trkPriority)).BeginInit();
			this.SuspendLayout();
			// 
			// lblTask
			// 
			this.lblTask.Location = new Point(12, 14);
			this.lblTask.Size = new Size(95, 20);
			this.lblTask.Text = "Task:";
			// 
			// txtTask
			// 
			this.txtTask.Location = new Point(110, 12);
			this.txtTask.Size = new Size(175, 20);
			this.txtTask.TabIndex = 0;
			// 
			// lblPriority
			// 
			this.lblPriority.Location = new Point(12, 47);
			this.lblPriority.Size = new Size(95, 20);
			this.lblPriority.Text = "Priority:";
			// 
			// trkPriority
			// 
			this.trkPriority.Location = new Point(110, 40);
			this.trkPriority.Maximum = 5;
			this.trkPriority.Minimum = 1;
			this.trkPriority.Size = new Size(175, 45);
			this.trkPriority.TabIndex = 1;
			this.trkPriority.Value = 3;
			// 
			// chkDue
			// 
			this.chkDue.Location = new Point(12, 93);
			this.chkDue.Size = new Size(95, 20);
			this.chkDue.TabIndex = 2;
			this.chkDue.Text = "Due:";
			// 
			// dtpDueDate
			// 
			this.dtpDueDate.Format = DateTimePickerFormat.Short;
			this.dtpDueDate.Location = new Point(110, 93);
			this.dtpDueDate.Size = new Size(175, 20);
			this.dtpDueDate.TabIndex = 3;
			// 
			// chkRemindMe
			// 
			this.chkRemindMe.Location = new Point(12, 123);
			this.chkRemindMe.Size = new Size(95, 20);
			this.chkRemindMe.TabIndex = 4;
			this.chkRemindMe.Text = "Remind me:";
			// 
			// dtpRemindTime
			// 
			this.dtpRemindTime.Format = DateTimePickerFormat.Time;
			this.dtpRemindTime.Location = new Point(110, 123);
			this.dtpRemindTime.ShowUpDown = true;
			this.dtpRemindTime.Size = new Size(175, 20);
			this.dtpRemindTime.TabIndex = 5;
			// 
			// btnOK
			// 
			this.btnOK.Location = new Point(129, 158);
			this.btnOK.Size = new Size(75, 23);
			this.btnOK.TabIndex = 6;
			this.btnOK.Text = "OK";
			this.btnOK.Click += new EventHandler(this.btnOK_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = DialogResult.Cancel;
			this.btnCancel.Location = new Point(210, 158);
			this.btnCancel.Size = new Size(75, 23);
			this.btnCancel.TabIndex = 7;
			this.btnCancel.Text = "Cancel";
			// 
			// TaskForm
			// 
			this.AcceptButton = this.btnOK;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new Size(297, 193);
			this.Controls.Add(this.lblTask);
			this.Controls.Add(this.txtTask);
			this.Controls.Add(this.lblPriority);
			this.Controls.Add(this.trkPriority);
			this.Controls.Add(this.chkDue);
			this.Controls.Add(this.dtpDueDate);
			this.Controls.Add(this.chkRemindMe);
			this.Controls.Add(this.dtpRemindTime);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.btnCancel);
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "TaskForm";
			this.StartPosition = FormStartPosition.CenterParent;
			((System.ComponentModel.ISupportInitialize)(this.trkPriority)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		// instance variables
		private Label lblTask;
		public TextBox txtTask;
		private Label lblPriority;
		public TrackBar trkPriority;
		public CheckBox chkDue;
		public DateTimePicker dtpDueDate;
		public CheckBox chkRemindMe;
		public DateTimePicker dtpRemindTime;
		private Button btnOK;
		private Button btnCancel;

		/// <summary>
		/// OK sets no DialogResult, so a closed modal form reports Cancel here too; only completed
		/// tells OK apart.
		/// </summary>
		private void btnOK_Click(object sender, EventArgs e) {
			completed = true;
			this.Close();
		}
	}
}
