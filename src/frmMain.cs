/*
 * Main window of a to-do list that stays in the system tray. It loads tasks from an XML file into
 * an ArrayList of Task objects and shows them as rows in a checkbox ListView, with a rich-text
 * notes panel for the selected task. Each row's Name holds its task's index in Tasks as text, so
 * handlers convert it back to reach the Task, while the row's position can differ once sorting
 * runs. Menu, toolbar, tray and context items route to a few shared handlers, and MarkItem keeps
 * each Task and its row's check mark, font and colour in step. A one-minute timer shows reminders,
 * and exitApplication writes the XML file and settings, guarded by the closing flag.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using System.Xml;
using System.Diagnostics;

namespace EzRememberings
{
	public class frmMain : System.Windows.Forms.Form
	{

		public const string progName = "EzRememberings";
		public const string progWebsite = "http://software.example";
		/// <summary>
		/// Relative path, so loading and saving both resolve it against the process's current
		/// directory.
		/// </summary>
		public const string xmlDataFile = "todolist.xml";
		public const bool playSound = true;

		public frmMain() {
			
			InitializeComponent();
			this.Text = progName; // Since I'm setting these within InitializeComponent(),
			sysTrayIcon.Text = progName; // they get reset every time.
			
			aboutToolStripMenuItem.Image = SystemIcons.Information.ToBitmap();

			// If loading or parsing fails, including a FormatException from a bad priority or date
			// in readData, the form shows an error and exits.
			try {
				// Load XML document
				xmlList.Load(xmlDataFile);

				// Read XML document and put tasks in the ArrayList
				readData();

				// The starting sort is by priority, with the same direction flag that the first
				// priority-column click will use.
				lstTasks.ListViewItemSorter = new PriorityCompare((int)Columns.priority, sortBy);

			} catch  {
				MessageBox.Show("Error loading XML data", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
				// Set before Application.Exit so that frmMain_FormClosing lets the close through
				// without prompting or minimizing.
				closing = true;
				Application.Exit();
			}
			// From here on, AddTask takes a new task's XmlID from the root's last child rather
			// than from ctr.
			startup = false;

			// Reload settings
			Properties.Settings.Default.Reload();

			easterEggToolStripMenuItem.Visible = false;


			// The reminder timer starts only after the tasks are loaded, since its tick walks
			// lstTasks and Tasks.
			remindCheck.Start();

		}

		protected override void Dispose(bool disposing) {
			if (disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent() {
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmMain));
			this.sysTrayIcon = new NotifyIcon(this.components);
			this.trayContextMenu = new ContextMenuStrip(this.components);
			this.addTaskToolStripMenuItem1 = new ToolStripMenuItem();
			this.toolStripMenuItem4 = new ToolStripSeparator();
			this.exitToolStripMenuItem1 = new ToolStripMenuItem();
			this.fileToolStripMenuItem = new ToolStripMenuItem();
			this.cleanListToolStripMenuItem = new ToolStripMenuItem();
			this.toolStripMenuItem1 = new ToolStripSeparator();
			this.exitToolStripMenuItem = new ToolStripMenuItem();
			this.viewToolStripMenuItem = new ToolStripMenuItem();
			this.toDoListPanelToolStripMenuItem = new ToolStripMenuItem();
			this.notesPanelToolStripMenuItem = new ToolStripMenuItem();
			this.toDoListToolStripMenuItem = new ToolStripMenuItem();
			this.addTaskToolStripMenuItem = new ToolStripMenuItem();
			this.editTaskToolStripMenuItem = new ToolStripMenuItem();
			this.removeTaskToolStripMenuItem = new ToolStripMenuItem();
			this.toolStripMenuItem2 = new ToolStripSeparator();
			this.markAsDoneToolStripMenuItem = new ToolStripMenuItem();
			this.markAsUndoneToolStripMenuItem = new ToolStripMenuItem();
			this.helpToolStripMenuItem = new ToolStripMenuItem();
			this.visitWebsiteToolStripMenuItem = new ToolStripMenuItem();
			this.toolStripMenuItem3 = new ToolStripSeparator();
			this.aboutToolStripMenuItem = new ToolStripMenuItem();
			this.easterEggToolStripMenuItem = new ToolStripMenuItem();
			this.mainMenuStrip = new MenuStrip();
			this.toolStrip = new ToolStrip();
			this.newItemButton = new ToolStripButton();
			this.editItemButton = new ToolStripButton();
			this.remItemButton = new ToolStripButton();
			this.toolStripSeparator1 = new ToolStripSeparator();
			this.completeItemButton = new ToolStripButton();
			this.lstTasks = new ListView();
			this.titleColumn = new ColumnHeader();
			this.dateColumn = new ColumnHeader();
			this.priorityColumn = new ColumnHeader();
			this.tasksContext = new ContextMenuStrip(this.components);
			this.toolStripMenuItem5 = new ToolStripMenuItem();
			this.toolStripSeparator2 = new ToolStripSeparator();
			this.toolStripMenuItem6 = new ToolStripMenuItem();
			this.toolStripMenuItem7 = new ToolStripMenuItem();
			this.toolStripMenuItem8 = new ToolStripMenuItem();
			this.rtbNotes = new RicherTextBox.RicherTextBox();
			this.remindCheck = new Timer(this.components);
			this.trayContextMenu.SuspendLayout();
			this.mainMenuStrip.SuspendLayout();
			this.toolStrip.SuspendLayout();
			this.tasksContext.SuspendLayout();
			this.SuspendLayout();
			// 
			// sysTrayIcon
			// 
			this.sysTrayIcon.ContextMenuStrip = this.trayContextMenu;
			this.sysTrayIcon.Icon = ((Icon)(resources.GetObject("sysTrayIcon.Icon")));
			this.sysTrayIcon.Text = progName;
			this.sysTrayIcon.Visible = true;
			this.sysTrayIcon.MouseDoubleClick += new MouseEventHandler(this.sysTrayIcon_MouseDoubleClick);
			// 
			// trayContextMenu
			// 
			this.trayContextMenu.Items.AddRange(new ToolStripItem[] {
				this.addTaskToolStripMenuItem1,
				this.toolStripMenuItem4,
				this.exitToolStripMenuItem1});
			this.trayContextMenu.Name = "trayContextMenu";
			this.trayContextMenu.Size = new Size(130, 54);
			// 
			// addTaskToolStripMenuItem1
			// 
			this.addTaskToolStripMenuItem1.Image = Properties.Resources.add_item;
			this.addTaskToolStripMenuItem1.Name = "addTaskToolStripMenuItem1";
			this.addTaskToolStripMenuItem1.Size = new Size(129, 22);
			this.addTaskToolStripMenuItem1.Text = "Add Task";
			this.addTaskToolStripMenuItem1.Click += new EventHandler(this.addTaskToolStripMenuItem1_Click);
			// 
			// toolStripMenuItem4
			// 
			this.toolStripMenuItem4.Name = "toolStripMenuItem4";
			this.toolStripMenuItem4.Size = new Size(126, 6);
			// 
			// exitToolStripMenuItem1
			// 
			this.exitToolStripMenuItem1.Name = "exitToolStripMenuItem1";
			this.exitToolStripMenuItem1.Size = new Size(129, 22);
			this.exitToolStripMenuItem1.Text = "Exit";
			this.exitToolStripMenuItem1.Click += new EventHandler(this.exitToolStripMenuItem1_Click);
			// 
			// fileToolStripMenuItem
			// 
			this.fileToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
				this.cleanListToolStripMenuItem,
				this.toolStripMenuItem1,
				this.exitToolStripMenuItem});
			this.fileToolStripMenuItem.Name = "fileToolStripMenuItem";
			this.fileToolStripMenuItem.Size = new Size(35, 20);
			this.fileToolStripMenuItem.Text = "&File";
			// 
			// cleanListToolStripMenuItem
			// 
			this.cleanListToolStripMenuItem.Name = "cleanListToolStripMenuItem";
			this.cleanListToolStripMenuItem.ShortcutKeys = Keys.Alt | Keys.C;
			this.cleanListToolStripMenuItem.Size = new Size(166, 22);
			this.cleanListToolStripMenuItem.Text = "&Clean List";
			this.cleanListToolStripMenuItem.Click += new EventHandler(this.cleanListToolStripMenuItem_Click);
			// 
			// toolStripMenuItem1
			// 
			this.toolStripMenuItem1.Name = "toolStripMenuItem1";
			this.toolStripMenuItem1.Size = new Size(163, 6);
			// 
			// exitToolStripMenuItem
			// 
			this.exitToolStripMenuItem.Name = "exitToolStripMenuItem";
			this.exitToolStripMenuItem.Size = new Size(166, 22);
			this.exitToolStripMenuItem.Text = "E&xit";
			this.exitToolStripMenuItem.Click += new EventHandler(this.exitToolStripMenuItem_Click);
			// 
			// viewToolStripMenuItem
			// 
			this.viewToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
				this.toDoListPanelToolStripMenuItem,
				this.notesPanelToolStripMenuItem});
			this.viewToolStripMenuItem.Name = "viewToolStripMenuItem";
			this.viewToolStripMenuItem.Size = new Size(41, 20);
			this.viewToolStripMenuItem.Text = "&View";
			// 
			// toDoListPanelToolStripMenuItem
			// 
			this.toDoListPanelToolStripMenuItem.Name = "toDoListPanelToolStripMenuItem";
			this.toDoListPanelToolStripMenuItem.Size = new Size(162, 22);
			this.toDoListPanelToolStripMenuItem.Text = "&To-Do List Panel";
			this.toDoListPanelToolStripMenuItem.Click += new EventHandler(this.toDoListPanelToolStripMenuItem_Click);
			// 
			// notesPanelToolStripMenuItem
			// 
			this.notesPanelToolStripMenuItem.Name = "notesPanelToolStripMenuItem";
			this.notesPanelToolStripMenuItem.Size = new Size(162, 22);
			this.notesPanelToolStripMenuItem.Text = "&Notes Panel";
			this.notesPanelToolStripMenuItem.Click += new EventHandler(this.notesPanelToolStripMenuItem_Click);
			// 
			// toDoListToolStripMenuItem
			// 
			this.toDoListToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
				this.addTaskToolStripMenuItem,
				this.editTaskToolStripMenuItem,
				this.removeTaskToolStripMenuItem,
				this.toolStripMenuItem2,
				this.markAsDoneToolStripMenuItem,
				this.markAsUndoneToolStripMenuItem});
			this.toDoListToolStripMenuItem.Name = "toDoListToolStripMenuItem";
			this.toDoListToolStripMenuItem.Size = new Size(67, 20);
			this.toDoListToolStripMenuItem.Text = "To-Do &List";
			// 
			// addTaskToolStripMenuItem
			// 
			this.addTaskToolStripMenuItem.Name = "addTaskToolStripMenuItem";
			this.addTaskToolStripMenuItem.ShortcutKeys = Keys.Control | Keys.N;
			this.addTaskToolStripMenuItem.Size = new Size(201, 22);
			this.addTaskToolStripMenuItem.Text = "&Add Task";
			this.addTaskToolStripMenuItem.Click += new EventHandler(this.addTaskToolStripMenuItem_Click);
			// 
			// editTaskToolStripMenuItem
			// 
			this.editTaskToolStripMenuItem.Enabled = false;
			this.editTaskToolStripMenuItem.Name = "editTaskToolStripMenuItem";
			this.editTaskToolStripMenuItem.ShortcutKeys = Keys.Control | Keys.E;
			this.editTaskToolStripMenuItem.Size = new Size(201, 22);
			this.editTaskToolStripMenuItem.Text = "&Edit Task";
			this.editTaskToolStripMenuItem.Click += new EventHandler(this.editTaskToolStripMenuItem_Click);
			// 
			// removeTaskToolStripMenuItem
			// 
			this.removeTaskToolStripMenuItem.Enabled = false;
			this.removeTaskToolStripMenuItem.Name = "removeTaskToolStripMenuItem";
			this.removeTaskToolStripMenuItem.ShortcutKeys = Keys.Delete;
			this.removeTaskToolStripMenuItem.Size = new Size(201, 22);
			this.removeTaskToolStripMenuItem.Text = "&Remove Task";
			this.removeTaskToolStripMenuItem.Click += new EventHandler(this.removeTaskToolStripMenuItem_Click);
			// 
			// toolStripMenuItem2
			// 
			this.toolStripMenuItem2.Name = "toolStripMenuItem2";
			this.toolStripMenuItem2.Size = new Size(198, 6);
			// 
			// markAsDoneToolStripMenuItem
			// 
			this.markAsDoneToolStripMenuItem.Enabled = false;
			this.markAsDoneToolStripMenuItem.Name = "markAsDoneToolStripMenuItem";
			this.markAsDoneToolStripMenuItem.ShortcutKeys = Keys.Control | Keys.D;
			this.markAsDoneToolStripMenuItem.Size = new Size(201, 22);
			this.markAsDoneToolStripMenuItem.Text = "Mark as &Done";
			this.markAsDoneToolStripMenuItem.Click += new EventHandler(this.markAsDoneToolStripMenuItem_Click);
			// 
			// markAsUndoneToolStripMenuItem
			// 
			this.markAsUndoneToolStripMenuItem.Enabled = false;
			this.markAsUndoneToolStripMenuItem.Name = "markAsUndoneToolStripMenuItem";
			this.markAsUndoneToolStripMenuItem.ShortcutKeys = Keys.Control | Keys.U;
			this.markAsUndoneToolStripMenuItem.Size = new Size(201, 22);
			this.markAsUndoneToolStripMenuItem.Text = "Mark as &Undone";
			this.markAsUndoneToolStripMenuItem.Click += new EventHandler(this.markAsUndoneToolStripMenuItem_Click);
			// 
			// helpToolStripMenuItem
			// 
			this.helpToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
				this.visitWebsiteToolStripMenuItem,
				this.toolStripMenuItem3,
				this.aboutToolStripMenuItem,
				this.easterEggToolStripMenuItem});
			this.helpToolStripMenuItem.Name = "helpToolStripMenuItem";
			this.helpToolStripMenuItem.Size = new Size(40, 20);
			this.helpToolStripMenuItem.Text = "&Help";
			// 
			// visitWebsiteToolStripMenuItem
			// 
			this.visitWebsiteToolStripMenuItem.Name = "visitWebsiteToolStripMenuItem";
			this.visitWebsiteToolStripMenuItem.Size = new Size(196, 22);
			this.visitWebsiteToolStripMenuItem.Text = "Visit &Website";
			this.visitWebsiteToolStripMenuItem.Click += new EventHandler(this.visitWebsiteToolStripMenuItem_Clicked);
			// 
			// toolStripMenuItem3
			// 
			this.toolStripMenuItem3.Name = "toolStripMenuItem3";
			this.toolStripMenuItem3.Size = new Size(193, 6);
			// 
			// aboutToolStripMenuItem
			// 
			this.aboutToolStripMenuItem.Name = "aboutToolStripMenuItem";
			this.aboutToolStripMenuItem.Size = new Size(196, 22);
			this.aboutToolStripMenuItem.Text = "&About";
			this.aboutToolStripMenuItem.Click += new EventHandler(this.aboutToolStripMenuItem_Clicked);
			// 
			// easterEggToolStripMenuItem
			// 
			this.easterEggToolStripMenuItem.DisplayStyle = ToolStripItemDisplayStyle.None;
			this.easterEggToolStripMenuItem.Name = "easterEggToolStripMenuItem";
			this.easterEggToolStripMenuItem.ShortcutKeys = Keys.Control | Keys.Alt | Keys.D4;
			this.easterEggToolStripMenuItem.Size = new Size(196, 22);
			this.easterEggToolStripMenuItem.Text = "Easter Egg";
			this.easterEggToolStripMenuItem.Click += new EventHandler(this.easterEggToolStripMenuItem_Click);
			// 
			// mainMenuStrip
			// 
			this.mainMenuStrip.Items.AddRange(new ToolStripItem[] {
				this.fileToolStripMenuItem,
				this.viewToolStripMenuItem,
				this.toDoListToolStripMenuItem,
				this.helpToolStripMenuItem});
			this.mainMenuStrip.Location = new Point(0, 0);
			this.mainMenuStrip.Name = "mainMenuStrip";
			this.mainMenuStrip.Size = new Size(342, 24);
			this.mainMenuStrip.TabIndex = 0;
			this.mainMenuStrip.Text = "menuStrip1";
			// 
			// toolStrip
			// 
			this.toolStrip.GripStyle = ToolStripGripStyle.Hidden;
			this.toolStrip.ImageScalingSize = new Size(32, 32);
			this.toolStrip.Items.AddRange(new ToolStripItem[] {
				this.newItemButton,
				this.editItemButton,
				this.remItemButton,
				this.toolStripSeparator1,
				this.completeItemButton});
			this.toolStrip.Location = new Point(0, 24);
			this.toolStrip.Name = "toolStrip";
			this.toolStrip.Size = new Size(342, 39);
			this.toolStrip.TabIndex = 1;
			this.toolStrip.ItemClicked += new ToolStripItemClickedEventHandler(this.toolStrip_ItemClicked);
			// 
			// newItemButton
			// 
			this.newItemButton.DisplayStyle = ToolStripItemDisplayStyle.Image;
			this.newItemButton.Image = Properties.Resources.add_item;
			this.newItemButton.ImageTransparentColor = Color.Magenta;
			this.newItemButton.Name = "newItemButton";
			this.newItemButton.Size = new Size(36, 36);
			this.newItemButton.Text = "toolStripButton1";
			this.newItemButton.ToolTipText = "Add Task";
			this.newItemButton.Click += new EventHandler(this.newItemButton_Click);
			// 
			// editItemButton
			// 
			this.editItemButton.DisplayStyle = ToolStripItemDisplayStyle.Image;
			this.editItemButton.Enabled = false;
			this.editItemButton.Image = Properties.Resources.edit_item;
			this.editItemButton.ImageTransparentColor = Color.Magenta;
			this.editItemButton.Name = "editItemButton";
			this.editItemButton.Size = new Size(36, 36);
			this.editItemButton.Text = "toolStripButton1";
			this.editItemButton.ToolTipText = "Edit Task";
			this.editItemButton.Click += new EventHandler(this.editItemButton_Click);
			// 
			// remItemButton
			// 
			this.remItemButton.DisplayStyle = ToolStripItemDisplayStyle.Image;
			this.remItemButton.Enabled = false;
			this.remItemButton.Image = Properties.Resources.del_item;
			this.remItemButton.ImageTransparentColor = Color.Magenta;
			this.remItemButton.Name = "remItemButton";
			this.remItemButton.Size = new Size(36, 36);
			this.remItemButton.Text = "toolStripButton1";
			this.remItemButton.ToolTipText = "Remove Task";
			this.remItemButton.Click += new EventHandler(this.remItemButton_Click);
			// 
			// toolStripSeparator1
			// 
			this.toolStripSeparator1.Name = "toolStripSeparator1";
			this.toolStripSeparator1.Size = new Size(6, 39);
			// 
			// completeItemButton
			// 
			this.completeItemButton.DisplayStyle = ToolStripItemDisplayStyle.Image;
			this.completeItemButton.Enabled = false;
			this.completeItemButton.Image = Properties.Resources.chk_item;
			this.completeItemButton.ImageTransparentColor = Color.Magenta;
			this.completeItemButton.Name = "completeItemButton";
			this.completeItemButton.Size = new Size(36, 36);
			this.completeItemButton.Text = "Mark as Done";
			this.completeItemButton.ToolTipText = "Mark as Done";
			this.completeItemButton.Click += new EventHandler(this.completeItemButton_Click);
			// 
			// lstTasks
			// 
			this.lstTasks.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			this.lstTasks.CheckBoxes = true;
			this.lstTasks.Columns.AddRange(new ColumnHeader[] {
				this.titleColumn,
				this.dateColumn,
				this.priorityColumn});
			this.lstTasks.ContextMenuStrip = this.tasksContext;
			this.lstTasks.FullRowSelect = true;
			this.lstTasks.GridLines = true;
			this.lstTasks.HideSelection = false;
			this.lstTasks.Location = new Point(0, 66);
			this.lstTasks.MultiSelect = false;
			this.lstTasks.Name = "lstTasks";
			this.lstTasks.Size = new Size(342, 191);
			this.lstTasks.TabIndex = 2;
			this.lstTasks.UseCompatibleStateImageBehavior = false;
			this.lstTasks.View = View.Details;
			this.lstTasks.ItemChecked += new ItemCheckedEventHandler(this.lstTasks_ItemChecked);
			this.lstTasks.ColumnClick += new ColumnClickEventHandler(this.lstTasks_ColumnClick);
			this.lstTasks.ItemSelectionChanged += new ListViewItemSelectionChangedEventHandler(this.lstTasks_ItemSelectionChanged);
			// 
			// titleColumn
			// 
			this.titleColumn.Text = "Task";
			this.titleColumn.Width = 204;
			// 
			// dateColumn
			// 
			this.dateColumn.Text = "Due Date";
			this.dateColumn.Width = 88;
			// 
			// priorityColumn
			// 
			this.priorityColumn.Text = "Priority";
			this.priorityColumn.Width = 46;
			// 
			// tasksContext
			// 
			this.tasksContext.Items.AddRange(new ToolStripItem[] {
				this.toolStripMenuItem5,
				this.toolStripSeparator2,
				this.toolStripMenuItem6,
				this.toolStripMenuItem7,
				this.toolStripMenuItem8});
			this.tasksContext.Name = "tasksContext";
			this.tasksContext.Size = new Size(150, 98);
			// 
			// toolStripMenuItem5
			// 
			this.toolStripMenuItem5.Image = Properties.Resources.add_item;
			this.toolStripMenuItem5.Name = "toolStripMenuItem5";
			this.toolStripMenuItem5.Size = new Size(149, 22);
			this.toolStripMenuItem5.Text = "Add Task";
			this.toolStripMenuItem5.Click += new EventHandler(this.toolStripMenuItem5_Click);
			// 
			// toolStripSeparator2
			// 
			this.toolStripSeparator2.Name = "toolStripSeparator2";
			this.toolStripSeparator2.Size = new Size(146, 6);
			// 
			// toolStripMenuItem6
			// 
			this.toolStripMenuItem6.Enabled = false;
			this.toolStripMenuItem6.Image = Properties.Resources.edit_item;
			this.toolStripMenuItem6.Name = "toolStripMenuItem6";
			this.toolStripMenuItem6.Size = new Size(149, 22);
			this.toolStripMenuItem6.Text = "Edit Task";
			this.toolStripMenuItem6.Click += new EventHandler(this.toolStripMenuItem6_Click);
			// 
			// toolStripMenuItem7
			// 
			this.toolStripMenuItem7.Enabled = false;
			this.toolStripMenuItem7.Image = Properties.Resources.del_item;
			this.toolStripMenuItem7.Name = "toolStripMenuItem7";
			this.toolStripMenuItem7.Size = new Size(149, 22);
			this.toolStripMenuItem7.Text = "Remove Task";
			this.toolStripMenuItem7.Click += new EventHandler(this.toolStripMenuItem7_Click);
			// 
			// toolStripMenuItem8
			// 
			this.toolStripMenuItem8.Enabled = false;
			this.toolStripMenuItem8.Image = Properties.Resources.chk_item;
			this.toolStripMenuItem8.Name = "toolStripMenuItem8";
			this.toolStripMenuItem8.Size = new Size(149, 22);
			this.toolStripMenuItem8.Text = "Mark Done";
			this.toolStripMenuItem8.Click += new EventHandler(this.toolStripMenuItem8_Click);
			// 
			// rtbNotes
			// 
			this.rtbNotes.AcceptsTab = false;
			this.rtbNotes.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			this.rtbNotes.AutoWordSelection = false;
			this.rtbNotes.BulletIndent = 0;
			this.rtbNotes.DefaultFontName = "Arial";
			this.rtbNotes.DefaultFontSize = 12F;
			this.rtbNotes.DetectUrls = true;
			this.rtbNotes.Enabled = false;
			this.rtbNotes.HideSelection = true;
			this.rtbNotes.Lines = new string[0];
			this.rtbNotes.Location = new Point(0, 263);
			this.rtbNotes.Name = "rtbNotes";
			this.rtbNotes.ReadOnly = false;
			this.rtbNotes.RichText = "{\\rtf1\\ansi\\ansicpg1252\\deff0\\deflang1033{\\fonttbl{\\f0\\fnil\\fcharset0 Microsoft Sans Serif;}}\r\n\\viewkind4\\uc1\\pard\\f0\\fs17\\par\r\n}\r\n";
			this.rtbNotes.ScrollBars = RichTextBoxScrollBars.Both;
			this.rtbNotes.ShortcutsEnabled = true;
			this.rtbNotes.ShowFormattingToolbar = true;
			this.rtbNotes.Size = new Size(342, 157);
			this.rtbNotes.TabIndex = 3;
			this.rtbNotes.WordWrap = true;
			this.rtbNotes.Leave += new EventHandler(this.rtbNotes_Leave);
			// 
			// remindCheck
			// 
			this.remindCheck.Interval = 60000;
			this.remindCheck.Tick += new EventHandler(this.remindCheck_Tick);
			// 
			// frmMain
			// 
			this.AutoScaleDimensions = new SizeF(6F, 13F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.ClientSize = new Size(342, 421);
			this.Controls.Add(this.rtbNotes);
			this.Controls.Add(this.lstTasks);
			this.Controls.Add(this.toolStrip);
			this.Controls.Add(this.mainMenuStrip);
			this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
			this.MainMenuStrip = this.mainMenuStrip;
			this.MaximizeBox = false;
			this.MinimumSize = new Size(300, 300);
			this.Name = "frmMain";
			this.Text = progName;
			this.SizeChanged += new EventHandler(this.frmMain_SizeChanged);
			this.Resize += new EventHandler(this.frmMain_Resize);
			this.FormClosing += new FormClosingEventHandler(this.frmMain_FormClosing);
			this.trayContextMenu.ResumeLayout(false);
			this.mainMenuStrip.ResumeLayout(false);
			this.mainMenuStrip.PerformLayout();
			this.toolStrip.ResumeLayout(false);
			this.toolStrip.PerformLayout();
			this.tasksContext.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		// instance variables
		private System.ComponentModel.IContainer components = null;
		public string progPath = Application.StartupPath;
		private NotifyIcon sysTrayIcon;
		private ToolStripMenuItem fileToolStripMenuItem;
		private ToolStripMenuItem cleanListToolStripMenuItem;
		private ToolStripSeparator toolStripMenuItem1;
		private ToolStripMenuItem exitToolStripMenuItem;
		private ToolStripMenuItem viewToolStripMenuItem;
		private ToolStripMenuItem toDoListPanelToolStripMenuItem;
		private ToolStripMenuItem notesPanelToolStripMenuItem;
		private ToolStripMenuItem toDoListToolStripMenuItem;
		private ToolStripMenuItem addTaskToolStripMenuItem;
		private ToolStripMenuItem editTaskToolStripMenuItem;
		private ToolStripMenuItem removeTaskToolStripMenuItem;
		private ToolStripSeparator toolStripMenuItem2;
		private ToolStripMenuItem markAsDoneToolStripMenuItem;
		private ToolStripMenuItem markAsUndoneToolStripMenuItem;
		private ToolStripMenuItem helpToolStripMenuItem;
		private ToolStripMenuItem visitWebsiteToolStripMenuItem;
		private ToolStripSeparator toolStripMenuItem3;
		private ToolStripMenuItem aboutToolStripMenuItem;
		private MenuStrip mainMenuStrip;
		private ToolStrip toolStrip;
		private ToolStripButton newItemButton;
		private ToolStripButton editItemButton;
		private ToolStripButton remItemButton;
		private ToolStripSeparator toolStripSeparator1;
		private ToolStripButton completeItemButton;
		/// <summary>
		/// Holds every Task loaded or added in this session; a row's Name is an index into this
		/// list.
		/// </summary>
		private ArrayList Tasks = new ArrayList();
		/// <summary>
		/// True only while the constructor loads the file; AddTask uses it to choose where XmlID
		/// comes from.
		/// </summary>
		private bool startup = true;
		/// <summary>
		/// Sort direction for the next column click; it flips after each click.
		/// </summary>
		private bool sortBy = true;
		/// <summary>
		/// Once true, frmMain_FormClosing lets the form close instead of prompting or minimizing.
		/// </summary>
		private bool closing;
		private ListView lstTasks;
		private ColumnHeader titleColumn;
		private ColumnHeader dateColumn;
		private ColumnHeader priorityColumn;
		private ContextMenuStrip trayContextMenu;
		private ToolStripMenuItem addTaskToolStripMenuItem1;
		private ToolStripSeparator toolStripMenuItem4;
		private ToolStripMenuItem exitToolStripMenuItem1;
		private RicherTextBox.RicherTextBox rtbNotes;
		private Timer remindCheck;
		private ToolStripMenuItem easterEggToolStripMenuItem;
		private ContextMenuStrip tasksContext;
		private ToolStripMenuItem toolStripMenuItem5;
		private ToolStripSeparator toolStripSeparator2;
		private ToolStripMenuItem toolStripMenuItem6;
		private ToolStripMenuItem toolStripMenuItem7;
		private ToolStripMenuItem toolStripMenuItem8;
		private bool truelove = true;
		/// <summary>
		/// Values match the ListView column order, so each casts directly to a SubItems index:
		/// title 0, date 1, priority 2.
		/// </summary>
		private enum Columns { title, date, priority };
		public XmlDocument xmlList = new XmlDocument();

		/// <summary>
		/// Position of the XML child being read; it is a field because AddTask reads it during
		/// startup to set XmlID.
		/// </summary>
		private int ctr = 0;

		private void frmMain_SizeChanged(object sender, EventArgs e) {

			// A minimized window drops its taskbar button, leaving the tray icon as the way back.
			if (this.WindowState == FormWindowState.Minimized) {
				this.ShowInTaskbar = false;
			} else {
				this.ShowInTaskbar = true;
			}

		}

		public void exitApplication() {

			// Save XML document & settings
			remindCheck.Stop();
			// The XML document is written here, together with the settings.
			xmlList.Save(xmlDataFile);
			Properties.Settings.Default.Save();

			// Set before Application.Exit, which raises FormClosing again; the flag makes that
			// handler return at once.
			closing = true;
			// Mono crashes at exit when the tray icon is still shown, so it is hidden first.
			sysTrayIcon.Visible = false;
			Application.Exit();

		}

		private void sysTrayIcon_MouseDoubleClick(object sender, MouseEventArgs e) {
			this.WindowState = FormWindowState.Normal;
			this.BringToFront();
			this.Focus();
		}

		private void toolStrip_ItemClicked(object sender, ToolStripItemClickedEventArgs e) {

		}

		// Open "About" form
		private void aboutToolStripMenuItem_Clicked(object sender, EventArgs e) {
			aboutForm af = new aboutForm();
			af.ShowDialog();
		}

		// Visit website
		private void visitWebsiteToolStripMenuItem_Clicked(object sender, EventArgs e) {
			Process.Start(frmMain.progWebsite);
		}

		private void lstTasks_ItemChecked(object sender, ItemCheckedEventArgs e) {

			// This is the row's position in the ListView, which MarkItem maps to a Tasks index
			// through the row's Name.
			int id = e.Item.Index;

			if ( e.Item.Checked ) {
				MarkItem(id, true);
			} else {
				MarkItem(id, false);
			}

		}

		private void newItemButton_Click(object sender, EventArgs e) {

			TaskForm tf = new TaskForm();
			tf.Text = "Add Task";

			// Show new task form
			tf.ShowDialog();

			// completed is read from the dialog after ShowDialog returns; a cancelled dialog adds
			// nothing.
			if (tf.completed) {
				try {
					// Retrieve data
					string title = tf.txtTask.Text;

					int priority = tf.trkPriority.Value;

					bool remind  = tf.chkRemindMe.Checked;
					DateTime remindTime = tf.dtpRemindTime.Value;

					bool due = tf.chkDue.Checked;
					DateTime duedate = tf.dtpDueDate.Value;

					// New tasks always start incomplete and with empty notes.
					bool complete = false;

					// Add task to the XML file
					Task.AddTask(xmlList, title, "", priority, due, duedate, remind, remindTime, complete);

					// Runs after Task.AddTask because AddTask, now that startup is false, takes
					// XmlID as the index of the root's last child.
					AddTask(title, "", priority, due, duedate, remind, remindTime, complete);
				} catch ( Exception ) {
					MessageBox.Show("Unable to add task.", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
				}
			}

		}

		private void editItemButton_Click(object sender, EventArgs e) {

			TaskForm tf = new TaskForm();
			tf.Text = "Edit Task";

			// id is the row's position, used to refresh the row; arrayid comes from the row's Name
			// and locates the Task.
			int id = lstTasks.SelectedIndices[0];
			int arrayid = Convert.ToInt32(lstTasks.SelectedItems[0].Name);
			Task myTask = (Task)Tasks[arrayid];

			tf.txtTask.Text = myTask.Title;
			tf.trkPriority.Value = myTask.Priority;

			tf.chkDue.Checked = myTask.Due;
			tf.dtpDueDate.Value = myTask.DueDate;

			tf.chkRemindMe.Checked = myTask.Reminder;
			tf.dtpRemindTime.Value = myTask.RemindTime;

			// Show task form
			tf.ShowDialog();

			if (tf.completed) {
				try {
					// Retrieve data
					string title = tf.txtTask.Text;

					int priority = tf.trkPriority.Value;

					bool remind  = tf.chkRemindMe.Checked;
					DateTime remindTime = tf.dtpRemindTime.Value;

					bool due = tf.chkDue.Checked;
					DateTime duedate = tf.dtpDueDate.Value;

					// Completion and notes are kept from the existing task, since the dialog edits
					// neither.
					bool complete = myTask.Complete;

					// Update task
					myTask.Update(title, myTask.Notes, priority, due, duedate, remind, remindTime, complete);

					// Refreshes the row's text and columns and reapplies the done or not-done
					// styling.
					UpdateTask(id, myTask);
					
				} catch ( Exception ) {
					MessageBox.Show("Unable to update task.", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
				}
			}

		}

		private void UpdateNotes(int id) {

			// id is a row position; the row's Name gives the Tasks index.
			int anum = Convert.ToInt32(lstTasks.Items[id].Name);
			Task aTask = (Task)Tasks[anum];
			// Notes that the RichText setter rejects, for example plain text that is not RTF, are
			// shown as plain text instead.
			try {
				rtbNotes.RichText = aTask.Notes;
			} catch {
				rtbNotes.Text = aTask.Notes;
			}
			aTask = null;
		}

		private void lstTasks_ItemSelectionChanged(object sender, ListViewItemSelectionChangedEventArgs e) {
			// Edit, remove and mark actions in the toolbar, main menu and context menu are enabled
			// only while a row is selected, and the notes panel shows that row's notes.
			if (e.IsSelected) {
				this.editItemButton.Enabled = true;
				this.remItemButton.Enabled = true;
				this.completeItemButton.Enabled = true;
				this.editTaskToolStripMenuItem.Enabled = true;
				this.removeTaskToolStripMenuItem.Enabled = true;
				this.markAsDoneToolStripMenuItem.Enabled = true;
				this.markAsUndoneToolStripMenuItem.Enabled = true;
				this.toolStripMenuItem6.Enabled = true;
				this.toolStripMenuItem7.Enabled = true;
				this.toolStripMenuItem8.Enabled = true;

				this.UpdateNotes(e.Item.Index);
				rtbNotes.Enabled = true;
			} else {
				this.editItemButton.Enabled = false;
				this.remItemButton.Enabled = false;
				this.completeItemButton.Enabled = false;
				this.editTaskToolStripMenuItem.Enabled = false;
				this.removeTaskToolStripMenuItem.Enabled = false;
				this.markAsDoneToolStripMenuItem.Enabled = false;
				this.markAsUndoneToolStripMenuItem.Enabled = false;
				this.toolStripMenuItem6.Enabled = false;
				this.toolStripMenuItem7.Enabled = false;
				this.toolStripMenuItem8.Enabled = false;
				this.rtbNotes.Enabled = false;
				// The notes panel is cleared and disabled when nothing is selected.
				this.rtbNotes.Text = "";
			}

		}


		private void readData() {

			// Retrieve Root node
			XmlNode listXL = xmlList.DocumentElement;

			// An empty root returns early because the do-while below would otherwise read child 0
			// before testing the count.
			if (listXL.ChildNodes.Count == 0) return;

			do {

				XmlNode task = listXL.ChildNodes[ctr];

				string title = "";
				string notes = "";
				// Defaults used when a tag is absent or empty: priority 3, not due, no reminder,
				// incomplete, and dates at the DateTime minimum.
				int priority = 3;
				bool due = false;
				DateTime duedate = new DateTime();
				bool remind = false;
				DateTime remindtime = new DateTime();
				bool complete = false;
				string tagname, tagvalue;

				foreach (XmlNode child in task.ChildNodes) {

				    tagname = "";

				    try {
						tagname = child.Name;
						// An element with no child node gives null here, so reading Value throws
						// NullReferenceException; the catch skips that tag and keeps its default.
						tagvalue = child.ChildNodes[0].Value;

				        switch (tagname) {
				            case "title":
				                title = tagvalue.ToString();
				                break;
				            case "notes":
				                notes = tagvalue.ToString();
				                break;
				            case "priority":
				                priority = Convert.ToInt32(tagvalue);
				                break;
				            case "due":
				                // Boolean tags compare without regard to case; any text other than
				                // true counts as false.
				                if (tagvalue.ToLower() == "true") {
				                    due = true;
				                } else {
				                    due = false;
				                }
				                break;
				            case "duedate":
				                // A value that will not convert throws a FormatException, which is
				                // not caught here and reaches the constructor's catch.
				                duedate = Convert.ToDateTime(tagvalue);
				                break;
				            case "remind":
				                if (tagvalue.ToLower() == "true") {
				                    remind = true;
				                } else {
				                    remind = false;
				                }
				                break;
				            case "remindtime":
				                remindtime = Convert.ToDateTime(tagvalue);
				                break;
				            case "complete":
				                if (tagvalue.ToLower() == "true") {
				                    complete = true;
				                } else {
				                    complete = false;
				                }
				                break;
				            }
				    }
				    catch (NullReferenceException) {continue;}
				}

				// Tags not matched by the switch are ignored.
				AddTask(title, notes, priority, due, duedate, remind, remindtime, complete);

				ctr++;
			} while (ctr < listXL.ChildNodes.Count);

		}

		private void AddTask(string title, string notes, int priority, bool due,
		    		DateTime duedate, bool remind, DateTime remindtime, bool complete) {

			Task aTask = new Task(xmlList, title, notes, priority, due, duedate,
			     	remind, remindtime, complete);

			if (startup) {
				// During startup ctr is the index of the child being read, so the task's XmlID is
				// its position under the root.
				aTask.XmlID = ctr;
			} else {
				aTask.XmlID = xmlList.DocumentElement.ChildNodes.Count - 1;
			}

			Tasks.Add(aTask);

			// The new row's Name is the task's index in Tasks, which is always the last slot at
			// this point.
			ListTask(Tasks.Count - 1, aTask);

		}

		private void UpdateTask(int id, Task theTask) {
			ListViewItem aTask = lstTasks.Items[id];
			aTask.Text = theTask.Title;
			if (theTask.Due) {
				aTask.SubItems[(int)Columns.date].Text = theTask.DueDate.ToShortDateString();
			} else {
				aTask.SubItems[(int)Columns.date].Text = "";
			}
			aTask.SubItems[(int)Columns.priority].Text = theTask.PriorityString();
			if (theTask.Complete) {
				MarkItem(id, true);
			} else {
				MarkItem(id, false);
			}
		}

		private void ListTask(int id, Task theTask) {

			ListViewItem aTask = new ListViewItem();
			// The Name stores the Tasks index so that later handlers can find the Task after
			// sorting moves the row.
			aTask.Name = id.ToString();
			aTask.Text = theTask.Title;
			if (theTask.Due) {
				aTask.SubItems.Add(theTask.DueDate.ToShortDateString());
			} else {
				aTask.SubItems.Add("");
			}
			aTask.SubItems.Add(theTask.PriorityString());

			// After Add, aTask.Index is the row's current position, which MarkItem needs for
			// styling.
			lstTasks.Items.Add(aTask);

			if (theTask.Complete) {
				MarkItem(aTask.Index, true);
			} else {
				MarkItem(aTask.Index, false);
			}

		}


		private void frmMain_FormClosing(object sender, FormClosingEventArgs e) {

			// Once the program is exiting, Application.Exit raises FormClosing again: let it through.
			if (closing) {
				e.Cancel = false;
				return;
			}

			// A Windows shutdown neither asks nor goes to the tray: it saves and exits.
			if (e.CloseReason == CloseReason.WindowsShutDown) {
				this.exitApplication();
				return;
			}

			bool promptOnClose = Properties.Settings.Default.AskOnClose;
			// MinOnClose is read only after this dialog closes, so a value it stores there applies
			// to this same close.
			if (promptOnClose && !closing) {
				frmClose fc = new frmClose();
				fc.ShowDialog();
			}

			// check to see if program should hide when closing
			bool toTray = Properties.Settings.Default.MinOnClose;
			if ( toTray ) { 

				this.WindowState = FormWindowState.Minimized;
				closing = false;
				// Cancelling the close keeps the form alive, minimized, and frmMain_SizeChanged
				// hides its taskbar button.
				e.Cancel = true;

			} else {

				closing = true;
				this.exitApplication();

			}

		}

		private void remItemButton_Click(object sender, EventArgs e) {

			int id = lstTasks.SelectedIndices[0];
			int arrayid = Convert.ToInt32(lstTasks.SelectedItems[0].Name);
			Task aTask = (Task)Tasks[arrayid];
			// Deletes the Task and then calls offsetID on each Task from this index to the end of
			// Tasks.
			aTask.Delete();
			offsetTasks(arrayid);

			// Only the row is removed; Tasks keeps the same length, so every other row's Name
			// still points at its own slot.
			lstTasks.Items[id].Remove();
			
		}

		private void completeItemButton_Click(object sender, EventArgs e) {

			int id = Convert.ToInt32(lstTasks.SelectedItems[0].Name);
			int idx = lstTasks.SelectedIndices[0];
			Task aTask = (Task)Tasks[id];
			// Toggles completion: a done task is marked undone, and an undone task is marked done.
			if (aTask.Complete) {
				MarkItem(idx, false);
			} else {
				MarkItem(idx, true);
			}

		}

		private void exitToolStripMenuItem_Click(object sender, EventArgs e) {
			this.exitApplication();
		}

		private void addTaskToolStripMenuItem_Click(object sender, EventArgs e) {
			this.newItemButton_Click(sender, e);
		}

		private void removeTaskToolStripMenuItem_Click(object sender, EventArgs e) {
			this.remItemButton_Click(sender, e);
		}

		private void editTaskToolStripMenuItem_Click(object sender, EventArgs e) {
			this.editItemButton_Click(sender, e);
		}

		private void markAsDoneToolStripMenuItem_Click(object sender, EventArgs e) {
			// Needs a selected row; the menu item is enabled only while one is selected.
			int idx = lstTasks.SelectedIndices[0];
			MarkItem(idx, true);
		}

		private void markAsUndoneToolStripMenuItem_Click(object sender, EventArgs e) {
			int idx = lstTasks.SelectedIndices[0];
			MarkItem(idx, false);
		}

		private void toDoListPanelToolStripMenuItem_Click(object sender, EventArgs e) {
			lstTasks.Visible = !lstTasks.Visible;
		}

		private void notesPanelToolStripMenuItem_Click(object sender, EventArgs e) {
			rtbNotes.Visible = !rtbNotes.Visible;
		}

		private void cleanListToolStripMenuItem_Click(object sender, EventArgs e) {

			bool confirm = MessageBox.Show("Are you sure you want to remove all complete tasks?", this.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes;

			if ( confirm ) {

				try {
					int icount = lstTasks.Items.Count;
					ArrayList removed = new ArrayList();

					// Rows are only recorded here, not removed, so that index i keeps matching
					// each row during the loop.
					for (int i=0; i<icount; i++){
						string id = lstTasks.Items[i].Name;
						int arrayid = Convert.ToInt32(id);
						
						Task myTask = (Task)Tasks[arrayid];
	
						if ( myTask.Complete ) {
							myTask.Delete();
							offsetTasks(arrayid);
							removed.Add(i);
						}
					}
					if (removed.Count > 0) {
						// Removing from the highest position down keeps each remaining recorded
						// position valid; removing row 2 before row 5 would shift row 5 to 4.
						removed.Reverse();
						foreach (int idx in removed) {
							lstTasks.Items[idx].Remove();
						}
					}
					MessageBox.Show("The list is now squeeky clean.", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
				} catch (ArgumentOutOfRangeException aoore) {
					MessageBox.Show("Out of Range in Clear List\n\n" + aoore);
				} catch {
					MessageBox.Show("Failed to clean list.", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
				}

			}
		}

		/// <summary>
		/// id is a row position. The Task's completion state and the row's check mark, font and
		/// colour are updated together.
		/// </summary>
		private void MarkItem(int id, bool complete) {

			int arrayid = Convert.ToInt32(lstTasks.Items[id].Name);
			Task aTask = (Task)Tasks[arrayid];
			ListViewItem aLTask = lstTasks.Items[id];

			if (complete) {
				aTask.MarkComplete();
				aLTask.Checked = true;
				// Done rows are struck out and greyed.
				aLTask.Font = new Font(lstTasks.Items[id].Font, FontStyle.Strikeout);
				aLTask.ForeColor = Color.Gray;
			} else {
				aTask.MarkIncomplete();
				aLTask.Checked = false;
				aLTask.Font = new Font(lstTasks.Items[id].Font, FontStyle.Regular);
				// Undone rows above priority 3 are red; for example, priority 4 is red and
				// priority 3 is black.
				if ( aTask.Priority > 3 ) {
					aLTask.ForeColor = Color.Red;
				} else {
					aLTask.ForeColor = Color.Black;
				}
			}

			// Writes the same Task reference back into its slot.
			Tasks[arrayid] = aTask;

		}

		private void frmMain_Resize(object sender, EventArgs e) {
			
			// The title column takes whatever width the other two leave: at the starting list
			// width of 342, 342 − 46 − 88 − 4 = 204, the title column's starting width.
			int tw = lstTasks.Width;
			tw -= priorityColumn.Width;
			tw -= dateColumn.Width;
			tw -= 4; // magic number
			titleColumn.Width = tw;

		}

		private void lstTasks_ColumnClick(object sender, ColumnClickEventArgs e) {

			// Only the priority column uses PriorityCompare; the task and due date columns use
			// ListViewItemComparer.
			if (e.Column == (int)Columns.priority) { // if priority column
				lstTasks.ListViewItemSorter = new PriorityCompare(e.Column, sortBy);
			} else {
				lstTasks.ListViewItemSorter = new ListViewItemComparer(e.Column, sortBy);
			}

			// Flipped after each click, so clicking any column next sorts in the opposite
			// direction.
			sortBy = !sortBy;

		}

		private void offsetTasks(int start) {
			// j is fixed at the last index before the loop, so each Task from start through the
			// end of Tasks is visited once.
			for (int i=start, j=Tasks.Count - 1 ; i <= j ; i++) {
				((Task)Tasks[i]).offsetID();
			}
		}

		private void exitToolStripMenuItem1_Click(object sender, EventArgs e) {
			this.exitApplication();
		}

		private void addTaskToolStripMenuItem1_Click(object sender, EventArgs e) {
			this.addTaskToolStripMenuItem_Click(sender, e);
		}

		private void rtbNotes_Leave(object sender, EventArgs e) {

			// Check to see if a Task is selected
			if (lstTasks.SelectedIndices.Count < 1) return;

			// Find selected Task
			int idx = lstTasks.SelectedItems[0].Index;
			int id = Convert.ToInt32(lstTasks.Items[idx].Name);
			Task currentTask = (Task)Tasks[id];

			// Update notes
			currentTask.UpdateNote(rtbNotes.RichText);
		}

		private void remindCheck_Tick(object sender, EventArgs e) {
			// The timer stops while reminders are shown as modal dialogs, so a slow reply does not
			// stack up further ticks; it restarts at the end.
			remindCheck.Stop();
			foreach (ListViewItem lvi in lstTasks.Items) {
				int arrayid = Convert.ToInt32(lvi.Name);
				int idx = lvi.Index;
				Task myTask = (Task)Tasks[arrayid];
				if (!myTask.Complete) {
					if (myTask.Reminder == true) {
						// DueDate is compared even when the task has no due date; a task read
						// without a duedate keeps the DateTime minimum, so this test passes.
						if (DateTime.Now >= myTask.DueDate) {
							// A reminder shows only when both the due date and the remind time
							// have passed, and it shows again on each tick until the task is
							// marked done.
							if (DateTime.Now >= myTask.RemindTime) {

								Reminder fReminder = new Reminder();
								fReminder.lblTask.Text = myTask.Title;
								fReminder.lblDueDate.Text = myTask.DueDate.ToShortDateString();
								try {
									// Notes that are not valid RTF fall back to plain text, the
									// same way UpdateNotes handles them.
									fReminder.richTextBox1.Rtf = myTask.Notes;
								} catch {
									fReminder.richTextBox1.Text = myTask.Notes;
								}
								fReminder.ShowDialog();

								if (fReminder.markDone) {
									// idx is the row position saved before the dialog opened.
									MarkItem(idx, true);
								}
								fReminder.Dispose();

							}
						}
					}
				}
			}
			remindCheck.Start();
		}


		private void easterEggToolStripMenuItem_Click(object sender, EventArgs e) {
			// Chooses which of two fixed messages is shown.
			if (truelove) {
				MessageBox.Show("Oh where oh where did my Clara go\nOff to think about our troubles and woe.\n\nTogether forever I hope we do spend\nFor apon her love I do depend.", "<3");
			} else {
				MessageBox.Show("Bah.", ">3");
			}
		}

		private void toolStripMenuItem5_Click(object sender, EventArgs e) {
			this.addTaskToolStripMenuItem_Click(sender, e);
		}

		private void toolStripMenuItem6_Click(object sender, EventArgs e) {
			this.editItemButton_Click(sender, e);
		}

		private void toolStripMenuItem7_Click(object sender, EventArgs e) {
			this.remItemButton_Click(sender, e);
		}

		private void toolStripMenuItem8_Click(object sender, EventArgs e) {
			this.markAsDoneToolStripMenuItem_Click(sender, e);
		}
	}
}
