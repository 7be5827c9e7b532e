using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace EzRememberings.Tests
{
	/// <summary>
	/// Starts frmMain over a todolist.xml that the test writes in a new current folder, reaches its
	/// private handlers where a user would click, and answers the dialogs they open.
	/// </summary>
	public class AppTest : IDisposable
	{
		protected frmMain form;

		static AppTest() {
			// The settings are saved here instead of in the user's folder.
			Environment.SetEnvironmentVariable("XDG_DATA_HOME", NewFolder());
		}

		protected static string NewFolder() {
			return Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Path.GetRandomFileName())).FullName;
		}

		protected static string Task(string title, int priority, bool complete, string duedate = "2026-1-1", bool remind = false, string remindtime = "9:0:0") {
			return "<task><title>" + title + "</title><notes>No Notes</notes><priority>" + priority + "</priority><due>True</due><duedate>" +
				duedate + "</duedate><remind>" + remind + "</remind><remindtime>" + remindtime + "</remindtime><complete>" + complete + "</complete></task>";
		}

		protected void Start(params string[] tasks) {
			Directory.SetCurrentDirectory(NewFolder());
			File.WriteAllText("todolist.xml", "<?xml version=\"1.0\" encoding=\"utf-8\"?>\n<todolist>" + string.Join("", tasks) + "</todolist>");
			Assert.Empty(Answer(() => form = new frmMain()));
			form.Show();
		}

		protected static T Get<T>(object o, string field) {
			return (T)o.GetType().GetField(field, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(o);
		}

		protected static void Click(Form dialog, string button) {
			Get<Button>(dialog, button).PerformClick();
		}

		protected void Call(string handler, EventArgs e = null) {
			typeof(frmMain).GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, new object[] { null, e ?? EventArgs.Empty });
		}

		protected ListView List { get { return Get<ListView>(form, "lstTasks"); } }

		protected string[] Rows() {
			return List.Items.Cast<ListViewItem>().Select(item => item.Text).ToArray();
		}

		protected void Select(string title) {
			List.Items.Cast<ListViewItem>().First(item => item.Text == title).Selected = true;
		}

		/// <summary>The text of each tag in the document, in order.</summary>
		protected static string[] Texts(XmlDocument doc, string tag) {
			return doc.GetElementsByTagName(tag).Cast<XmlNode>().Select(node => node.InnerText).ToArray();
		}

		protected static string[] Saved(string tag) {
			XmlDocument doc = new XmlDocument();
			doc.Load("todolist.xml");
			return Texts(doc, tag);
		}

		/// <summary>
		/// Runs action and answers each modal dialog it opens with the next answer, closing any
		/// beyond them; returns each dialog's message, or its title where it has none.
		/// </summary>
		protected static List<string> Answer(Action action, params Action<Form>[] answers) {
			List<string> seen = new List<string>();
			List<Form> handled = new List<Form>();
			Timer timer = new Timer();
			timer.Interval = 50;
			timer.Tick += delegate {
				foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.Modal && !handled.Contains(f)).ToList()) {
					handled.Add(f);
					FieldInfo message = f.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
					seen.Add(message != null ? (string)message.GetValue(f) : f.Text);
					if (seen.Count <= answers.Length) {
						answers[seen.Count - 1](f);
					} else {
						f.Close();
					}
				}
			};
			timer.Start();
			try {
				action();
			} finally {
				timer.Dispose();
			}
			return seen;
		}

		public void Dispose() {
			if (form != null) {
				// Mono crashes at exit when a tray icon is still shown.
				Get<NotifyIcon>(form, "sysTrayIcon").Visible = false;
				form.Dispose();
			}
			// Takes in the quit message that Application.Exit leaves for the next dialog.
			Application.DoEvents();
		}
	}
}
