using System.Reflection;
using System.Windows.Forms;

namespace melravo
{
	/// <summary>
	/// ListView with a single selected index, in the manner of a ListBox
	/// </summary>
	public class CListView : ListView
	{
		/// <summary>
		/// Turns on double buffering of any list view, so that redrawing many items does not flicker.
		/// </summary>
		public static void EnableLVDblBuf(ListView lv)
		{
			typeof(Control).GetProperty("DoubleBuffered", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(lv, true, null);
		}

		/// <summary>
		/// Index of the first selected item, or -1; setting -1 clears the selection.
		/// </summary>
		public int SelectedIndex
		{
			get { return SelectedIndices.Count > 0 ? SelectedIndices[0] : -1; }
			set
			{
				if (value < 0)
				{
					SelectedItems.Clear();
					return;
				}
				Items[value].Selected = true;
				Items[value].EnsureVisible();
			}
		}

		public int SelectedColumn { get; set; }

		/// <summary>
		/// Index of the first item whose text is the one given, or -1.
		/// </summary>
		public int IndexOf(string text)
		{
			foreach (ListViewItem item in Items)
				if (item.Text == text)
					return item.Index;
			return -1;
		}
	}
}
