namespace ObvoTra.CommonControls.UI.DisplayModel
{
    /// <summary>
    /// A choice of a list: its key, the caption shown and the value it stands for.
    /// </summary>
    public class DisplayModel<T>
    {
        public DisplayModel(string key, string caption, T value)
        {
            Key = key;
            Caption = caption;
            Value = value;
        }

        public string Key { get; }
        public string Caption { get; }
        public T Value { get; }
    }
}
