using Autodesk.Revit.DB;
using ObvoTra.BimCore.Enums;

namespace ObvoTra.BimCore.Models.Parameters
{
    /// <summary>
    /// A parameter known by its uid and name.
    /// </summary>
    public class ParamInfo
    {
        public ParamInfo() { }

        public ParamInfo(string uid, string name)
        {
            Uid = uid;
            Name = name;
        }

        public string Uid { get; set; }
        public string Name { get; set; }
        public ParameterSource Source { get; set; }
        public StorageType ParamStorageType { get; set; }
        public bool IsReadOnly { get; set; }
    }
}
