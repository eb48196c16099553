/*
 * Bundles a list view item with a current index, a default index and a check flag, so that a list
 * of these records can be sorted by default index.
 */
namespace ObvoTra.Revit.Extentions.Common.Controls
{
    using System.Windows.Forms;

    public class ListViewFieldsOrderListClass
    {
        public ListViewItem clone;
        public int currentIndex;
        public int defaultIndex;
        public bool check;

        /// <summary>
        /// Stores each argument as given; no value is checked or changed.
        /// </summary>
        public ListViewFieldsOrderListClass(ListViewItem clone, int currentIndex, int defaultIndex, bool check)
        {
            this.clone = clone;
            this.currentIndex = currentIndex;
            this.defaultIndex = defaultIndex;
            this.check = check;
        }
    }
}
