using System.Collections;
using System.Windows.Forms;

namespace TFSBuildManager
{
    /// <summary>
    /// Sorts list view items by the text of one column. It starts on column 0 with no order, which
    /// leaves the items as they were added.
    /// </summary>
    public class ListViewColumnSorter : IComparer
    {
        private int sortColumn;
        private SortOrder order;
        private CaseInsensitiveComparer comparer;

        public ListViewColumnSorter()
        {
            sortColumn = 0;
            order = SortOrder.None;
            comparer = new CaseInsensitiveComparer();
        }

        public int Compare(object x, object y)
        {
            if (order == SortOrder.None)
                return 0;

            int result = comparer.Compare(((ListViewItem)x).SubItems[sortColumn].Text, ((ListViewItem)y).SubItems[sortColumn].Text);

            return order == SortOrder.Ascending ? result : -result;
        }

        public int SortColumn
        {
            get { return sortColumn; }
            set { sortColumn = value; }
        }

        public SortOrder Order
        {
            get { return order; }
            set { order = value; }
        }
    }
}
