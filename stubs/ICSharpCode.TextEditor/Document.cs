// Stand-in for the ICSharpCode.TextEditor document model, which no package registry serves here.
// Only what the scripter calls: the text by lines and offsets, fold markers from a folding
// strategy, and highlighting read from the plainest form of an .xshd syntax definition.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Xml;

namespace ICSharpCode.TextEditor.Document
{
	public interface IDocument
	{
		string TextContent { get; set; }
		int TextLength { get; }
		int TotalNumberOfLines { get; }
		LineSegment GetLineSegment(int line);
		string GetText(LineSegment segment);
		TextLocation OffsetToPosition(int offset);
		int PositionToOffset(TextLocation position);
		DefaultHighlightingStrategy HighlightingStrategy { get; set; }
		FoldingManager FoldingManager { get; }
	}

	public class LineSegment
	{
		public LineSegment(int offset, int length) { Offset = offset; Length = length; }
		public int Offset { get; }
		/// <summary>The length without the line break.</summary>
		public int Length { get; }
	}

	public class DefaultDocument : IDocument
	{
		string text = "";
		List<int> lineStarts = new List<int> { 0 };

		public DefaultDocument() { FoldingManager = new FoldingManager(this); }

		public string TextContent
		{
			get { return text; }
			set
			{
				text = value ?? "";
				lineStarts = new List<int> { 0 };
				// Only '\n' starts a new line here, so a lone '\r' stays inside its line. The
				// library's line manager also treats a lone '\r' as a line break.
				for (int i = 0; i < text.Length; i++)
					if (text[i] == '\n')
						lineStarts.Add(i + 1);
			}
		}

		public int TextLength { get { return text.Length; } }
		public int TotalNumberOfLines { get { return lineStarts.Count; } }
		public DefaultHighlightingStrategy HighlightingStrategy { get; set; }
		public FoldingManager FoldingManager { get; }

		public LineSegment GetLineSegment(int line)
		{
			int start = lineStarts[line];
			int end = line + 1 < lineStarts.Count ? lineStarts[line + 1] - 1 : text.Length;
			if (end > start && text[end - 1] == '\r')
				end--;
			return new LineSegment(start, end - start);
		}

		public string GetText(LineSegment segment)
		{
			return text.Substring(segment.Offset, segment.Length);
		}

		public TextLocation OffsetToPosition(int offset)
		{
			int line = lineStarts.BinarySearch(offset);
			if (line < 0)
				line = ~line - 1;
			return new TextLocation(offset - lineStarts[line], line);
		}

		public int PositionToOffset(TextLocation position)
		{
			return Math.Min(lineStarts[position.Line] + position.Column, text.Length);
		}
	}

	public interface IFoldingStrategy
	{
		List<FoldMarker> GenerateFoldMarkers(IDocument document, string fileName, object parseInformation);
	}

	public class FoldMarker
	{
		public FoldMarker(IDocument document, int startLine, int startColumn, int endLine, int endColumn)
		{
			StartLine = startLine;
			StartColumn = startColumn;
			EndLine = endLine;
			EndColumn = endColumn;
		}

		public int StartLine { get; }
		public int StartColumn { get; }
		public int EndLine { get; }
		public int EndColumn { get; }
	}

	/// <summary>Keeps the markers that the folding strategy gives for the current text.</summary>
	public class FoldingManager
	{
		readonly IDocument document;
		internal FoldingManager(IDocument document) { this.document = document; }

		public IFoldingStrategy FoldingStrategy { get; set; }
		public List<FoldMarker> FoldMarker { get; private set; } = new List<FoldMarker>();

		public void UpdateFoldings(string fileName, object parseInfo)
		{
			FoldMarker = FoldingStrategy == null ? new List<FoldMarker>() : FoldingStrategy.GenerateFoldMarkers(document, fileName, parseInfo);
		}
	}

	public class HighlightingManager
	{
		readonly List<FileSyntaxModeProvider> providers = new List<FileSyntaxModeProvider>();
		readonly Dictionary<string, DefaultHighlightingStrategy> loaded = new Dictionary<string, DefaultHighlightingStrategy>();

		public static HighlightingManager Manager { get; } = new HighlightingManager();

		public void AddSyntaxModeFileProvider(FileSyntaxModeProvider provider)
		{
			providers.Add(provider);
		}

