/*
 * Keeps FS_Entry items in order and casts them back from the untyped list when read by index.
 */
using System.Collections;
using System.Windows.Forms;

namespace melravo
{
	public class FileSystemCollection : System.Collections.CollectionBase
	{
		public void Add(FS_Entry pInfo)
		{
			List.Add(pInfo);
		}

		public FS_Entry this[int index]
		{
			get { return (FS_Entry)List[index]; }
			set { List[index] = value; }
		}
	}
}
