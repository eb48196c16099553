using System;
using ObvoTra.CutOpening.Structural.Persistance.StructuralOpeningsConfig;
using ObvoTra.ElementExtentions;
using ObvoTra.Wpf.Extensions.Base;

namespace ObvoTra.CutOpening.Structural.Forms.StructuralOpening.ViewModels
{
    /// <summary>
    /// The structural openings settings window: reads the settings when the view loads and writes them back on close.
    /// </summary>
    public class StructuralOpeningsSettingsMainViewModel : ViewModelBase
    {
        private readonly StructuralOpeningsSettings _repository;
        private InsertOpeningsSettings _settings = new InsertOpeningsSettings();
        private StructureDistanceControlViewModel _structureDistance;

        public StructuralOpeningsSettingsMainViewModel(DocumentContainer docH, StructuralOpeningsSettings repository)
        {
            DocH = docH;
            _repository = repository;
        }

        /// <summary>
        /// Raised with the dialog result when the view model closes its view.
        /// </summary>
        public event Action<bool> Close;

        public DocumentContainer DocH { get; }

        public InsertOpeningsSettings Settings { get => _settings; set => SetProperty(ref _settings, value); }

        public StructureDistanceControlViewModel StructureDistance { get => _structureDistance; set => SetProperty(ref _structureDistance, value); }

        public void ViewLoaded()
        {
            Settings = _repository.Read();
            StructureDistance = new StructureDistanceControlViewModel(DocH, Settings);
        }

        /// <summary>
        /// Distances cannot be negative.
        /// </summary>
        public bool CanClose(object parameter)
        {
            return Settings.AutoJoinDistance >= 0 && Settings.MaximumDistanceBetweenArchAndStruct >= 0;
        }

        /// <summary>
        /// Accepted settings are written back to the repository.
        /// </summary>
        public void CloseView(bool accepted)
        {
            if (accepted)
            {
                _repository.Save(Settings);
            }
            Close?.Invoke(accepted);
        }
    }
}
