/*
 * Orders field records by default index, smallest first.
 */
namespace ObvoTra.Revit.Extentions.Common.Controls
{
    using System;
    using System.Collections.Generic;

    public class ListViewItemSorterForDefaultIndexes : IComparer<ListViewFieldsOrderListClass>
    {
        public int Compare(ListViewFieldsOrderListClass first, ListViewFieldsOrderListClass second)
        {
            // For example, 2 against 5 gives a negative result; a null argument throws
            // NullReferenceException.
            return first.defaultIndex.CompareTo(second.defaultIndex);
        }
    }
}
