// Stand-in for the third-party RicherTextBox control, which no package registry serves: a RichTextBox
// under a tool strip that makes the selection bold, italic or underlined, with only the members that
// EzRememberings uses.
using System.Drawing;
using System.Windows.Forms;

namespace RicherTextBox
{
	public class RicherTextBox : UserControl
	{
		private ToolStrip toolStrip = new ToolStrip();
		private RichTextBox rtb = new RichTextBox();

		public RicherTextBox() {
			AddStyleButton("B", FontStyle.Bold);
			AddStyleButton("I", FontStyle.Italic);
			AddStyleButton("U", FontStyle.Underline);
			rtb.Dock = DockStyle.Fill;
			this.Controls.Add(rtb);
			this.Controls.Add(toolStrip);
		}

		// Each button turns its style on or off for the selected text.
		private void AddStyleButton(string text, FontStyle style) {
			ToolStripButton button = new ToolStripButton(text);
			button.Font = new Font(button.Font, style);
			button.Click += delegate {
				Font font = rtb.SelectionFont ?? rtb.Font;
				rtb.SelectionFont = new Font(font, font.Style ^ style);
			};
			toolStrip.Items.Add(button);
		}

		public string RichText { get { return rtb.Rtf; } set { rtb.Rtf = value; } }
		public override string Text { get { return rtb.Text; } set { rtb.Text = value; } }
		public bool ShowFormattingToolbar { get { return toolStrip.Visible; } set { toolStrip.Visible = value; } }
		public string DefaultFontName { get { return rtb.Font.Name; } set { rtb.Font = new Font(value, rtb.Font.Size); } }
		public float DefaultFontSize { get { return rtb.Font.Size; } set { rtb.Font = new Font(rtb.Font.FontFamily, value); } }
		public bool AcceptsTab { get { return rtb.AcceptsTab; } set { rtb.AcceptsTab = value; } }
		public bool AutoWordSelection { get { return rtb.AutoWordSelection; } set { rtb.AutoWordSelection = value; } }
		public int BulletIndent { get { return rtb.BulletIndent; } set { rtb.BulletIndent = value; } }
		public bool DetectUrls { get { return rtb.DetectUrls; } set { rtb.DetectUrls = value; } }
		public bool HideSelection { get { return rtb.HideSelection; } set { rtb.HideSelection = value; } }
		public string[] Lines { get { return rtb.Lines; } set { rtb.Lines = value; } }
		public bool ReadOnly { get { return rtb.ReadOnly; } set { rtb.ReadOnly = value; } }
		public RichTextBoxScrollBars ScrollBars { get { return rtb.ScrollBars; } set { rtb.ScrollBars = value; } }
		public bool ShortcutsEnabled { get { return rtb.ShortcutsEnabled; } set { rtb.ShortcutsEnabled = value; } }
		public bool WordWrap { get { return rtb.WordWrap; } set { rtb.WordWrap = value; } }
	}
}