		/// <summary>The definition of that name from the providers' files, or null.</summary>
		public DefaultHighlightingStrategy FindHighlighter(string name)
		{
			DefaultHighlightingStrategy strategy;
			if (loaded.TryGetValue(name, out strategy))
				return strategy;
			foreach (FileSyntaxModeProvider provider in providers)
			{
				string file;
				if (provider.SyntaxModes.TryGetValue(name, out file))
					return loaded[name] = new DefaultHighlightingStrategy(file);
			}
			return null;
		}
	}

	/// <summary>Finds the .xshd files of a folder by the names they declare.</summary>
	public class FileSyntaxModeProvider
	{
		public FileSyntaxModeProvider(string directory)
		{
			foreach (string file in Directory.GetFiles(directory, "*.xshd"))
			{
				using (XmlReader reader = XmlReader.Create(file))
				{
					reader.MoveToContent();
					SyntaxModes[reader.GetAttribute("name")] = file;
				}
			}
		}

		public Dictionary<string, string> SyntaxModes { get; } = new Dictionary<string, string>();
	}

	public struct ColouredRun
	{
		public int Offset, Length;
		public Color Colour;
	}

	/// <summary>
	/// Reads an .xshd definition: the Digits colour, and of the rule sets the Spans (Begin, End,
	/// stopateol) and KeyWords with their colours.
	/// </summary>
	public class DefaultHighlightingStrategy
	{
		class Span { public string Begin, End; public bool StopAtEol; public Color Colour; }

		readonly List<Span> spans = new List<Span>();
		readonly Dictionary<string, Color> keywords;
		Color digits = Color.Empty;

		public DefaultHighlightingStrategy(string file)
		{
			XmlDocument xml = new XmlDocument();
			xml.Load(file);
			Name = xml.DocumentElement.GetAttribute("name");
			bool ignoreCase = false;
			// One ignorecase rule set makes every keyword match regardless of case. In the
			// library, each rule set keeps its own case setting and keywords.
			foreach (XmlElement e in xml.GetElementsByTagName("RuleSet"))
				ignoreCase |= e.GetAttribute("ignorecase") == "true";
			keywords = new Dictionary<string, Color>(ignoreCase ? StringComparer.OrdinalIgnoreCase : StringComparer.Ordinal);
			foreach (XmlElement e in xml.GetElementsByTagName("Digits"))
				digits = ColorTranslator.FromHtml(e.GetAttribute("color"));
			foreach (XmlElement e in xml.GetElementsByTagName("Span"))
				spans.Add(new Span
				{
					Begin = e["Begin"].InnerText,
					End = e["End"] == null ? null : e["End"].InnerText,
					StopAtEol = e.GetAttribute("stopateol") == "true",
					Colour = ColorTranslator.FromHtml(e.GetAttribute("color")),
				});
			foreach (XmlElement e in xml.GetElementsByTagName("KeyWords"))
				foreach (XmlElement key in e.GetElementsByTagName("Key"))
					keywords[key.GetAttribute("word")] = ColorTranslator.FromHtml(e.GetAttribute("color"));
		}

		public string Name { get; }

		/// <summary>The coloured parts of a text: spans, keywords and numbers.</summary>
		public List<ColouredRun> Colour(string text)
		{
			List<ColouredRun> runs = new List<ColouredRun>();
			int i = 0;
			while (i < text.Length)
			{
				Span span = spans.Find(s => string.CompareOrdinal(text, i, s.Begin, 0, s.Begin.Length) == 0);
				int start = i;
				Color colour = Color.Empty;
				if (span != null)
				{
					i += span.Begin.Length;
					int end = span.End == null ? -1 : text.IndexOf(span.End, i, StringComparison.Ordinal);
					int eol = span.StopAtEol ? text.IndexOf('\n', i) : -1;
					if (end >= 0 && (eol < 0 || end < eol))
						i = end + span.End.Length;
					else
						i = eol >= 0 ? eol : text.Length;
					colour = span.Colour;
				}
				else if (char.IsLetterOrDigit(text[i]) || text[i] == '_')
				{
					while (i < text.Length && (char.IsLetterOrDigit(text[i]) || text[i] == '_'))
						i++;
					string word = text.Substring(start, i - start);
					if (!keywords.TryGetValue(word, out colour) && char.IsDigit(word[0]))
						colour = digits;
				}
				else
					i++;
				if (!colour.IsEmpty)
					runs.Add(new ColouredRun { Offset = start, Length = i - start, Colour = colour });
			}
			return runs;
		}
	}
}
