/*
 * Keeps a list of pairs, each linking a related Revit element to an inserted one; pairs can be
 * added and removed again by the inserted element's UniqueId.
 */
using System.Collections.Generic;
using Autodesk.Revit.DB;

namespace ObvoTra.ElementExtentions.StorageClasses
{
    public class InsertedElementData
    {
        public List<InsertedElementDataItem> Items;

        public InsertedElementData ()
        {
            Items = new List<InsertedElementDataItem>();
        }

        /// <summary>
        /// Builds a pair from both elements and adds it through the other overload, then returns
        /// it.
        /// </summary>
        public InsertedElementDataItem AddItem(Element RelatedElement, Element InsertedElement)
        {
            InsertedElementDataItem item = new InsertedElementDataItem();
            item.RelatedElement = RelatedElement;
            item.InsertedElement = InsertedElement;
            AddItem(item);
            return item;
        }


        public void AddItem(InsertedElementDataItem item)
        {
            // Items is a public field and may have been set to null from outside, so it is
            // recreated before adding.
            if (Items == null)
            {
                Items = new List<InsertedElementDataItem>();
            }
            Items.Add(item);
        }

        /// <summary>
        /// Removes only the first pair whose inserted element has the same UniqueId; any later
        /// duplicates stay.
        /// </summary>
        public void Delete(Element Inserted)
        {
            if (Items != null)
            {
                foreach (InsertedElementDataItem item in Items)
                {
                    if (item.InsertedElement.UniqueId == Inserted.UniqueId)
                    {
                        Items.Remove(item);
                        // Returning right after Remove stops the foreach, which would throw if the
                        // list changed mid-loop.
                        return;
                    }
                }
            }
        }
    }
}
