namespace ObvoTra.ElementExtentions.StorageClasses
{
    /// <summary>
    /// A stored value with its key.
    /// </summary>
    public class KeyValue
    {
        public string Key { get; set; }
        public string Value { get; set; }

        public KeyValue()
        {
        }

        public KeyValue(string key, string value)
        {
            Key = key;
            Value = value;
        }
    }
}
