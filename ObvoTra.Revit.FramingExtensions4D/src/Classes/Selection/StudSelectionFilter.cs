/*
 * Limits interactive Revit picking to family instances whose category id is in
 * GLOBAL_PARAMETERS.allowedCategoriesInt and for which StudInfo.HasStudInfo returns true.
 * AllowReference rejects every reference, so only whole elements can be picked.
 */
using ObvoTra.Revit.FramingExtensions4D.Classes.DataClasses;
using ObvoTra.Revit.MenuBuilder;
using ObvoTra.Utilities.Extensions;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI.Selection;
using System;
using System.Linq;

namespace ObvoTra.Revit.FramingExtensions4D.Classes.Selection
{
    public class StudSelectionFilter : ISelectionFilter
    {
        /// <summary>
        /// Checks go in order: null element, missing category, category id not in the allowed list,
        /// then not a family instance. Any exception, including one thrown by HasStudInfo, is
        /// swallowed and yields false.
        /// </summary>
        public virtual bool AllowElement(Element element)
        {
            try
            {
                if (element is not null)
                {


                    if (element.Category is null)
                    {
                        return false;
                    }

                    if (!GLOBAL_PARAMETERS.allowedCategoriesInt.Contains(element.Category.Id.IntOrLong()))
                    {
                        return false;
                    }

                    if (element is FamilyInstance)
                    {

                        FamilyInstance instance = element as FamilyInstance;
                        try
                        {
                            if (StudInfo.HasStudInfo(instance))
                            {
                                return true;
                            }
                        }
                        catch { }
                        return false;
                    }
                    else
                    {
                        return false;
                    }
                }
            }
            catch { }
            return false;
        }

        public bool AllowReference(Reference refer, XYZ point)
        {
            // Because every reference is rejected, faces, edges and points cannot be picked.
            return false;
        }
    }
}
