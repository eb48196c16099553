/*
 * Holds a Revit document, its container and the opening-insertion settings for a
 * structure-distance view to bind to; settings are assigned through the base class's SetProperty.
 */
using ObvoTra.CutOpening.Structural.Persistance.StructuralOpeningsConfig;
using ObvoTra.ElementExtentions;
using ObvoTra.Wpf.Extensions.Base;
using Autodesk.Revit.DB;

namespace ObvoTra.CutOpening.Structural.Forms.StructuralOpening.ViewModels
{
    public class StructureDistanceControlViewModel : ViewModelBase
    {
        public Document Doc { get; set; }
        public DocumentContainer DocH { get; set; }
        public InsertOpeningsSettings InsertionSettings { get => _insertionSettings; set => SetProperty(ref _insertionSettings, value); }
        private InsertOpeningsSettings _insertionSettings = new InsertOpeningsSettings();
        /// <summary>
        /// docH must not be null because Doc is read from it, and the given settings replace the
        /// default instance made by the field initializer.
        /// </summary>
        public StructureDistanceControlViewModel(DocumentContainer docH, InsertOpeningsSettings insertionSettings)
        {
            DocH = docH;
            Doc = docH.Doc;
            InsertionSettings = insertionSettings;
        }
    }
}
