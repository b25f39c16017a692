/*
 * Orders ListViewItems by the text of one sub-item, using NumberCaseInsensitiveComparer for the
 * texts and then keeping, negating or zeroing its result according to Order. Column and order are
 * set through the properties before a sort; while the order is None, every pair compares equal.
 */
using System.Collections;
using System.Windows.Forms;

namespace ListViewSorter
{
    /// <summary>
    /// Compares two ListViewItems by the text of the sub-item in SortColumn.
    /// </summary>
    public class ListViewColumnSorter : IComparer
    {
        private int ColumnToSort;
        private SortOrder OrderOfSort;
        private NumberCaseInsensitiveComparer ObjectCompare;

        public ListViewColumnSorter()
        {
            ColumnToSort = 0;
            OrderOfSort = SortOrder.None;
            ObjectCompare = new NumberCaseInsensitiveComparer();
        }

        /// <summary>
        /// Descending reverses the text comparison and None gives 0.
        /// </summary>
        public int Compare(object x, object y)
        {
            ListViewItem listviewX = (ListViewItem)x;
            ListViewItem listviewY = (ListViewItem)y;

            // Both arguments must be ListViewItems with a sub-item at SortColumn, or the cast or
            // the indexer throws.
            int compareResult = ObjectCompare.Compare(listviewX.SubItems[ColumnToSort].Text, listviewY.SubItems[ColumnToSort].Text);

            if (OrderOfSort == SortOrder.Ascending)
                return compareResult;
            else if (OrderOfSort == SortOrder.Descending)
                return (-compareResult);
            else
                return 0;
        }

        public int SortColumn
        {
            set { ColumnToSort = value; }
            get { return ColumnToSort; }
        }

        public SortOrder Order
        {
            set { OrderOfSort = value; }
            get { return OrderOfSort; }
        }
    }
}
