// Stand-in for the ICSharpCode.TextEditor control, which no package registry serves here.
// Only the members the scripter calls, built on a RichTextBox: typing, caret and selection are
// the box's own; the document keeps the text, the fold markers and the highlighting colours.
using System.Drawing;
using System.Windows.Forms;
using ICSharpCode.TextEditor.Document;

namespace ICSharpCode.TextEditor
{
	public enum LineViewerStyle { None, FullRow }

	public struct TextLocation
	{
		public TextLocation(int column, int line) { Column = column; Line = line; }
		public int Column { get; }
		public int Line { get; }
	}

	public class TextEditorProperties
	{
		public bool EnableFolding { get; set; }
	}

	public class TextEditorControl : UserControl
	{
		public TextEditorControl()
		{
			ActiveTextAreaControl = new TextAreaControl(Document);
			ActiveTextAreaControl.Dock = DockStyle.Fill;
			Controls.Add(ActiveTextAreaControl);
		}

		public IDocument Document { get; } = new DefaultDocument();
		public TextAreaControl ActiveTextAreaControl { get; }
		public TextEditorProperties TextEditorProperties { get; } = new TextEditorProperties();
		public bool ShowEOLMarkers { get; set; }
		public bool ShowSpaces { get; set; }
		public bool ShowTabs { get; set; }
		public LineViewerStyle LineViewerStyle { get; set; }

		public override string Text
		{
			get { return ActiveTextAreaControl.TextArea.Text; }
			set { ActiveTextAreaControl.TextArea.Text = value.Replace("\r\n", "\n"); }
		}

		/// <summary>Colours the text again, as the highlighting may have changed.</summary>
		public override void Refresh()
		{
			ActiveTextAreaControl.TextArea.UpdateDocument();
			base.Refresh();
		}
	}

	public class TextAreaControl : Panel
	{
		public TextAreaControl(IDocument document)
		{
			TextArea = new TextArea(document);
			TextArea.Dock = DockStyle.Fill;
			Controls.Add(TextArea);
			Caret = new Caret(TextArea);
		}

		public TextArea TextArea { get; }
		public Caret Caret { get; }
		public SelectionManager SelectionManager { get { return TextArea.SelectionManager; } }
	}

	public class Caret
	{
		readonly TextArea area;
		internal Caret(TextArea area) { this.area = area; }

		/// <summary>Where the caret stands, in pixels from the text area's corner.</summary>
		public Point ScreenPosition
		{
			get { return area.GetPositionFromCharIndex(area.SelectionStart); }
		}
	}

	public class TextArea : RichTextBox
	{
		bool colouring;

		public TextArea(IDocument document)
		{
			Document = document;
			SelectionManager = new SelectionManager(this);
			AcceptsTab = true;
			WordWrap = false;
			Font = new Font(FontFamily.GenericMonospace, 10f);
		}

		public IDocument Document { get; }
		public SelectionManager SelectionManager { get; }

		/// <summary>Puts the text at the caret, in place of any selection.</summary>
		public void InsertString(string text)
		{
			SelectedText = text.Replace("\r\n", "\n");
		}

		protected override void OnTextChanged(System.EventArgs e)
		{
			if (colouring)
				return;
			UpdateDocument();
			base.OnTextChanged(e);
		}

		protected override void OnHandleCreated(System.EventArgs e)
		{
			base.OnHandleCreated(e);
			UpdateDocument();
		}

		/// <summary>Hands the text to the document, which folds it, then colours it once the box has a handle.</summary>
		internal void UpdateDocument()
		{
			Document.TextContent = Text;
			Document.FoldingManager.UpdateFoldings(null, null);
			if (Document.HighlightingStrategy == null || !IsHandleCreated)
				return;
			colouring = true;
			int start = SelectionStart, length = SelectionLength;
			// The text is set anew, uncoloured, and coloured line by line: this Mono leaves empty colour
			// runs behind, and where one is set over a line's end or left at it, a click past that end
			// puts the caret after it, and what is typed there lands on the next line.
			Clear();
			Text = Document.TextContent;
			foreach (ColouredRun run in Document.HighlightingStrategy.Colour(Document.TextContent))
			{
				int offset = run.Offset;
				foreach (string line in Document.TextContent.Substring(run.Offset, run.Length).Split('\n'))
				{
					Select(offset, line.Length);
					SelectionColor = run.Colour;
					offset += line.Length + 1;
				}
			}
			Select(start, length);
			colouring = false;
		}
	}

	public class SelectionManager
	{
		readonly TextArea area;
		internal SelectionManager(TextArea area) { this.area = area; }

		public string SelectedText { get { return area.SelectedText; } }

		public void RemoveSelectedText()
		{
			area.SelectedText = "";
		}

		public void SetSelection(TextLocation start, TextLocation end)
		{
			int from = area.Document.PositionToOffset(start);
			area.Select(from, area.Document.PositionToOffset(end) - from);
		}
	}
}
