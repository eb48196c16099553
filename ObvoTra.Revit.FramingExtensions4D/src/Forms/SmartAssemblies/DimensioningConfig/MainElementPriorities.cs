using System.Linq;
using ObvoTra.Revit.FramingExtensions4D.FramingDimensioning.Classes;
using ObvoTra.Wpf.Extensions.ObservableCollections;

namespace ObvoTra.Revit.FramingExtensions4D.Forms.SmartAssemblies.DimensioningConfig
{
    /// <summary>
    /// The views of the main element (front, sides, back) and whether each is dimensioned; front and sides
    /// at first.
    /// </summary>
    public class MainElementPriorities
    {
        public ObservableCollectionEx<DimensionSideAndJoinBetweenItem> Priorities { get; set; } = new ObservableCollectionEx<DimensionSideAndJoinBetweenItem>
        {
            new DimensionSideAndJoinBetweenItem { Position = DimensionElementsInViewPosition.Front, CreateDimensions = true },
            new DimensionSideAndJoinBetweenItem { Position = DimensionElementsInViewPosition.Sides, CreateDimensions = true },
            new DimensionSideAndJoinBetweenItem { Position = DimensionElementsInViewPosition.Back }
        };

        public bool Front() => IsDimensioned(DimensionElementsInViewPosition.Front);

        public bool Side() => IsDimensioned(DimensionElementsInViewPosition.Sides);

        public bool Back() => IsDimensioned(DimensionElementsInViewPosition.Back);

        private bool IsDimensioned(DimensionElementsInViewPosition position) => Priorities.Any(x => x.Position == position && x.CreateDimensions);
    }
}
