using System;
using System.Collections.Generic;
using System.Linq;
using ObvoTra.CutOpening.Structural.Enums;
using ObvoTra.Wpf.Extensions.Base;

namespace ObvoTra.CutOpening.Structural.MepOpenings.MepOpeningsConfig.ConfigClassesVM
{
    /// <summary>
    /// The insulation entries of one kind of element.
    /// </summary>
    public abstract class InsulationGroupVM : BindableBase
    {
        private bool _showNotificationCircle;

        public bool ShowNotificationCircle
        {
            get => _showNotificationCircle;
            set => SetProperty(ref _showNotificationCircle, value);
        }

        /// <summary>
        /// The entry for the insulation thickness (feet). When there is none and the action is AddMissing,
        /// a flagged entry for that thickness is added and given; otherwise null.
        /// </summary>
        public abstract InsulationVM GetApropriateInsulation(double insulationThickness, PerformAction action);

        /// <summary>
        /// Orders the entries by thickness and drops repeated thicknesses, keeping the first.
        /// </summary>
        public abstract void CorrectSettingsIfNeeded();
    }

    public abstract class InsulationGroupVM<T> : InsulationGroupVM where T : InsulationVM, new()
    {
        private const double ThicknessTolerance = 1e-6;

        public List<T> Insulations { get; set; } = new List<T>();

        public override InsulationVM GetApropriateInsulation(double insulationThickness, PerformAction action)
        {
            T insulation = Insulations.FirstOrDefault(x => Math.Abs(x.InsulationThickness - insulationThickness) < ThicknessTolerance);
            if (insulation == null && action == PerformAction.AddMissing)
            {
                insulation = new T { InsulationThickness = insulationThickness, ShowNotificationCircle = true };
                Insulations.Add(insulation);
            }
            return insulation;
        }

        public override void CorrectSettingsIfNeeded()
        {
            var corrected = new List<T>();
            foreach (var insulation in Insulations.OrderBy(x => x.InsulationThickness))
            {
                if (!corrected.Any(x => Math.Abs(x.InsulationThickness - insulation.InsulationThickness) < ThicknessTolerance))
                {
                    corrected.Add(insulation);
                }
            }
            Insulations = corrected;
        }
    }

    public class InsulationDuctsVM : InsulationGroupVM<InsulationDuctVM> { }

    public class InsulationPipesVM : InsulationGroupVM<InsulationPipeVM> { }

    public class InsulationCableTraysVM : InsulationGroupVM<InsulationCableTrayVM> { }

    public class InsulationConduitsVM : InsulationGroupVM<InsulationConduitVM> { }
}
