using System.Collections.Generic;
using Autodesk.Revit.DB;
using ObvoTra.Common.ValueProviders.Interfaces;
using ObvoTra.CutOpening.Structural.DTOs;
using ObvoTra.CutOpening.Structural.MepOpenings.BuisnessLogic.OpeningInsertion.Models;
using ObvoTra.CutOpening.Structural.MepOpenings.BuisnessLogic.OpeningJoining.Chain;
using ObvoTra.CutOpening.Structural.MepOpenings.BuisnessLogic.OpeningsUpdater;
using ObvoTra.CutOpening.Structural.MepOpenings.UI.Forms.InsertModifyOpenings;
using ObvoTra.CutOpening.Structural.Models.Collections;
using ObvoTra.CutOpening.Structural.Models.Pair;
using ObvoTra.CutOpening.Structural.Persistance.StructuralOpeningsConfig;
using ObvoTra.Repository.Data.Factory.Interfaces;

namespace ObvoTra.CutOpening.Structural.Forms.StructuralOpenings
{
    /// <summary>
    /// The insert/modify openings form on structural pairs: they are stored apart from the MEP pairs
    /// (StructuralElementPairCollection), and openings join by themselves by the structural openings
    /// settings (AutoJoinStructuralOpenings within AutoJoinDistance).
    /// </summary>
    public class FormInsertModifyStructuralOpenings : FormInsertModifyOpenings
    {
        private readonly InsertOpeningsSettings _settings;

        public FormInsertModifyStructuralOpenings(InsertOpeningsSettings settings,
                                                  IValueProvider<ElementPair, OpeningCreationResult> openingInserter,
                                                  IOpeningProcessorChain autoOpeningJoiner,
                                                  IOpeningProcessorChain openingsJoiner,
                                                  IOpeningProcessorChain openingsUnjoiner,
                                                  IFactory<IOpeningUpdateProvider, OpeningUpdaterFactoryArgs> openingsUpdaterFactory)
            : base(openingInserter, autoOpeningJoiner, openingsJoiner, openingsUnjoiner, openingsUpdaterFactory)
        {
            _settings = settings;
        }

        protected override bool CollectJoineryData()
        {
            bidData.COData.InsertedPairs.ForEach(x => x.JoinerySettings = new JoineryData(0, _settings.AutoJoinDistance, _settings.AutoJoinStructuralOpenings));
            return true;
        }

        protected override void SaveElementPairsWithUpdateExisting(Document doc, List<ElementPair> pairs)
        {
            StructuralElementPairCollection.SaveElementPairsWithUpdateExisting(doc, pairs);
        }

        protected override void SavePairs(Document doc, List<ElementPair> pairs)
        {
            StructuralElementPairCollection.SavePairs(doc, pairs);
        }
    }
}
