using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace EzRememberings.Tests
{
	/// <summary>One test for each job of JOBS.md, in its order.</summary>
	public class JobTests : AppTest
	{
		[Fact]
		public void StartListsTasksByPriorityHighestFirst() {
			Start(Task("Low one", 1, false), Task("High one", 5, false), Task("Done one", 3, true));
			// Priorities 1, 5 and 3 come out as 5, 3, 1; the complete task is sorted by its
			// priority like any other.
			Assert.Equal(new[] { "High one", "Done one", "Low one" }, Rows());
			Assert.Equal("High", List.Items[0].SubItems[2].Text);
			Assert.Equal(Color.Red, List.Items[0].ForeColor);
			// A complete task shows checked and struck through.
			Assert.True(List.Items[1].Checked);
			Assert.True(List.Items[1].Font.Strikeout);
		}

		[Fact]
		public void StartOnUnreadableListShowsErrorAndLeavesTheFile() {
			Directory.SetCurrentDirectory(NewFolder());
			File.WriteAllText("todolist.xml", "not xml");
			// No answers are given, so Answer closes the error box itself; the file is left as
			// written.
			Assert.Equal(new[] { "Error loading XML data" }, Answer(() => form = new frmMain()));
			Assert.Equal("not xml", File.ReadAllText("todolist.xml"));
		}

		[Fact]
		public void AddStoresTheTaskAtOnceAndCancelAddsNothing() {
			Start(Task("Done low", 1, true));
			Answer(() => Call("newItemButton_Click"), f => Click(f, "btnCancel"));
			// The title is left empty, so the new task is stored as No Title.
			Answer(() => Call("newItemButton_Click"), f => { ((TaskForm)f).trkPriority.Value = 5; Click(f, "btnOK"); });
			Assert.Equal(new[] { "No Title", "Done low" }, Rows());
			Assert.Equal(Color.Red, List.Items[0].ForeColor);
			Assert.True(List.Items[1].Checked);
			// The file keeps insertion order, so the new task is saved after the old one, while
			// the rows are sorted by priority.
			Assert.Equal(new[] { "Done low", "No Title" }, Saved("title"));
		}

		[Fact]
		public void EditChangesTheRowAndItsNode() {
			Start(Task("First", 5, false), Task("Second", 1, false));
			Select("Second");
			Assert.Equal(new[] { "Edit Task" }, Answer(() => Call("editItemButton_Click"), f => {
				// The dialog opens filled with the selected task.
				Assert.Equal("Second", ((TaskForm)f).txtTask.Text);
				((TaskForm)f).txtTask.Text = "Renamed";
				((TaskForm)f).trkPriority.Value = 4;
				Click(f, "btnOK");
			}));
			Assert.Equal(new[] { "First", "Renamed" }, Rows());
			// Priority 4 shows as MH.
			Assert.Equal("MH", List.Items[1].SubItems[2].Text);
			// This reads xmlList, the document in memory, not the file.
			Assert.Equal(new[] { "First", "Renamed" }, Texts(form.xmlList, "title"));
		}

		[Fact]
		public void RemoveDeletesTheNodeAndLeavesLaterTasksOnTheirOwn() {
			Start(Task("A", 5, false), Task("B", 4, false), Task("C", 3, false));
			Select("B");
			Call("remItemButton_Click");
			Assert.Equal(new[] { "A", "C" }, Rows());
			Assert.Equal(new[] { "A", "C" }, Saved("title"));
			// After a removal, row C must still point at its own node: marking it changes the
			// second complete tag and leaves A's alone.
			Select("C");
			Call("completeItemButton_Click");
			Assert.Equal(new[] { "False", "True" }, Texts(form.xmlList, "complete"));
			Call("remItemButton_Click");
			Assert.Equal(new[] { "A" }, Saved("title"));
		}

		[Fact]
		public void MarkTogglesTheRowAndComplete() {
			Start(Task("A", 4, false));
			Select("A");
			Call("completeItemButton_Click");
			Assert.True(List.Items[0].Checked);
			// Complete rows turn gray; unmarking brings back the priority colour, red for 4.
			Assert.Equal(Color.Gray, List.Items[0].ForeColor);
			Assert.Equal(new[] { "True" }, Texts(form.xmlList, "complete"));
			Call("completeItemButton_Click");
			Assert.False(List.Items[0].Checked);
			Assert.Equal(Color.Red, List.Items[0].ForeColor);
			Assert.Equal(new[] { "False" }, Texts(form.xmlList, "complete"));
		}

		[Fact]
		public void NotesShowOnSelectionAndAreStoredOnLeave() {
			Start(Task("A", 5, false), Task("B", 1, false));
			RicherTextBox.RicherTextBox notes = Get<RicherTextBox.RicherTextBox>(form, "rtbNotes");
			Select("B");
			Assert.Equal("No Notes", notes.Text.Trim());
			notes.Text = "Call back";
			// Leave writes the notes as RTF into the selected task's node and the file; A's plain
			// notes are not touched.
			Call("rtbNotes_Leave");
			Assert.StartsWith("{\\rtf", Saved("notes")[1]);
			Assert.Contains("Call back", Saved("notes")[1]);
			Assert.Equal("No Notes", Saved("notes")[0]);
		}

		[Fact]
		public void CleanListRemovesCompleteTasksAndLeavesTheOthersOnTheirOwnNodes() {
			Start(Task("X", 1, true), Task("Y", 5, false), Task("Z", 3, true), Task("W", 4, false));
			Assert.Equal(new[] { "Are you sure you want to remove all complete tasks?", "The list is now squeeky clean." },
				Answer(() => Call("cleanListToolStripMenuItem_Click"), f => f.DialogResult = DialogResult.Yes, f => f.DialogResult = DialogResult.OK));
			Assert.Equal(new[] { "Y", "W" }, Rows());
			Assert.Equal(new[] { "Y", "W" }, Saved("title"));
			// Y is the first remaining node, so marking it must change the first complete tag, not
			// a stale one.
			Select("Y");
			Call("completeItemButton_Click");
			Assert.Equal(new[] { "True", "False" }, Texts(form.xmlList, "complete"));
		}

		[Fact]
		public void ColumnClicksSortAndTurnTheDirection() {
			Start(Task("b", 1, false), Task("a", 5, false), Task("c", 3, false));
			Call("lstTasks_ColumnClick", new ColumnClickEventArgs(0));
			// The first click on a column sorts A to Z, and a second click on it turns the order.
			Assert.Equal(new[] { "a", "b", "c" }, Rows());
			Call("lstTasks_ColumnClick", new ColumnClickEventArgs(0));
			Assert.Equal(new[] { "c", "b", "a" }, Rows());
			Call("lstTasks_ColumnClick", new ColumnClickEventArgs(2));
			// Column 2 holds the priority label, so the order is a (5), c (3), b (1).
			Assert.Equal(new[] { "a", "c", "b" }, Rows());
		}

		[Fact]
		public void ViewMenuHidesAndShowsThePanels() {
			Start();
			Control notes = Get<Control>(form, "rtbNotes");
			Call("toDoListPanelToolStripMenuItem_Click");
			Call("notesPanelToolStripMenuItem_Click");
			// Each menu item turns its panel's visibility over, so two rounds of clicks restore
			// both.
			Assert.False(List.Visible || notes.Visible);
			Call("toDoListPanelToolStripMenuItem_Click");
			Call("notesPanelToolStripMenuItem_Click");
			Assert.True(List.Visible && notes.Visible);
		}

		[Fact]
		public void ReminderShowsAndMarksTheTaskDone() {
			// Due yesterday with a remind time of midnight, so both conditions have passed when
			// the timer ticks.
			Start(Task("Dentist", 3, false, DateTime.Today.AddDays(-1).ToString("yyyy-M-d"), true, "0:0:0"));
			Answer(() => Call("remindCheck_Tick"), f => {
				Reminder reminder = (Reminder)f;
				Assert.Equal("Dentist", reminder.lblTask.Text);
				Assert.Equal(DateTime.Today.AddDays(-1).ToShortDateString(), reminder.lblDueDate.Text);
				Assert.Equal("No Notes", reminder.richTextBox1.Text.Trim());
				// Mark as Done sets markDone, which must check the row and set complete in memory.
				Click(f, "btnMarkDone");
			});
			Assert.True(List.Items[0].Checked);
			Assert.Equal(new[] { "True" }, Texts(form.xmlList, "complete"));
		}

		[Fact]
		public void CloseBoxMinimisesToTrayAndExitSavesAndEnds() {
			Start(Task("A", 3, false));
			// AskOnClose starts as True, so the close box opens frmClose, whose title is the
			// program name.
			Assert.Equal(new[] { frmMain.progName }, Answer(() => form.Close(), f => { Get<RadioButton>(f, "rdoMinimize").Checked = true; Click(f, "btnOK"); }));
			// Minimised, not closed: the program goes on (under Xvfb no window manager shows it minimised).
			Assert.False(form.IsDisposed);
			Assert.True(Properties.Settings.Default.MinOnClose);

			Select("A");
			Call("completeItemButton_Click");
			// MinOnClose is now set and the exit item asks nothing.
			Assert.Empty(Answer(() => Call("exitToolStripMenuItem_Click")));
			// The form is disposed only once the queued messages have been processed.
			Application.DoEvents();
			Assert.True(form.IsDisposed);
			Assert.Equal(new[] { "True" }, Saved("complete"));
			// AppTest points XDG_DATA_HOME at a temporary folder; Single also requires exactly one
			// user.config to have been written there.
			string settings = Directory.GetFiles(Environment.GetEnvironmentVariable("XDG_DATA_HOME"), "user.config", SearchOption.AllDirectories).Single();
			Assert.Contains("<value>True</value>", File.ReadAllText(settings));

			// A Windows shutdown neither asks nor minimises: it saves and ends.
			Start(Task("B", 3, false));
			Select("B");
			Call("completeItemButton_Click");
			FormClosingEventArgs shutdown = new FormClosingEventArgs(CloseReason.WindowsShutDown, false);
			Assert.Empty(Answer(() => Call("frmMain_FormClosing", shutdown)));
			Assert.False(shutdown.Cancel);
			Assert.Equal(new[] { "True" }, Saved("complete"));
		}

		[Fact]
		public void VisitWebsiteHandsTheAddressToProcessStart() {
			Start();
			// Mono's Process.Start runs a file of that name in the current folder before it looks for
			// a browser, so this one stands in for the browser and leaves a mark.
			Directory.CreateDirectory("http:");
			// The script writes the path it was run as, $0, into the file opened.
			File.WriteAllText("http:/software.example", "#!/bin/sh\necho \"$0\" > opened\n");
			Process.Start("chmod", "+x http:/software.example").WaitForExit();
			Call("visitWebsiteToolStripMenuItem_Clicked");
			// Polls for up to 50 times 100 ms, five seconds in all, because Process.Start returns
			// without waiting for the script.
			for (int i = 0; i < 50 && !File.Exists("opened"); i++) Thread.Sleep(100);
			Assert.EndsWith(frmMain.progWebsite, File.ReadAllText("opened").Trim());
		}

		[Fact]
		public void AboutShowsTheAboutDialog() {
			Start();
			Assert.Equal(new[] { "About " + frmMain.progName }, Answer(() => Call("aboutToolStripMenuItem_Clicked"), f => Click(f, "btnOK")));
		}

		[Fact]
		public void CtrlAlt4ShowsTheEasterEgg() {
			Start();
			// Where Mono's message loop hands a pressed shortcut to the tool strips.
			MethodInfo processCmdKey = typeof(ToolStripManager).GetMethod("ProcessCmdKey", BindingFlags.NonPublic | BindingFlags.Static);
			// 0x100 is WM_KEYDOWN; the call must open exactly one message box.
			string[] seen = Answer(() => processCmdKey.Invoke(null, new object[] { Message.Create(form.Handle, 0x100, IntPtr.Zero, IntPtr.Zero), Keys.Control | Keys.Alt | Keys.D4 })).ToArray();
			Assert.Single(seen);
			// Only the start of the message is checked.
			Assert.StartsWith("Oh where", seen[0]);
		}
	}
}
