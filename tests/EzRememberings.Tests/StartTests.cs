using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace EzRememberings.Tests
{
	public class StartTests
	{
		[Fact]
		public void ListsTasksByPriorityHighestFirst() {
			Directory.SetCurrentDirectory(Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Path.GetRandomFileName())).FullName);
			File.WriteAllText("todolist.xml", "<todolist>" +
				"<task><title>Low one</title><priority>1</priority><complete>False</complete></task>" +
				"<task><title>High one</title><priority>5</priority><complete>False</complete></task>" +
				"<task><title>Med one</title><priority>3</priority><complete>True</complete></task></todolist>");
			frmMain form = new frmMain();
			form.Show();
			ListView list = (ListView)typeof(frmMain).GetField("lstTasks", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
			Assert.Equal(new[] { "High one", "Med one", "Low one" }, new[] { list.Items[0].Text, list.Items[1].Text, list.Items[2].Text });
			Assert.Equal("High", list.Items[0].SubItems[2].Text);
			Assert.True(list.Items[1].Checked);
		}
	}
}
