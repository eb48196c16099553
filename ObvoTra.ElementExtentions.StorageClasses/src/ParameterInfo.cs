using Autodesk.Revit.DB;

namespace ObvoTra.ElementExtentions
{
    /// <summary>
    /// A parameter known by its name and storage type; a virtual one stands for no parameter of the model.
    /// </summary>
    public class ParameterInfo
    {
        public ParameterInfo(string name, StorageType storageType)
        {
            Name = name;
            StorageType = storageType;
        }

        public string Name { get; }
        public StorageType StorageType { get; }
        public bool Virtual { get; set; }
        public string Uid { get; set; }
    }
}
