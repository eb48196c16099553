using System;
using System.Collections.Generic;
using ObvoTra.Common.ValueProviders.Interfaces;
using Autodesk.Revit.DB;
using ObvoTra.ElementUtils;

namespace ObvoTra.BimCore.Services.ElementProviders
{
    /// <summary>
    /// Позволяет получить из базы документа Revit все элементы заданного типа (Type).
    /// </summary>
    public class ElementsProviderOfType : IValueProvider<Document, List<Element>>
    {
        /// <summary>
        /// Set once in the constructor, so every Provide call filters by the same type.
        /// </summary>
        private Type _type;
        public ElementsProviderOfType(Type type)
        {
            _type = type;
        }

        public List<Element> Provide(Document doc)
        {
            // The document and type pass unchanged to CollectorUtils.
            return CollectorUtils.GetElementsOfCategoryClass(doc, _type);
        }
    }
}
