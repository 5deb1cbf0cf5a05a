/*
 * Exercises the Windows helper library: bordered edit controls on a shown form, long-path file
 * operations, the FSInfo attribute reader through a small subclass, and the App message loop. Each
 * file test makes a uniquely named folder under the temp path and deletes it at the end.
 */
using System;
using System.IO;
using System.Windows.Forms;
using melravo;
using melravo.IO;
using melravo.Win32Exceptions;
using Xunit;

public class MelravoWin32Tests
{
	[Fact]
	public void BorderedBoxesPaintAndTakeTyping()
	{
		Form form = new Form();
		CXPTextbox text = new CXPTextbox { Location = new System.Drawing.Point(10, 10) };
		CRichEdit rich = new CRichEdit { Location = new System.Drawing.Point(10, 40) };
		CListBox list = new CListBox { Location = new System.Drawing.Point(10, 140) };
		list.Items.Add("item");
		form.Controls.AddRange(new Control[] { text, rich, list });
		// The assertions run in the callback given to ShowAndPaint along with the form, so the
		// controls have handles while text is typed and they are repainted.
		MelravoControlTests.ShowAndPaint(form, () =>
		{
			text.Focus();
			SendKeys.SendWait("ab");
			rich.AppendText("typed");
			text.Refresh();
			rich.Refresh();
			list.Refresh();
			Assert.Equal("typed", rich.Text);
		});
	}

	/// <summary>
	/// Minimal concrete FSInfo: existence is derived from Type, which is Null when nothing is
	/// found, and Name is the last path segment.
	/// </summary>
	class Entry : FSInfo
	{
		public Entry(string path) : base(path) { }
		public override bool Exists { get { return Type != FSI_Type.Null; } }
		public override string Name { get { return Path.GetFileName(FullName); } }
	}

	[Fact]
	public void LongPathFileCopiesMovesAndDeletes()
	{
		string dir = Path.Combine(Path.GetTempPath(), "lp" + Guid.NewGuid().ToString("N"));
		// Two 150-character folder names make the file path exceed 260 characters, the case the
		// LongPathFile calls are checked on.
		string deep = Path.Combine(dir, new string('d', 150), new string('e', 150));
		Directory.CreateDirectory(deep);
		string a = Path.Combine(deep, "a.txt"), b = Path.Combine(deep, "b.txt"), c = Path.Combine(dir, "c.txt");
		File.WriteAllText(a, "data");
		Assert.True(a.Length > 260);
		Assert.True(LongPathFile.Exists(a));
		// A folder path is not reported as an existing file.
		Assert.False(LongPathFile.Exists(deep));
		LongPathFile.Copy(a, b, false);
		// With overwrite false, an existing target makes Copy throw; the next call, with true,
		// replaces it.
		Assert.Throws<IOException>(() => LongPathFile.Copy(a, b, false));
		LongPathFile.Copy(a, b, true);
		LongPathFile.Move(b, c);
		Assert.Equal("data", File.ReadAllText(c));
		Assert.False(LongPathFile.Exists(b));
		LongPathFile.Delete(c);
		Assert.False(File.Exists(c));
		// Deleting a file that is already gone throws FileNotFound, which carries the path that
		// was asked for.
		FileNotFound missing = Assert.Throws<FileNotFound>(() => LongPathFile.Delete(c));
		Assert.Equal(c, missing.Path);
		Directory.Delete(dir, true);
	}

	[Fact]
	public void FSInfoReadsAttributes()
	{
		string dir = Path.Combine(Path.GetTempPath(), "fs" + Guid.NewGuid().ToString("N"));
		Directory.CreateDirectory(dir);
		string file = Path.Combine(dir, ".hidden");
		File.WriteAllText(file, "");
		Assert.True(FSInfo.IsDirectory(dir));
		Assert.False(FSInfo.IsDirectory(dir + "x"));
		Assert.False(FSInfo.IsFile(dir));
		Assert.True(FSInfo.IsFile(file));
		Assert.False(FSInfo.IsFile(file + "x"));
		Entry entry = new Entry(file);
		Assert.Equal(FSInfo.FSI_Type.File, entry.Type);
		// The dot-named file written here is expected to report both Hidden and Archive.
		Assert.True(entry.Hidden);
		Assert.True(entry.Archive);
		Assert.Equal(FSInfo.FSI_Type.Directory, new Entry(dir).Type);
		Entry gone = new Entry(file + "x");
		// Constructing an entry for a missing path succeeds; the IOException comes only when Type
		// is read.
		Assert.Throws<IOException>(() => gone.Type);
		Directory.Delete(dir, true);
		// An empty path is refused in the constructor.
		Assert.Throws<ArgumentNullException>(() => new Entry(""));
	}

	[Fact]
	public void AppQuitEndsMessageLoop()
	{
		App app = new App();
		int passes = 0;
		// The handler counts passes and asks the loop to quit on the third, so RunMessageLoop must
		// return 0 after exactly three passes.
		app.OnMsgLoopPass += (ref WinAPI.MSG m) => { if (++passes == 3) App.Quit(); };
		using (Form form = new Form())
			Assert.Equal(0, app.RunMessageLoop(form));
		Assert.Equal(3, passes);
		// Running the loop records the app as LastExecuted.
		Assert.Same(app, App.LastExecuted);
	}
}
