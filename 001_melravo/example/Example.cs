using System;
using System.Drawing;
using System.Windows.Forms;
using melravo;

namespace melravo.Example
{
	/// <summary>
	/// The library's controls on one form; the script box is parsed on request and the parser's
	/// report shown below it.
	/// </summary>
	public class ExampleForm : XPForm
	{
		/// <summary>A parser as a caller writes one: it lists what the script holds.</summary>
		class ListingParser : ScriptParserBase
		{
			public string Report = "";

			public ListingParser(string script) : base(script)
			{
				Statement += (s, line, word, action) => Report += "line " + line + ": call " + word + "\r\n";
				BeginBlock += delegate { Report += "{\r\n"; };
				EndBlock += delegate { Report += "}\r\n"; };
				ThrowError += (s, line, message) => Report += "line " + line + ": error: " + message + "\r\n";
			}

			public string Parse()
			{
				Run();
				return Report + (bError ? "Failed." : "Parsed.");
			}
		}

		readonly CXPTextbox script = new CXPTextbox { Multiline = true, Text = "start(1, \"two\");\r\n{ stop(); }", Location = new Point(10, 235), Size = new Size(260, 60) };
		readonly CRichEdit report = new CRichEdit { ReadOnly = true, Location = new Point(10, 300), Size = new Size(390, 80) };
		readonly XPProgressBar progress = new XPProgressBar { Location = new Point(10, 125), Size = new Size(390, 23) };
		readonly NumericTextBox percent = new NumericTextBox { Location = new Point(10, 155), Size = new Size(60, 20), Text = "50" };
		readonly CustomStatusStrip status = new CustomStatusStrip();

		public ExampleForm()
		{
			Text = "melravo example";
			ClientSize = new Size(410, 410);

			CustomMenu menu = new CustomMenu();
			ToolStripMenuItem help = new ToolStripMenuItem("&Help");
			help.DropDownItems.Add("&About", null, delegate { About.Create(this, "melravo example", "The melravo library's controls."); });
			menu.Items.Add(help);

			Button parse = new Button { Text = "Parse", Location = new Point(280, 235) };
			parse.Click += delegate { report.Text = new ListingParser(script.Text).Parse(); };

			CContextMenu choices = new CContextMenu();
			foreach (string level in new[] { "0", "50", "100" })
				choices.Items.Add(level + " %", null, delegate { percent.Text = level; });
			SplitButton set = new SplitButton { Text = "Set", Menu = choices, Location = new Point(80, 153) };
			set.Click += delegate { progress.Value = Math.Max(progress.Minimum, Math.Min(progress.Maximum, percent.Value)); status.Items[0].Text = "Progress " + progress.Value + " %"; };

			CXPGroupBox options = new CXPGroupBox { TextCaption = "Options", Location = new Point(10, 30), Size = new Size(190, 85) };
			CCheckBox check = new CCheckBox { TextCaption = "Check box", Location = new Point(10, 25), Size = new Size(150, 17) };
			crossbox cross = new crossbox { TextCaption = "Cross box", Location = new Point(10, 50), Size = new Size(150, 17) };
			options.Controls.Add(check);
			options.Controls.Add(cross);
			check.CheckStateChanged += delegate { status.Items[0].Text = "Check box: " + check.CheckState; };
			cross.CheckStateChanged += delegate { status.Items[0].Text = "Cross box: " + cross.CheckState; };

			CPanel panel = new CPanel { TextCaption = "", Location = new Point(210, 30), Size = new Size(190, 85) };
			LineLabel line = new LineLabel { Text = "Script", Location = new Point(10, 210), Size = new Size(390, 14) };

			status.Items.Add("Ready");
			Controls.AddRange(new Control[] { options, panel, progress, percent, set, line, script, parse, report, status, menu });
			MainMenuStrip = menu;
		}

		[STAThread]
		static void Main()
		{
			Application.EnableVisualStyles();
			Application.Run(new ExampleForm());
		}
	}
}
