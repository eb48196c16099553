using System;
using System.Collections.Generic;
using Autodesk.Revit.DB;
using ObvoTra.CutOpening.Structural.Models.Pair;
using ObvoTra.ElementExtentions;

namespace ObvoTra.CutOpening.Structural.Models.Collections
{
    /// <summary>
    /// The pairs of structural openings (an architectural opening and the structural element behind it)
    /// stored in the Revit document, apart from the MEP pairs, as ElementPairCollection stores those.
    /// </summary>
    public static class StructuralElementPairCollection
    {
        private static readonly Guid SchemaGuid = new Guid("C3F1D8A4-6B2E-4E7A-9F05-1D4B7A2C8E93");
        private const string FieldName = "StructuralElementPairs";

        /// <summary>
        /// The structural pairs stored in the document, without their elements resolved; empty when none are stored.
        /// </summary>
        public static List<ElementPair> ExtractExistingStructuralPairsFromDocument(DocumentContainer docH)
        {
            return ExtractExistingStructuralPairsFromDocument(docH.CurrentProjectDocument);
        }

        private static List<ElementPair> ExtractExistingStructuralPairsFromDocument(Document doc)
        {
            return ElementPairCollection.ExtractStoredPairs(doc, SchemaGuid, FieldName);
        }

        /// <summary>
        /// Stores the structural pairs in the document in place of the ones stored before.
        /// </summary>
        public static void SavePairs(Document doc, List<ElementPair> pairs)
        {
            ElementPairCollection.StorePairs(doc, pairs, SchemaGuid, "ObvoTraStructuralElementPairs", FieldName);
        }

        /// <summary>
        /// Stores the structural pairs merged into the ones stored before (see ElementPairUtils.MergePairs).
        /// </summary>
        public static void SaveElementPairsWithUpdateExisting(Document doc, List<ElementPair> pairs)
        {
            SavePairs(doc, ElementPairUtils.MergePairs(ExtractExistingStructuralPairsFromDocument(doc), pairs));
        }

        /// <summary>
        /// Erases the stored structural pairs, so that a later extract gives none.
        /// </summary>
        public static void DeleteElementPairsData(Document doc)
        {
            ElementPairCollection.DeleteStoredPairs(doc, SchemaGuid);
        }

        /// <summary>
        /// Sets each structural pair's opening, architectural opening and structural host to the document's
        /// element of that id, or null when it is gone (as BimParser does for the MEP pairs).
        /// </summary>
        public static void CollectElementsForStructuralOpeningElementPairs(this DocumentContainer docH, List<ElementPair> pairs)
        {
            new BimParser(docH).CollectElementsForElementPairs(pairs);
        }
    }
}
