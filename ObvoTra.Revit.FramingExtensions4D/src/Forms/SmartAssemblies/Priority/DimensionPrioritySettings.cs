using System.Collections.Generic;
using ObvoTra.Wpf.Extensions.Base;

namespace ObvoTra.Revit.FramingExtensions4D.Forms.SmartAssemblies.Priority
{
    /// <summary>
    /// The dimensioned items in order of priority, the one selected, and where notes go.
    /// </summary>
    public class DimensionPrioritySettings
    {
        public List<DimensionPriority> Priority { get; set; } = new List<DimensionPriority>
        {
            new DimensionPriority { Item = DimensionableItemType.TotalDimenison },
            new DimensionPriority { Item = DimensionableItemType.Openings },
            new DimensionPriority { Item = DimensionableItemType.CutOpeningByDepth },
            new DimensionPriority { Item = DimensionableItemType.CutOpeningNonStandart },
            new DimensionPriority { Item = DimensionableItemType.ClosedLoopHoles },
            new DimensionPriority { Item = DimensionableItemType.HostedElements }
        };

        public NotePositioningSettings NotePositioningSettings { get; set; } = new NotePositioningSettings();
    }

    /// <summary>
    /// One kind of dimensioned item in the priority list.
    /// </summary>
    public class DimensionPriority : BindableBase
    {
        private bool _isSelected;
        private DimensionableItemType _item;

        public bool IsSelected
        {
            get => _isSelected;
            set => SetProperty(ref _isSelected, value);
        }

        public DimensionableItemType Item
        {
            get => _item;
            set => SetProperty(ref _item, value);
        }
    }

    /// <summary>
    /// Which sides of a note are underlined, and whether dimension corners are joined.
    /// </summary>
    public class NotePositioningSettings : BindableBase
    {
        private bool _putNoteUnderlines;
        private bool _noteUnderlineTop;
        private bool _noteUnderlineBottom;
        private bool _noteUnderlineLeft;
        private bool _noteUnderlineRight;
        private bool _joinDimensionCorners;

        public bool PutNoteUnderlines { get => _putNoteUnderlines; set => SetProperty(ref _putNoteUnderlines, value); }
        public bool NoteUnderlineTop { get => _noteUnderlineTop; set => SetProperty(ref _noteUnderlineTop, value); }
        public bool NoteUnderlineBottom { get => _noteUnderlineBottom; set => SetProperty(ref _noteUnderlineBottom, value); }
        public bool NoteUnderlineLeft { get => _noteUnderlineLeft; set => SetProperty(ref _noteUnderlineLeft, value); }
        public bool NoteUnderlineRight { get => _noteUnderlineRight; set => SetProperty(ref _noteUnderlineRight, value); }
        public bool JoinDimensionCorners { get => _joinDimensionCorners; set => SetProperty(ref _joinDimensionCorners, value); }
    }
}
