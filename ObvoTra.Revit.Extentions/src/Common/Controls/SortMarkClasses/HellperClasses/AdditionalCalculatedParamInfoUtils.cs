/*
 * Builds placeholder parameter entries that stand for UI choices rather than real model
 * parameters, each keyed by a fixed GUID string and given a localized caption, and offers string
 * checks that recognize those GUIDs when a selected uid comes back.
 */
using ObvoTra.BimCore.Enums;
using ObvoTra.BimCore.Models.Parameters;
using ObvoTra.Revit.Extentions.Utilities;
using ObvoTra.ElementExtentions;
using Autodesk.Revit.DB;

namespace ObvoTra.Revit.Extentions.Common.Controls.SortMarkClasses.HellperClasses
{
    public static class AdditionalCalculatedParamInfoUtils
    {
        /// <summary>
        /// Each string is the key that the matching Is... check compares against, so the factories
        /// and the checks agree only while these values stay unchanged.
        /// </summary>
        public static string ByConfigParamGuid = "6D0E0173-3C21-4896-B996-9FB0F8EF743B";
        public static string CreateSharedParamGuid = "9F2B2CB6-2F4E-4915-B0DB-F47B31083911";
        public static string CalculatedSortMarkParamGuid = "954C61B0-1066-4FE2-89EE-4832D32C8857";

        public static ParamInfo ConstructByConfigurationParamInfo()
        {
            return new ParamInfo(ByConfigParamGuid, TranslationUtilities.GetText("globalCaptionParameterByConfiguration", "<Select Predefined Configuration with Parameter>"));
        }

        public static ParamInfo ConstructCreateSharedParamParamInfo()
        {
            return new ParamInfo(CreateSharedParamGuid, TranslationUtilities.GetText("globalCaptionCreateNewSharedParameterItem", "<Create New Shared Parameter>"));
        }

        /// <summary>
        /// Uses the same GUID as the ParamInfo variant but is flagged Virtual with no storage type,
        /// so either model type can carry the create-new choice.
        /// </summary>
        public static ParameterInfo ConstructCreateSharedParamParameterInfo()
        {
            return new ParameterInfo(TranslationUtilities.GetText("globalCaptionCreateNewSharedParameterItem", "<Create New Shared Parameter>"), StorageType.None)
            {
                Virtual = true,
                Uid = CreateSharedParamGuid,
            };
        }

        /// <summary>
        /// Creates the read-only, calculated Sort Mark Number parameter entry.
        /// </summary>
        public static ParamInfo ConstructSortMarkNumberParameterData()
        {
            // Marked as an integer, project-sourced and read-only value.
            return new ParamInfo
            {
                Uid = CalculatedSortMarkParamGuid,
                Name = TranslationUtilities.GetText("globalCaptionSortMarkNumber", "Sort Mark Number"),
                Source = ParameterSource.Project,
                ParamStorageType = StorageType.Integer,
                IsReadOnly = true
            };
        }
        
        /// <summary>
        /// String == is ordinal and case-sensitive, so a lowercase or brace-wrapped form of the
        /// same GUID returns false, and a null uid also returns false.
        /// </summary>
        public static bool IsByConfigParam(this string uid)
        {
            return uid == ByConfigParamGuid;
        }
        
        public static bool IsCreateSharedParamGuid(this string uid)
        {
            return uid == CreateSharedParamGuid;
        }
        
        public static bool IsCalculatedSortMarkParamGuid(this string uid)
        {
            return uid == CalculatedSortMarkParamGuid;
        }
    }
}
