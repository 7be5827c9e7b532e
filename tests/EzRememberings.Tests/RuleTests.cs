/*
 * Tests of the rules the jobs depend on: PriorityCompare's order, what Task.AddTask writes, the
 * defaults kept when tags are empty, and the two conditions a reminder waits for.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using Xunit;

namespace EzRememberings.Tests
{
	/// <summary>The rules that the jobs rest on.</summary>
	public class RuleTests : AppTest
	{
		[Fact]
		public void PriorityCompareTurnsWithSortbyAndScoresUnknownLabelsAsMed() {
			ListViewItem high = new ListViewItem(new[] { "", "", "High" });
			ListViewItem low = new ListViewItem(new[] { "", "", "Low" });
			// Column 2 holds the label; with sortby true, High sorts before Low, and false
			// reverses this.
			Assert.True(new PriorityCompare(2, true).Compare(high, low) < 0);
			Assert.True(new PriorityCompare(2, false).Compare(high, low) > 0);
			// Medium is not a known label, so it scores the same as Med.
			Assert.Equal(0, new PriorityCompare(2, true).Compare(new ListViewItem(new[] { "", "", "Medium" }), new ListViewItem(new[] { "", "", "Med" })));
		}

		[Fact]
		public void AddTaskEscapesTextFillsEmptyTitleAndNotesAndWritesUnpaddedDates() {
			Directory.SetCurrentDirectory(NewFolder());
			XmlDocument doc = new XmlDocument();
			doc.LoadXml("<todolist/>");
			EzRememberings.Task.AddTask(doc, "Fish & <chips>", "", 2, true, new DateTime(2026, 3, 7), false, new DateTime(2026, 3, 7, 9, 5, 0), false);
			EzRememberings.Task.AddTask(doc, "", "Salt", 2, true, new DateTime(2026, 3, 7), false, new DateTime(2026, 3, 7, 9, 5, 0), false);
			Assert.Equal(new[] { "Fish & <chips>", "No Title" }, Saved("title"));
			Assert.Equal(new[] { "No Notes", "Salt" }, Saved("notes"));
			// Month 3, day 7 and minute 5 are written without leading zeros: 2026-3-7 and 9:5:0.
			Assert.Equal("2026-3-7", Saved("duedate")[0]);
			Assert.Equal("9:5:0", Saved("remindtime")[0]);
		}

		[Fact]
		public void ReadDataKeepsTheDefaultsOfEmptyTags() {
			// Every tag except due and complete is empty, and due is written TRUE in capitals.
			Start("<task><title/><notes/><priority/><due>TRUE</due><duedate/><remind/><remindtime/><complete>False</complete></task>");
			Assert.Equal(new[] { "No Title" }, Rows());
			// The empty duedate keeps DateTime's default, and the empty priority keeps Med.
			Assert.Equal(new DateTime().ToShortDateString(), List.Items[0].SubItems[1].Text);
			Assert.Equal("Med", List.Items[0].SubItems[2].Text);
		}

		[Fact]
		public void ReminderWaitsForBothTheDueDateAndTheRemindTime() {
			// The first task's time has passed but it is not due until tomorrow; the second was
			// due yesterday, but its time is not reached until 23:59:59.
			Start(Task("Due tomorrow", 3, false, DateTime.Today.AddDays(1).ToString("yyyy-M-d"), true, "0:0:0"),
				Task("Remind at midnight", 3, false, DateTime.Today.AddDays(-1).ToString("yyyy-M-d"), true, "23:59:59"));
			Assert.Empty(Answer(() => Call("remindCheck_Tick")));
		}
	}
}
