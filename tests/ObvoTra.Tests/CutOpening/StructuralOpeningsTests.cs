using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Autodesk.Revit.DB;
using ObvoTra.CutOpening.Structural;
using ObvoTra.CutOpening.Structural.Forms.StructuralOpening.ViewModels;
using ObvoTra.CutOpening.Structural.Forms.StructuralOpenings;
using ObvoTra.CutOpening.Structural.Models.Collections;
using ObvoTra.CutOpening.Structural.Models.CuttingElements;
using ObvoTra.CutOpening.Structural.Models.Pair;
using ObvoTra.Geometry;
using ObvoTra.CutOpening.Structural.Persistance.StructuralOpeningsConfig;
using ObvoTra.ElementExtentions;
using Xunit;

namespace ObvoTra.Tests.CutOpening
{
    [Collection("ApplicationData")]
    public class StructuralOpeningsTests : OpeningsScene
    {
        public StructuralOpeningsTests() : base(false)
        {
        }

        private StructuralOpeningsSettingsMainViewModel LoadedViewModel()
        {
            var vm = new StructuralOpeningsSettingsMainViewModel(new DocumentContainer(_uiApp), StructuralOpeningsSettings.ConstructRepository());
            vm.ViewLoaded();
            return vm;
        }

        [Fact]
        public void SettingsWrittenOnClose_AreReadBackByTheNextViewModel()
        {
            var vm = LoadedViewModel();
            vm.Settings.AutoJoinStructuralOpenings = true;
            vm.StructureDistance.InsertionSettings.MaximumDistanceBetweenArchAndStruct = 0.5;
            bool? result = null;
            vm.Close += accepted => result = accepted;

            Assert.True(vm.CanClose(null));
            vm.CloseView(true);

            var next = LoadedViewModel();
            Assert.True(result);
            Assert.True(next.Settings.AutoJoinStructuralOpenings);
            Assert.Equal(0.5, next.StructureDistance.InsertionSettings.MaximumDistanceBetweenArchAndStruct);
        }

        [Fact]
        public void NegativeDistanceKeepsTheWindowOpen_AndACancelledCloseWritesNothing()
        {
            var vm = LoadedViewModel();
            vm.Settings.AutoJoinDistance = -1;
            Assert.False(vm.CanClose(null));

            vm.Settings.AutoJoinDistance = 2;
            vm.CloseView(false);

            Assert.Equal(0, LoadedViewModel().Settings.AutoJoinDistance);
        }

        // cStructuralOpenings: an architectural wall 1 ft thick along X (y from -0.5 to 0.5) with the openings
        // (1.2 x 0.7 ft) of stored MEP pairs for ducts along Y at z = 3, and a structural wall behind it.
        private new FormInsertModifyStructuralOpenings _form;

        private Element AddWall(double fromY, double toY, bool structural)
        {
            var wall = _doc.AddElement(new Element { Category = new Category(BuiltInCategory.OST_Walls), BoundingBox = new BoundingBoxXYZ { Min = new XYZ(0, fromY, 0), Max = new XYZ(20, toY, 10) } });
            wall.get_Parameter(BuiltInParameter.WALL_STRUCTURAL_SIGNIFICANT).Set(structural ? 1 : 0);
            return wall;
        }

        private void StoreMepOpenings(Element wall, params double[] xs) => StoreMepPairs(wall, xs, new double[0]);

        /// <summary>
        /// Stored MEP pairs placing an opening (with the openings' shape parameter) or a fire damper (a duct accessory without it).
        /// </summary>
        private void StoreMepPairs(Element wall, double[] openingsAt, double[] dampersAt)
        {
            var pairs = openingsAt.Concat(dampersAt).Select(x =>
            {
                var duct = _doc.AddElement(new Element { Category = new Category(BuiltInCategory.OST_DuctCurves) });
                var opening = _doc.AddElement(new FamilyInstance { Category = new Category(BuiltInCategory.OST_DuctAccessory), Location = new LocationPoint(new XYZ(x, 0, 3)) });
                if (openingsAt.Contains(x))
                {
                    opening.SetParameter(GlobalParametersOpenings.ParameterShape, 0);
                    opening.SetParameter("Width", 1.2);
                    opening.SetParameter("Height", 0.7);
                }
                return new ElementPair
                {
                    CuttingElement = new CuttingElement { Id = duct.Id.Value, LocationLine = new LinePoints(new XYZ(x, -5, 3), new XYZ(x, 5, 3)) },
                    HostElement = new HostElement { Id = wall.Id.Value },
                    OpeningId = opening.Id.Value
                };
            }).ToList();
            ElementPairCollection.SavePairs(_doc, pairs);
        }

