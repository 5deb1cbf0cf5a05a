/*
 * Runs the scripter's forms and startup code in-process and checks them through their menus and
 * private fields. The UI helper starts the program once with all flags and opens script windows
 * through the File menu. It answers every modal dialog from a timer and collects each caption and
 * text into Messages, so a test can assert on what was shown. Tests share Functions.mainForm and
 * the current directory, which startup changes, so Start and the startup test set the directory
 * back to the output folder.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using ICSharpCode.TextEditor.Document;
using Populous_Scripter;
using Xunit;
using static Populous_Scripter.PopCScriptInterop;

/// <summary>Runs the scripter's own code the way a user's session would, answering its dialogs.</summary>
static class UI
{
	/// <summary>
	/// Output folder of the test run, where the program's files and script.xshd are expected.
	/// </summary>
	public static readonly string Dir = AppDomain.CurrentDomain.BaseDirectory;
	/// <summary>Caption and text of each dialog shown during the last Run.</summary>
	public static readonly List<string> Messages = new List<string>();
	/// <summary>
	/// Guards Start so that the program's Main runs at most once per test process.
	/// </summary>
	static bool started;

	/// <summary>Runs the action while every dialog is closed as it shows (a message box answers Cancel),
	/// or with accept set answered with its default button; the main window is closed as soon as it
	/// shows when closeMain is set.</summary>
	public static void Run(Action action, bool closeMain = false, bool accept = false)
	{
		Messages.Clear();
		HashSet<Form> answered = new HashSet<Form>();
		// A Windows Forms timer ticks only while a message loop pumps. A modal dialog runs its own
		// loop, so ticks keep coming while the action is blocked inside that dialog.
		using (Timer timer = new Timer { Interval = 50 })
		{
			timer.Tick += delegate
			{
				// ToList takes a snapshot of the open forms, because closing one inside the loop
				// changes Application.OpenForms.
				foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
					if (f.Modal && answered.Add(f))
					{
						FieldInfo text = f.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic);
						// Message boxes that keep their text in a private msgbox_text field are
						// read through it; other dialogs fall back to their first control's text.
						Messages.Add(f.Text + ": " + (text == null ? f.Controls[0].Text : text.GetValue(f)));
						if (accept)
							f.BeginInvoke((Action)f.AcceptButton.PerformClick);
						else
							f.Close();
					}
					else if (closeMain && f == Functions.mainForm && f.Visible)
						f.Close();
			};
			timer.Start();
			action();
			// Lets queued work, such as a posted click or close, run before the timer is disposed.
			Application.DoEvents();
		}
	}

	public static void Main(string folder, params string[] args)
	{
		Environment.CurrentDirectory = folder;
		// Globals.Main is private, so it is found and called through reflection, with the args
		// array as its single parameter.
		MethodInfo main = typeof(Globals).GetMethod("Main", BindingFlags.Static | BindingFlags.NonPublic);
		// closeMain is set because Main shows the main window; closing that window as soon as it
		// appears lets Main return.
		Run(() => main.Invoke(null, new object[] { args }), true);
	}

	/// <summary>Starts the scripter once from its folder with all three flags, as the README does.</summary>
	public static void Start()
	{
		if (started) return;
		started = true;
		// The stale "old" content lets the startup test see that the resetXML flag rewrites the
		// file from the embedded resource.
		File.WriteAllText(Path.Combine(Dir, "script.xshd"), "old");
		Main(Dir, "editMode", "resetXML", "debug_compiler");
		Environment.CurrentDirectory = Dir;
	}

	/// <summary>A main window with one new script open in it, as File, New gives.</summary>
	public static frmTXT NewScript(string text)
	{
		Start();
		// Each call makes a fresh parent window and stores it in Functions.mainForm, replacing any
		// earlier one; Menu and Run's main-window check use that field.
		Functions.mainForm = new frmMdiParent();
		Functions.mainForm.Show();
		Menu("file", "new");
		// File, New makes the new script the active MDI child, which is how it is found.
		frmTXT script = (frmTXT)Functions.mainForm.ActiveMdiChild;
		script.txtScript.Text = text;
		return script;
	}

	public static void Menu(string menu, string item)
	{
		// Items are looked up by their designer names. For example, Menu("edit", "cut") finds
		// editToolStripMenuItem, then cutToolStripMenuItem in its drop-down.
		ToolStripMenuItem top = (ToolStripMenuItem)Functions.mainForm.MainMenuStrip.Items[menu + "ToolStripMenuItem"];
		top.DropDownItems[item + "ToolStripMenuItem"].PerformClick();
		// Processes the messages raised by the click, so its effects are visible before the caller
		// asserts.
		Application.DoEvents();
	}

	public static T Field<T>(object o, string name)
	{
		Type type = o.GetType();
		// GetField with NonPublic does not return private fields declared on a base class, so the
		// loop climbs the hierarchy to the declaring type. A name found nowhere ends in a null
		// type and a NullReferenceException.
		while (type.GetField(name, BindingFlags.Instance | BindingFlags.NonPublic) == null)
			type = type.BaseType;
		return (T)type.GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(o);
	}
}

public class ScripterTests
{
	[Fact]
	public void StartUpChecksVitalFilesAndFlags()
	{
		UI.Start();
		Assert.True(Globals.bEditAllowed);
		Assert.True(Globals.bDebugMode);
		Assert.Equal(File.ReadAllBytes(Path.Combine(UI.Dir, "script.xshd")), Populous_Scripter.resources.script_xml);

		// Started from another folder, it finds its files in its own.
		string elsewhere = Path.Combine(Path.GetTempPath(), "start" + Guid.NewGuid().ToString("N"));
		Directory.CreateDirectory(elsewhere);
		// Moves one file aside, starts the program from the other folder, and moves the file back
		// in finally, even when startup throws.
		Action<string> startWithout = name =>
		{
			string path = Path.Combine(UI.Dir, name);
			File.Move(path, path + ".away");
			try { UI.Main(elsewhere); }
			finally { File.Move(path + ".away", path); }
		};
		UI.Main(elsewhere);
		// With every file in place, starting from another folder shows no dialog.
		Assert.Empty(UI.Messages);
		File.Delete(Path.Combine(UI.Dir, "script.xshd"));
		startWithout("Populous C Script.dll");
		// The missing highlighting file only raises a warning and is rewritten. The missing DLL
		// then ends startup with a fatal message, so the warning comes first.
		Assert.Equal(new[] { "Warning!: \"script.xshd\" cannot be found.\nWriting a new one.", "Fatal error!: \"Populous C Script.dll\" cannot be found.\nTerminating." }, UI.Messages);
		// The new file is written into the program's own folder, not the current directory.
		Assert.True(File.Exists(Path.Combine(UI.Dir, "script.xshd")));
		Assert.False(File.Exists(Path.Combine(elsewhere, "script.xshd")));
		startWithout("melravo.dll");
		// script.xshd exists again by now, so only the fatal message for the missing library
		// appears.
		Assert.Equal(new[] { "Fatal error!: \"melravo.dll\" cannot be found.\nTerminating." }, UI.Messages);
		Environment.CurrentDirectory = UI.Dir;
	}

	[Fact]
	public void CompletionDataComesFromScriptLibrary()
	{
		UI.Start();
		string[] names = Globals.Intellisense.Cast<IDefinition>().Select(d => d.ToString()).ToArray();
		Assert.Equal(new[] { "DoBuild", "DoGather", "DoSignal", "Loop", "Branch", "Pause", "Note",
			"gv_Stock", "gv_Clock", "at_Speed", "id_Red", "id_Blue", "uv_Count", "st_Alert", "st_Calm" }, names);
		// Indexes 0, 7, 9, 10, 12 and 13 pick the first entry of each group above: DoBuild,
		// gv_Stock, at_Speed, id_Red, uv_Count and st_Alert.
		Assert.Equal(new[] { SymbolType.Function, SymbolType.InternalGameVars01, SymbolType.Attribute, SymbolType.Identifiers01, SymbolType.Var, SymbolType.State },
			new[] { 0, 7, 9, 10, 12, 13 }.Select(i => Globals.Intellisense[i].DefType()).ToArray());
		Assert.Equal(2, ((FunctionDef)Globals.Intellisense[0]).numParams);
		Assert.Equal(names.Length, Globals.IntellisenseForm.lstItems.Items.Count);
		// Both sides are sorted, so this checks that the two hold the same names, not that they
		// share an order.
		Assert.Equal(names.OrderBy(n => n), PopCScriptInterop.Tokens().OrderBy(n => n));
	}

	[Fact]
	public void MainWindowSavesOpensEditsAndAsksBeforeClosing()
	{
		frmTXT script = UI.NewScript("DoBuild(1, 2);\nPause();");
		string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".txt");
		script.FileName = file;
		UI.Menu("file", "save");
		Assert.Equal("DoBuild(1, 2);\nPause();", File.ReadAllText(file));
		// Saving clears the changed flag, which decides whether closing asks to save.
		Assert.False(script.bChanged);

		Functions.mainForm.Open(file);
		frmTXT opened = (frmTXT)Functions.mainForm.ActiveMdiChild;
		Assert.NotSame(script, opened);
		Assert.Equal(File.ReadAllText(file), opened.txtScript.Text);
		Assert.Equal(Path.GetFileName(file), opened.Text);
		Assert.False(opened.bChanged);
		// Coloured at once; a click past a line's end puts the caret at that end, also after a line break is typed there.
		RichTextBox area = opened.txtScript.ActiveTextAreaControl.TextArea;
		area.Select(0, 1);
		// The first character, the D of DoBuild, is expected in the function colour as soon as the
		// file is opened.
		Assert.Equal(Color.Blue.ToArgb(), area.SelectionColor.ToArgb());
		for (int i = 0; i < 2; i++)
		{
			// Each click lands elsewhere, so that the two make no double click.
			Point end = area.GetPositionFromCharIndex(13) + new Size(40 + 40 * i, 3);
			foreach (string handler in new[] { "OnMouseDown", "OnMouseUp" })
				typeof(Control).GetMethod(handler, BindingFlags.Instance | BindingFlags.NonPublic)
					.Invoke(area, new object[] { new MouseEventArgs(MouseButtons.Left, 1, end.X, end.Y, 0) });
			Assert.Equal(14, area.SelectionStart);
			// The '\r' is handed straight to WndProc as a message, so it goes in at the caret. The
			// two passes add two line breaks after the ';'.
			typeof(RichTextBox).GetMethod("WndProc", BindingFlags.Instance | BindingFlags.NonPublic)
				.Invoke(area, new object[] { Message.Create(area.Handle, 0x102, (IntPtr)'\r', IntPtr.Zero) });
		}
		Assert.Equal("DoBuild(1, 2);\n\n\nPause();", opened.txtScript.Text);

		UI.Menu("edit", "selectAll");
		Assert.Equal(opened.txtScript.Text, opened.txtScript.ActiveTextAreaControl.SelectionManager.SelectedText);
		UI.Menu("edit", "cut");
		Assert.Equal("", opened.txtScript.Text);
		UI.Menu("edit", "paste");
		UI.Menu("edit", "paste");
		// Paste inserts at the caret, which sits at the end after the first paste, so the text
		// appears twice in a row.
		Assert.Equal("DoBuild(1, 2);\n\n\nPause();DoBuild(1, 2);\n\n\nPause();", opened.txtScript.Text);
		opened.txtScript.ActiveTextAreaControl.TextArea.Select(0, 8);
		UI.Menu("edit", "copy");
		UI.Menu("edit", "delete");
		// Select(0, 8) covers "DoBuild(", which copy puts on the clipboard and delete then
		// removes.
		Assert.Equal("1, 2);\n\n\nPause();DoBuild(1, 2);\n\n\nPause();", opened.txtScript.Text);
		Assert.Equal("DoBuild(", Clipboard.GetText());

		// Without accept, the question box is closed, which counts as Cancel, so the window stays
		// open.
		UI.Run(() => opened.Close());
		Assert.Equal(new[] { "Question: Do you wish to save before closing?" }, UI.Messages);
		Assert.False(opened.IsDisposed);
		// Yes saves the window that is closing, not the active one.
		opened.bChanged = false;
		script.txtScript.Text = "Note(1);";
		// With accept, the question is answered with its default button.
		UI.Run(() => Functions.mainForm.Close(), accept: true);
		Assert.Equal("Question: Do you wish to save before closing?", UI.Messages[0]);
		Assert.Equal("Note(1);", File.ReadAllText(file));
		Assert.True(opened.IsDisposed);
		// The file is now a regular file, so a path beneath it cannot be opened, and the failure
		// is reported in a dialog.
		File.WriteAllText(file, "x");
		UI.Run(() => Functions.mainForm.Open(Path.Combine(file, "missing")));
		Assert.StartsWith("Error log details: Could not open", UI.Messages.Single());
	}

	[Fact]
	public void EditorHighlightsAndFoldsScript()
	{
		frmTXT script = UI.NewScript("Loop(3)\n{\n  Pause(); // wait\n\t{\n\t}\n}\n}");
		IDocument doc = script.txtScript.Document;
		Assert.Equal("script", doc.HighlightingStrategy.Name);
		RichTextBox text = script.txtScript.ActiveTextAreaControl.TextArea;
		// Selects one character and reads its colour; the selection is left in place.
		Func<int, Color> colourAt = i => { text.Select(i, 1); return text.SelectionColor; };
		Assert.Equal(Color.Blue.ToArgb(), colourAt(0).ToArgb());
		// Offset 5 is the digit 3 in "Loop(3)". Offset 4, the bracket, is expected in the default
		// fore colour.
		Assert.Equal(Color.DarkBlue.ToArgb(), colourAt(5).ToArgb());
		Assert.Equal(Color.Green.ToArgb(), colourAt(text.Text.IndexOf("wait")).ToArgb());
		Assert.Equal(text.ForeColor.ToArgb(), colourAt(4).ToArgb());
		Assert.Equal(new[] { "3,2-4,1", "1,1-5,0" },
			doc.FoldingManager.FoldMarker.Select(m => m.StartLine + "," + m.StartColumn + "-" + m.EndLine + "," + m.EndColumn));
		// Clearing the changed flag keeps closing from raising the save question.
		script.bChanged = false;
		UI.Run(() => Functions.mainForm.Close());
	}

	[Fact]
	public void CompletionPopupInsertsChosenToken()
	{
		frmTXT script = UI.NewScript("x ");
		// Places the caret at offset 2, after "x ", where the chosen token will go.
		script.txtScript.ActiveTextAreaControl.TextArea.Select(2, 0);
		Functions.Intellisense(script);
		frmIntellisense popup = Globals.IntellisenseForm;
		Assert.True(popup.Visible);
		popup.txtAuto.Text = "DoG";
		// With "DoG" typed, DoGather is the only name that starts with it. Choosing hides the
		// popup and inserts the whole name at the caret.
		popup.Choose();
		Assert.False(popup.Visible);
		Assert.Equal("x DoGather", script.txtScript.Text);
		Assert.Equal("DoGather", script.WordAtCaret());
		script.bChanged = false;
		UI.Run(() => Functions.mainForm.Close());
	}

	[Fact]
	public void LibraryHelpShowsSignaturesHelpAndEditMode()
	{
		UI.Start();
		// The help folder is named as the program names it, data\intel\ (on Mono one name with backslashes).
		string intel = Path.Combine(UI.Dir, frmLib.HelpFileDir);
		Directory.CreateDirectory(intel);
		// File names are joined directly onto the folder path, which has to end in a separator for
		// the files to land inside it.
		File.WriteAllLines(intel + "DoBuild11_def.txt", new[] { "building" });
		File.WriteAllText(intel + "DoBuild11.txt", "Builds one.");
		// Removing the DoGather help file lets the later check show that the create button wrote
		// it again.
		File.Delete(intel + "DoGather12.txt");
		frmLib lib = new frmLib(Globals.Intellisense);
		ListView list = UI.Field<ListView>(lib, "lstTokens");
		RichTextBox info = UI.Field<RichTextBox>(lib, "txtInfo");
		lib.SHOW("DoBuild");
		// The list is expected to begin with at_Speed, whose image index equals the numeric
		// SymbolType value.
		Assert.Equal("at_Speed", list.Items[0].Text);
		Assert.Equal((int)SymbolType.Attribute, list.Items[0].ImageIndex);
		Assert.Equal(7, list.SmallImageList.Images.Count);
		Assert.Equal("DoBuild", list.SelectedItems[0].Text);
		Assert.Equal(Color.Blue, list.SelectedItems[0].BackColor);
		// The info text joins the signature, whose first parameter name comes from the _def file's
		// line, then a blank line and the help file's text. Carriage returns are stripped before
		// comparing.
		Assert.Equal("DoBuild (I_BUILDING building, I_INT p1);\n\nBuilds one.", info.Text.Replace("\r", ""));

		UI.Field<TextBox>(lib, "txtSearch").Text = "DoGather";
		// The files are made, then handed to the desktop to open; with no opener here that fails and says so.
		UI.Run(() => UI.Field<melravo.Button>(lib, "btnCreateInfo").PerformClick());
		UI.Run(() => UI.Field<melravo.Button>(lib, "btnPnames").PerformClick());
		// Only one error arrives across both clicks.
		Assert.Equal(new[] { "Error: Error accessing file." }, UI.Messages);
		Assert.True(File.Exists(intel + "DoGather12.txt"));
		Assert.True(File.Exists(intel + "DoGather12_def.txt"));
		// The selection and its blue highlight still follow the searched name.
		Assert.Equal(Color.Blue, list.SelectedItems[0].BackColor);
		UI.Field<TextBox>(lib, "txtSearch").Text = "nothing";
		// A search with no match clears the selection and hides the info box.
		Assert.Empty(list.SelectedItems);
		Assert.False(info.Visible);
		lib.Dispose();
	}

	[Fact]
	public void AboutBoxShowsVersionsAndLinks()
	{
		using (frmAbout about = new frmAbout())
		{
			Assert.Equal("Populous Scripter ver. 1.0.0.0\nMELRAVO library ver. 1.0.0.0\nPopulous C Script ver. 1.2.3.4",
				UI.Field<RichTextBox>(about, "txtDescription").Text.Replace("\r", ""));
			about.Show();
			LinkLabel contact = UI.Field<LinkLabel>(about, "lnlContact");
			// OnLinkClicked is protected, so the click is raised through reflection, inside Run so
			// that the resulting dialog is caught.
			UI.Run(() => typeof(LinkLabel).GetMethod("OnLinkClicked", BindingFlags.Instance | BindingFlags.NonPublic)
				.Invoke(contact, new object[] { new LinkLabelLinkClickedEventArgs(contact.Links[0]) }));
			// The other link is expected to be disabled.
			Assert.False(UI.Field<LinkLabel>(about, "lnkPop3AI").Enabled);
		}
		// With no mail program here, handing the mailto link over fails and says so.
		Assert.Equal(new[] { "Error: There was a problem accessing e-mail.\nCannot find the specified file" }, UI.Messages);
	}

	[Fact]
	public void FieldInfoViewerListsFieldsAndCodes()
	{
		UI.Start();
		string dump = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".dat");
		using (BinaryWriter w = new BinaryWriter(File.Create(dump)))
		{
			ushort[] codes = { 5, 1200, 7, frmFieldInfoDebug.SCRIPT_END, 9 };
			// 4096 ushort codes (8192 bytes), then 512 records of a uint and an int (4096 bytes),
			// make the 12288-byte file checked below.
			for (int i = 0; i < 4096; i++) w.Write(i < codes.Length ? codes[i] : (ushort)0);
			// Record i stores i for the first three records and 0 after them. Its second value is
			// 10 + i, except record 2, which gets 1001.
			for (int i = 0; i < 512; i++) { w.Write(i < 3 ? (uint)i : 0u); w.Write(i == 2 ? 1001 : 10 + i); }
		}
		Assert.Equal(12288, new FileInfo(dump).Length);
		frmFieldInfoDebug viewer = new frmFieldInfoDebug();
		viewer.Show();
		OpenFileDialog dialog = UI.Field<OpenFileDialog>(viewer, "pOpenDlg");
		using (Timer answer = new Timer { Interval = 100 })
		{
			answer.Tick += delegate
			{
				// Waits until the open dialog shows as a modal form, then fills its private file
				// name box and clicks its open button.
				if (!Application.OpenForms.Cast<Form>().Any(f => f.Modal)) return;
				UI.Field<Control>(dialog, "fileNameComboBox").Text = dump;
				UI.Field<System.Windows.Forms.Button>(dialog, "openSaveButton").PerformClick();
			};
			answer.Start();
			// Clicking the toolbar button shows the dialog and blocks until the timer answers it.
			UI.Field<ToolStrip>(viewer, "customToolstrip1").Items["openToolStripButton"].PerformClick();
		}
		ListView vars = UI.Field<ListView>(viewer, "lstVars"), codesList = UI.Field<ListView>(viewer, "lstCodes");
		Assert.Equal(512, vars.Items.Count);
		Assert.Equal(new[] { "2", "1001", "2", "at_Speed" }, vars.Items[2].SubItems.Cast<ListViewItem.ListViewSubItem>().Select(s => s.Text));
		// Only codes 5 and 7, at positions 0 and 2, are listed; the 9 written after SCRIPT_END
		// never appears.
		Assert.Equal(new[] { "5 0", "7 2" }, codesList.Items.Cast<ListViewItem>().Select(i => i.Text + " " + i.SubItems[1].Text));
		UI.Field<ToolStripComboBox>(viewer, "comboFilterType").SelectedIndex = 1;
		// Filter index 1 is expected to leave only record 1, whose written value is 11.
		Assert.Equal(new[] { "1", "-", "1", "$uvar_11" }, vars.Items.Cast<ListViewItem>().Single().SubItems.Cast<ListViewItem.ListViewSubItem>().Select(s => s.Text));
		viewer.Dispose();
	}
}
