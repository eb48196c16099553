namespace ObvoTra.Revit.Extentions.Common.Controls
{
    using System;
    using System.Collections.Generic;

    public class ListViewItemSorterForDefaultIndexes : IComparer<ListViewFieldsOrderListClass>
    {
        public int Compare(ListViewFieldsOrderListClass index1, ListViewFieldsOrderListClass index2)
        {
            // Sorts ascending by default position. Equal positions count as ties, and a null
            // record throws.
            return index1.defaultIndex.CompareTo(index2.defaultIndex);
        }
    }
}
