namespace ObvoTra.Revit.FramingExtensions4D.Classes.DataClasses.DefaultConfig.ViewModel.Noggings
{
    /// <summary>
    /// Rule parameters of one nogging block row; rows after the first are numbered.
    /// </summary>
    public class NoggingBlockVm : IRuleParameterExtendedProvider
    {
        public NoggingBlockVm(string tag, string groupName, StudType studsType, int index)
        {
            TAG = tag;
            GroupName = groupName;
            StudsType = studsType;
            Index = index;
        }

        public string TAG { get; }
        public string GroupName { get; }
        public StudType StudsType { get; }
        public string DisplayName { get; set; }

        /// <summary>
        /// Position of the row, from 0.
        /// </summary>
        public int Index { get; }

        /// <summary>
        /// The row's number as a caption suffix: nothing for the first row, " 2" for the second, and so on.
        /// </summary>
        public string GetIndexString() => Index <= 0 ? "" : " " + (Index + 1);
    }
}
