/*
 * Holds xUnit checks on the melravo controls, each run in a real form. ShowAndPaint shows the
 * form, pumps its messages, runs the test's assertions while the form is live, and then closes and
 * disposes it. Any exception raised on the UI thread during that time fails the test after
 * cleanup. Protected event methods are called through reflection to fake mouse clicks and key
 * presses.
 */
using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using melravo;
using Xunit;

public class MelravoControlTests
{
	/// <summary>Shows the form, lets it paint, and fails on any exception thrown while it ran.</summary>
	internal static void ShowAndPaint(Form form, Action action = null)
	{
		Exception error = null;
		// Keeps only the first exception. A later one would hide the paint failure that started
		// the chain.
		System.Threading.ThreadExceptionEventHandler handler = (s, e) => error = error ?? e.Exception;
		Application.ThreadException += handler;
		try
		{
			form.Show();
			// Pumps the queued show and paint messages, so errors thrown while painting reach the
			// handler above.
			Application.DoEvents();
			form.Refresh();
			if (action != null) action();
			Application.DoEvents();
		}
		finally
		{
			// The handler is removed before the form closes, so it cannot catch errors from other
			// tests.
			Application.ThreadException -= handler;
			form.Close();
			form.Dispose();
		}
		// Thrown only after cleanup, so a failing test still leaves no open form.
		if (error != null) throw new Exception("Thrown while painting", error);
	}

	[Fact]
	public void SplitButtonSplitClickRaisesEventAndOpensMenu()
	{
		Form form = new Form();
		SplitButton button = new SplitButton();
		CContextMenu menu = new CContextMenu();
		menu.Items.Add("One");
		button.Menu = menu;
		form.Controls.Add(button);
		int splitClicks = 0, clicks = 0;
		bool showMenu = true;
		button.OnSplitClick += (s, e) => { splitClicks++; e.ShowMenu = showMenu; };
		button.Click += delegate { clicks++; };
		// OnMouseClick is protected, so it is called through reflection to simulate clicks at
		// chosen x positions.
		MethodInfo mouseClick = typeof(Control).GetMethod("OnMouseClick", BindingFlags.Instance | BindingFlags.NonPublic);
		Action<int> clickAt = x => mouseClick.Invoke(button, new object[] { new MouseEventArgs(MouseButtons.Left, 1, x, 5, 0) });
		ShowAndPaint(form, () =>
		{
			// Three pixels from the right edge, which falls in the split part of a button of any
			// normal width.
			clickAt(button.Width - 3);
			Assert.Equal(1, splitClicks);
			Assert.True(menu.Visible);
			menu.Close();
			// With ShowMenu now false, the next split click is counted but opens no menu. The
			// click at x = 10 lands on the main part.
			showMenu = false;
			clickAt(button.Width - 3);
			clickAt(10);
			Assert.Equal(new[] { 2, 2 }, new[] { splitClicks, clicks });
		});
	}

	[Fact]
	public void CListViewIndexOfAndSelectedIndex()
	{
		Form form = new Form();
		CListView list = new CListView { View = View.Details, MultiSelect = false, HideSelection = false };
		list.Columns.Add("Token");
		list.Items.AddRange(new[] { new ListViewItem("alpha"), new ListViewItem("beta") });
		form.Controls.Add(list);
		CListView.EnableLVDblBuf(list);
		ShowAndPaint(form, () =>
		{
			// -1 means no selection, and also text that no item has.
			Assert.Equal(-1, list.SelectedIndex);
			Assert.Equal(-1, list.IndexOf("gamma"));
			list.SelectedIndex = list.IndexOf("beta");
			Assert.Equal(1, list.SelectedIndex);
			list.SelectedIndex = -1;
			Assert.Equal(-1, list.SelectedIndex);
		});
	}

	[Fact]
	public void GroupBoxPaintsCurvedFrame()
	{
		Form form = new Form();
		CXPGroupBox box = new CXPGroupBox { Size = new Size(120, 80), TextCaption = "Caption" };
		form.Controls.Add(box);
		CPanel plain = new CPanel { Style = CPanel.PanelStyle.GroupBox, Size = new Size(120, 80) };
		form.Controls.Add(plain);
		ShowAndPaint(form, () =>
		{
			Bitmap bmp = new Bitmap(120, 80);
			box.DrawToBitmap(bmp, new Rectangle(0, 0, 120, 80));
			// At x = 4, mid-height lies on the straight left border. Near the top corner the same
			// column is off the frame, because the corner is curved.
			Assert.Equal(PaletteManager.Current.GroupBox_Border.ToArgb(), bmp.GetPixel(4, 40).ToArgb());
			Assert.NotEqual(PaletteManager.Current.GroupBox_Border.ToArgb(), bmp.GetPixel(4, 4).ToArgb());
			// Makes no assertion. It only checks that the plain group-box style paints without
			// throwing.
			plain.DrawToBitmap(bmp, new Rectangle(0, 0, 120, 80));
		});
	}

	[Fact]
	public void SoundsPlay()
	{
		Sounds.playDing();
		Sounds.playError();
		Sounds.playExclaim();
		Sounds.playCritical();
		Assert.True(Sounds.SoundsLoaded);
	}

	[Fact]
	public void ErrorMessages()
	{
		Error.Code = ErrorCode.FileDoesNotExist;
		Assert.True(Error.IsError);
		Assert.Equal("File does not exist.", Error.Message);
		Error.Code = ErrorCode.None;
		Assert.False(Error.IsError);
		Assert.Equal("", Error.Message);
	}

	[Fact]
	public void WinVerChecks()
	{
		OperatingSystem xp = new OperatingSystem(PlatformID.Win32NT, new Version(5, 1, 2600));
		Assert.True(WinVer.IsOSAtLeast(xp, BasicOSVersion.WindowsXP));
		Assert.False(WinVer.IsOSAtLeast(xp, BasicOSVersion.WindowsVista));
		Assert.True(WinVer.IsOSAtLeast(new OperatingSystem(PlatformID.Win32NT, new Version(6, 1)), BasicOSVersion.Windows7));
		// A null OperatingSystem throws rather than returning false.
		Assert.Throws<NullReferenceException>(() => WinVer.IsOSAtLeast(null, BasicOSVersion.Legacy));
	}
}