        private StructuralOpeningsShowManger Run(double maximumDistance, bool autoJoin = false, double joinDistance = 0)
        {
            StructuralOpeningsSettings.ConstructRepository().Save(new InsertOpeningsSettings
            {
                MaximumDistanceBetweenArchAndStruct = maximumDistance,
                AutoJoinStructuralOpenings = autoJoin,
                AutoJoinDistance = joinDistance
            });
            return new StructuralOpeningsShowManger(_uiApp, null);
        }

        private bool Init(StructuralOpeningsShowManger manager)
        {
            bool result = manager.InitFormData(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Library", "Metric"));
            _form = (FormInsertModifyStructuralOpenings)manager.formInsertModifyOpenings;
            return result;
        }

        /// <summary>
        /// Presses OK on the shown form, closing each message it opens (the last one closes the form).
        /// </summary>
        private void Ok()
        {
            _form.Show();
            Application.DoEvents();
            AnsweringDialogs(_form.bidData.ButtonOK.PerformClick);
        }

        private List<FamilyInstance> StructuralOpenings(Element host) => Openings().FindAll(o => o.Host == host);

        private List<ElementPair> StoredStructural() => StructuralElementPairCollection.ExtractExistingStructuralPairsFromDocument(new DocumentContainer(_uiApp));

        [Fact]
        public void StructuralRun_ListsTheWallOpeningsPairWithTheStructuralWallBehind_NotADampersOne_AndOkInsertsAndStoresIt()
        {
            var architectural = AddWall(-0.5, 0.5, false);
            var structural = AddWall(0.6, 1.4, true);
            StoreMepPairs(architectural, new[] { 5.0 }, new[] { 10.0 });
            var manager = Run(0.2);

            Assert.True(Init(manager));
            var listed = _form.bidData.COData.ReadPairs.Single();
            Assert.Equal(structural.Id.Value, listed.HostElement.Id);
            Assert.Single(_form.bidData.CollectCuttingElementRows());
            Ok();

            var opening = StructuralOpenings(structural).Single();
            Assert.True(((LocationPoint)opening.Location).Point.IsAlmostEqualTo(new XYZ(5, 1, 3)));
            Assert.Equal((1.2, 0.7, 0.8), (Math.Round(opening.LookupParameter("Width").AsDouble(), 9), Math.Round(opening.LookupParameter("Height").AsDouble(), 9), Math.Round(opening.LookupParameter("Depth").AsDouble(), 9)));
            var stored = StoredStructural();
            Assert.Equal((opening.Id.Value, structural.Id.Value), (stored[0].OpeningId, stored[0].HostElement.Id));
            Assert.Equal(2, Stored().Count);
        }

        [Fact]
        public void StructuralElementBeyondTheDistance_GivesNoPair()
        {
            var architectural = AddWall(-0.5, 0.5, false);
            AddWall(1.0, 1.8, true);
            StoreMepOpenings(architectural, 5);

            Assert.False(Init(Run(0.2)));
            Assert.Empty(_form.bidData.COData.ReadPairs);
        }

        [Fact]
        public void TwoStructuralOpeningsCloserThanTheJoinDistance_AreJoinedWithAutoJoin()
        {
            var architectural = AddWall(-0.5, 0.5, false);
            var structural = AddWall(0.6, 1.4, true);
            StoreMepOpenings(architectural, 5, 6.5);
            Assert.True(Init(Run(0.2, true, 0.5)));
            Assert.Equal(2, _form.bidData.COData.ReadPairs.Count);

            Ok();

            var joined = StructuralOpenings(structural).Single();
            Assert.Equal(2.7, joined.LookupParameter("Width").AsDouble(), 9);
            Assert.True(((LocationPoint)joined.Location).Point.IsAlmostEqualTo(new XYZ(5.75, 1, 3)));
            var stored = StoredStructural().Single();
            Assert.Equal((joined.Id.Value, 2), (stored.OpeningId, stored.SubElementPairs.Count));
        }
    }
}
