/*
 * Holds xUnit checks on the rest of the melravo library: dialogs, painted controls, logging,
 * registry, download and geometry helpers. Modal dialogs are run through Accepting, whose timer
 * ticks inside the dialog's own message loop and presses OK. UI.Run wraps calls whose message
 * boxes the tests read back from UI.Messages. Files, folders and registry names get fresh GUIDs or
 * temp paths so that runs do not share state.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using melravo;
using melravo.Geometry2D;
using Xunit;

public class MelravoLibraryTests
{
	/// <summary>Presses the OK button of every modal form as it shows; gives the last one pressed.</summary>
	static Form Accepting(Action action)
	{
		// Stays null if no modal form appeared before the action returned.
		Form accepted = null;
		using (Timer timer = new Timer { Interval = 50 })
		{
			timer.Tick += delegate
			{
				// ToList takes a snapshot, as pressing OK closes the form and changes
				// Application.OpenForms during the loop.
				foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToList())
				{
					accepted = f;
					(f.AcceptButton ?? f.Controls.OfType<IButtonControl>().First(b => b.DialogResult == DialogResult.OK)).PerformClick();
				}
			};
			timer.Start();
			action();
		}
		return accepted;
	}

	[Fact]
	public void AboutOpensAndClosesWithOk()
	{
		Form shown = Accepting(() => About.Create("Title", "Text"));
		Assert.Equal("About Title", shown.Text);
		Assert.Equal(DialogResult.OK, shown.DialogResult);
		// Closing the dialog through OK also disposes it.
		Assert.True(shown.IsDisposed);
	}

	[Fact]
	public void ProgressBarPaintsChunks()
	{
		XPProgressBar bar = new XPProgressBar { Size = new Size(100, 23) };
		Color chunk = Color.FromArgb(0, 0, 255);
		foreach (int value in new[] { 0, 50, 100 })
		{
			bar.Value = value;
			Bitmap bmp = new Bitmap(100, 23);
			bar.DrawToBitmap(bmp, new Rectangle(0, 0, 100, 23));
			// Counts the blue pixels on row 10 between x = 3 and 96. The test expects 0 at value
			// 0, 48 at value 50, and all 94 at value 100.
			int chunks = Enumerable.Range(3, 94).Count(x => bmp.GetPixel(x, 10).ToArgb() == chunk.ToArgb());
			Assert.Equal(value == 0 ? 0 : value == 50 ? 48 : 94, chunks);
		}
		// A value above Maximum (100) throws instead of being clamped.
		Assert.Throws<Exception>(() => bar.Value = 101);
		// A minimum above the maximum, or a maximum below the minimum, takes the other bound and the value with it.
		bar.Minimum = 120;
		Assert.Equal(new[] { 120, 120, 120 }, new[] { bar.Minimum, bar.Maximum, bar.Value });
		bar.Maximum = 30;
		Assert.Equal(new[] { 30, 30, 30 }, new[] { bar.Minimum, bar.Maximum, bar.Value });
	}

	[Fact]
	public void ControlsPaintAndAnswer()
	{
		Form form = new XPForm();
		NumericTextBox number = new NumericTextBox { NumericOnly = true, NotEmpty = true };
		CCheckBox check = new CCheckBox { Size = new Size(100, 17), Top = 30 };
		crossbox cross = new crossbox { Size = new Size(100, 17), Top = 50 };
		CustomToolstrip strip = new CustomToolstrip();
		strip.Items.Add("Tool");
		MyToolTip tip = new MyToolTip();
		LineLabel line = new LineLabel { Text = "Line", Top = 70 };
		melravo.Button button = new melravo.Button { Top = 140 };
		form.Controls.AddRange(new Control[] { number, check, cross, line, new xpLabel { Text = "xp", Top = 90 }, new SplitControl { Top = 110 }, strip, button });
		tip.SetToolTip(number, "Numbers");
		MelravoControlTests.ShowAndPaint(form, () =>
		{
			number.Text = "42";
			// NotEmpty turns cleared text into "0".
			Assert.Equal(42, number.Value);
			number.Text = "";
			Assert.Equal("0", number.Text);
			System.Reflection.MethodInfo keyPress = typeof(Control).GetMethod("OnKeyPress", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic);
			// With NumericOnly set, 'x' is marked handled and so rejected, while the digit and the
			// decimal point pass through.
			Assert.Equal(new[] { true, false, false }, new[] { 'x', '7', '.' }.Select(c =>
			{
				KeyPressEventArgs e = new KeyPressEventArgs(c);
				keyPress.Invoke(number, new object[] { e });
				return e.Handled;
			}));
			check.Checked = true;
			Assert.Equal(CCheckBox.CState.Checked, check.CheckState);
			// The check box's mouse events reach their subscribers.
			int raised = 0;
			check.MouseEnter += delegate { raised++; };
			check.MouseMove += delegate { raised++; };
			check.MouseDown += delegate { raised++; };
			check.MouseUp += delegate { raised++; };
			check.MouseLeave += delegate { raised++; };
			foreach (string handler in new[] { "OnMouseEnter", "OnMouseMove", "OnMouseDown", "OnMouseUp", "OnMouseLeave" })
				typeof(Control).GetMethod(handler, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
					.Invoke(check, new object[] { handler.EndsWith("Enter") || handler.EndsWith("Leave") ? EventArgs.Empty : new MouseEventArgs(MouseButtons.Left, 1, 5, 5, 0) });
			Assert.Equal(5, raised);
			// A button paints in its new BackColor.
			button.BackColor = Color.Red;
			Bitmap shot = new Bitmap(button.Width, button.Height);
			button.DrawToBitmap(shot, new Rectangle(Point.Empty, button.Size));
			// Pixel (0, 0) takes the new BackColor, so the button does not paint its own edge
			// colour there.
			Assert.Equal(Color.Red.ToArgb(), shot.GetPixel(0, 0).ToArgb());
			Assert.False(cross.ThreeStates);
		});
		// After a custom palette is set, resetting brings back the default Form colour 236, 233,
		// 216.
		PaletteManager.Current = new Palette();
		PaletteManager.ResetPaletteToDefault();
		Assert.Equal(Color.FromArgb(236, 233, 216), PaletteManager.Current.Form);
	}

	[Fact]
	public void PathSelectAndMessageBoxes()
	{
		using (frmPathSelect select = new frmPathSelect(true) { Message = "Pick" })
		{
			Accepting(() => Assert.Equal(DialogResult.OK, select.ShowDialog()));
			// With the path-select form in that mode, OK gives C:\ when the user chose nothing.
			Assert.Equal(@"C:\", select.FolderPath);
		}
		// Under UI.Run, a question box answers Cancel, and an error box is recorded with an
		// "Error: " prefix.
		UI.Run(() => Assert.Equal(DialogResult.Cancel, MBox.QBox("Sure?")));
		UI.Run(() => MBox.Error("Broken"));
		Assert.Equal(new[] { "Error: Broken" }, UI.Messages);
	}

	[Fact]
	public void LogWritesHeaderLinesAndFooter()
	{
		// A new GUID folder for each run, so an old test.log can never be read back.
		Log log = new Log { LogFolder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N")), ApplicationInfo = new AssemblyInfo(typeof(Log)) };
		log.OpenLog("test.log", false);
		log.WriteLineF("value {0}", 7);
		// Writing after CloseLog throws, so closing releases the writer.
		Assert.Throws<NullReferenceException>(() => { log.CloseLog(); log.Write("late"); });
		string[] lines = File.ReadAllLines(log.LogFolder + "test.log");
		// The text after the last comma is cut off, so only the fixed start of the header is
		// compared.
		Assert.EndsWith(" - Log Begin melravo, 1.0.0.0, ", lines[0].Substring(0, lines[0].LastIndexOf(',') + 2));
		Assert.EndsWith(" - value 7", lines[1]);
		Assert.EndsWith(" - End of Log.", lines[2]);
		Assert.Equal("1.0.0.0", new AssemblyInfo(typeof(Log)).AssemblyVersion);
	}

	[Fact]
	public void RegistryKeepsValues()
	{
		// A unique key name, so the value starts unset: the first read gets the default "none".
		REGISTRYMANAGER registry = new REGISTRYMANAGER("tests" + Guid.NewGuid().ToString("N"));
		Assert.Equal("none", registry.GetKeyValue(REGISTRYMANAGER.KeyName_VersionNumber, "none"));
		UI.Run(() => Assert.True(registry.SetKeyValue(REGISTRYMANAGER.KeyName_VersionNumber, "1.2", Microsoft.Win32.RegistryValueKind.String)));
		// A successful write shows no message box.
		Assert.Empty(UI.Messages);
		Assert.Equal("1.2", registry.GetKeyValue(REGISTRYMANAGER.KeyName_VersionNumber, "none"));
	}

	[Fact]
	public void DownloadCopiesAndReportsCompletion()
	{
		// The temp file, used as a file URI, lets the download run without a network.
		string source = Path.GetTempFileName(), target = source + ".copy";
		File.WriteAllText(source, "payload");
		System.Net.Download download = new System.Net.Download();
		bool done = false;
		download.OnDownloadComplete += () => done = true;
		download.Start(new Uri(source), target);
		// Waits at most 100 × 50 ms = 5 s, pumping messages so the completion event can be
		// handled.
		for (int i = 0; i < 100 && !done; i++) { Application.DoEvents(); System.Threading.Thread.Sleep(50); }
		Assert.True(done);
		Assert.Equal("payload", File.ReadAllText(target));
		// A failed transfer is shown, not reported as complete.
		done = false;
		UI.Run(() =>
		{
			download.Start(new Uri(source + ".missing"), target + "2");
			for (int i = 0; i < 100 && UI.Messages.Count == 0; i++) { Application.DoEvents(); System.Threading.Thread.Sleep(50); }
		});
		// A failed transfer shows exactly one error box and never raises OnDownloadComplete.
		Assert.StartsWith("Error: ", UI.Messages.Single());
		Assert.False(done);
	}

	[Fact]
	public void GeometryAndImageHelpers()
	{
		// From (2, 3) to (4, 7): gradient 4 / 2 = 2, intercept 3 − 2 × 2 = −1, and length √(2² +
		// 4²) = √20.
		Line line = new Line(2, 3, 4, 7);
		Assert.Equal(2.0, line.Gradiant);
		Assert.Equal(-1.0, line.YIntercept);
		Assert.Equal(Math.Sqrt(20), line.Magnitude, 6);
		Circle circle = new Circle(0, 0, 10);
		// A radius of 10 at 90 degrees gives the point (10, 0).
		Assert.Equal(new Point(10, 0), circle.CalculateXYAt(90));
		// 15 seconds map to 90 degrees, which is 6 degrees per second.
		Assert.Equal(90.0, Circle.SecondsToDegrees(15));

		Bitmap wall = new Bitmap(20, 10);
		wall.SetPixel(12, 3, Color.Red);
		// A 20 × 10 image in 8 × 8 tiles gives 3 columns × 2 rows = 6 tiles. The red pixel at (12,
		// 3) falls in tile 1 at (12 − 8, 3) = (4, 3).
		ImageWall tiles = new ImageWall(wall, 8, 8);
		Assert.Equal(6, tiles.Images.Count);
		Assert.Equal(Color.Red.ToArgb(), ((Bitmap)tiles.Images[1]).GetPixel(4, 3).ToArgb());

		Rectangle region = new Rectangle(0, 0, 10, 11);
		RectangleF top, bottom;
		// A height of 11 splits by integer halving, so the bottom half starts at y = 5 with height
		// 5.
		GDI.SplitRectH(ref region, out top, out bottom);
		Assert.Equal(new RectangleF(0, 5, 10, 5), bottom);
		Rectangle empty = Rectangle.Empty;
		Assert.Throws<NullReferenceException>(() => GDI.SplitRectH(ref empty, out top, out bottom));
		// Darkening by 16 percent gives 200 × 0.84 = 168 and 100 × 0.84 = 84.
		Assert.Equal(Color.FromArgb(168, 84, 0), GDI.DarkenColor(Color.FromArgb(200, 100, 0), 16));
		// Lightening by 50 percent moves each channel halfway to 255 and drops the fraction: 100
		// gives 177, and 0 gives 127. Amounts over 100 throw.
		Assert.Equal(Color.FromArgb(177, 255, 127), GDI.LightenColor(Color.FromArgb(100, 255, 0), 50));
		Assert.Throws<ArgumentOutOfRangeException>(() => GDI.LightenColor(Color.Red, 101));
		using (Graphics g = Graphics.FromImage(wall))
			Assert.Equal(new Point(50, 0), GDI.CentralText("", SystemFonts.DefaultFont, 100, 0, g));
	}
}
