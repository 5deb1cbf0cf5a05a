/*
 * Holds Var items in a CollectionBase list. Add stores each item, the indexer casts it back to
 * Var, and Count hides the base count.
 */
using System.Collections;

namespace melravo
{
	public class VarCollection : CollectionBase
	{
		#region Member functions

		public void Add(Var p)
		{
			this.List.Add(p);
		}

		#endregion

		#region Properties

		public Var this[int i]
		{
			get
			{
				return (Var) this.List[i];
			}
		}

		public new int Count
		{
			get
			{
				return this.List.Count;
			}
		}

		#endregion
	}
}
