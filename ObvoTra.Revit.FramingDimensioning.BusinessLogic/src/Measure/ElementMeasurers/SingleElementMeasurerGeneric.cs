/*
 * Measures one Revit element by building a new ElementMeasurerGeneric on each call from the stored
 * document container, rule, dimension type repository and optional view. The rule's dimension type
 * is looked up by id and set on that measurer's dimensioner before the element is measured.
 */
using Autodesk.Revit.DB;

using ObvoTra.Common.ValueProviders.Implementations;
using ObvoTra.Common.ValueProviders.Interfaces;
using ObvoTra.ElementExtentions;
using ObvoTra.Revit.FramingDimensioning.BusinessLogic.Model.Rule;
using ObvoTra.Revit.FramingDimensioning.DataAccess.Repositories;

using System.Collections.Generic;

namespace ObvoTra.Revit.FramingDimensioning.BusinessLogic.Measure.ElementMeasurers
{
    public class SingleElementMeasurerGeneric : IElementMeasurer<Element>
    {
        DocumentContainer _docH;
        ElementMeasureRule _measurementRule;
        DimensionTypesRepository _dimensionTypeProvider;
        View _view;

        public SingleElementMeasurerGeneric(DocumentContainer docH,
            ElementMeasureRule rule,
            DimensionTypesRepository dimensionTypeProvider,
            View view)
        {
            _docH = docH;
            _measurementRule = rule;
            _dimensionTypeProvider = dimensionTypeProvider;
            _view = view;
        }

        public IEnumerable<Dimension> Measure(Element item)
        {
            // Stays null when item is null, so callers get null rather than an empty sequence.
            IList<Dimension> dimensions = null;
            if (item != null)
            {
                ElementMeasurerGeneric elementMeasurer = null;
                // With no view, the measurer is built from the UI document alone, yet the null
                // view is still passed to MeasureElement below.
                if (_view != null)
                {
                    elementMeasurer = new ElementMeasurerGeneric(_docH.UiDoc, new QuickProvider<View>(_view));
                }
                else
                {
                    elementMeasurer = new ElementMeasurerGeneric(_docH.UiDoc);
                }
                // Set before MeasureElement is called on the same measurer instance.
                elementMeasurer.Dimensioner.DimensionType = _dimensionTypeProvider.GetDimensionType(_measurementRule.DimensionType.Id);
                dimensions = elementMeasurer.MeasureElement(item, _measurementRule, _view);
            }
            return dimensions;
        }
    }
}
