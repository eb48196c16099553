/*
 * Captures a type's name, family name, UID, width and depth from a CommonTypeInfoBase, a
 * SerializedType or raw values, for a type recorded in configuration but absent from the current
 * project. The two IsEqaulTo overloads match it against either source shape using only name,
 * family name and UID, so width and depth never affect a match.
 */
using ObvoTra.Revit.FramingExtensions4D.Classes.DataClasses.DefaultConfig.OpeningModel.Configurations.LayeredTypes;
using Autodesk.Revit.DB;

#nullable enable
namespace ObvoTra.Revit.FramingExtensions4D.Classes.DataClasses.DefaultConfig
{
    public class OriginalTypeInfoNotFoundInCurrentProject
    {
        public string? TypeName { get; set; }//in theory it shouldn't be null, but the deserialization could change this
        /// <summary>
        /// Has no setter, so it can only be assigned during construction.
        /// </summary>
        public string? TypeFamilyName { get; }
        public string? TypeUID { get; set; }
        public double Width { get; set; }
        public double Depth { get; set; }

        public OriginalTypeInfoNotFoundInCurrentProject(CommonTypeInfoBase commonTypeInfo)
        {
            TypeName = commonTypeInfo.TypeName;
            TypeFamilyName = commonTypeInfo.TypeFamilyName;
            TypeUID = commonTypeInfo.TypeUID;
            Width = commonTypeInfo.Width;
            Depth = commonTypeInfo.Depth;
        }

        public OriginalTypeInfoNotFoundInCurrentProject(SerializedType commonTypeInfo)
        {
            TypeName = commonTypeInfo.TypeName;
            TypeFamilyName = commonTypeInfo.TypeFamilyName;
            TypeUID = commonTypeInfo.TypeUID;
            Width = commonTypeInfo.Width;
            Depth = commonTypeInfo.Depth;
        }

        /// <summary>
        /// The family name parameter comes before the type name, which is the reverse of the
        /// property order, so positional callers must keep that order.
        /// </summary>
        public OriginalTypeInfoNotFoundInCurrentProject(
            string? typeFamilyName,
            string? typeName,
            string? typeUid,
            double width,
            double depth)
        {
            TypeFamilyName = typeFamilyName;
            TypeName = typeName;
            TypeUID = typeUid;
            Width = width;
            Depth = depth;
        }

        public bool IsEqaulTo(CommonTypeInfoBase commonTypeInfo)
        {
            // A null argument gives false. String == compares ordinally, so names differing only
            // in case do not match, while two null values count as equal.
            return commonTypeInfo != null &&
                   commonTypeInfo.TypeName == TypeName &&
                   commonTypeInfo.TypeFamilyName == TypeFamilyName &&
                   commonTypeInfo.TypeUID == TypeUID;
        }

        public bool IsEqaulTo(SerializedType commonTypeInfo)
        {
            return !(commonTypeInfo is null) &&
                   commonTypeInfo.TypeName == TypeName &&
                   commonTypeInfo.TypeFamilyName == TypeFamilyName &&
                   commonTypeInfo.TypeUID == TypeUID;
        }
    }
}
#nullable disable
