/*
 * Orders ListView items by one column's text using a case-insensitive String.Compare, negated for
 * Descending; with any other SortOrder every pair compares equal.
 */
using System;
using System.Collections;
using System.Windows.Forms;

namespace Dranovan.Utils
{
	/// <summary>
	/// Sorts ListView items by the text of one column, ignoring case.
	/// </summary>
	public class ListViewStringColumnSorter : IComparer
	{
		private int column;
		private SortOrder order;

		public ListViewStringColumnSorter(int column, SortOrder order)
		{
			this.column = column;
			this.order = order;
		}

		public int Compare(object x, object y)
		{
			int result = String.Compare(ColumnText((ListViewItem)x), ColumnText((ListViewItem)y), true);
			switch (order)
			{
				case SortOrder.Descending:
					return -result;
				case SortOrder.Ascending:
					return result;
				default:
					return 0;
			}
		}

		private string ColumnText(ListViewItem item)
		{
			// Items lacking that subitem read as empty text, which an ascending sort puts before
			// every non-empty value.
			return (column < item.SubItems.Count) ? item.SubItems[column].Text : String.Empty;
		}
	}
}
