using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using Autodesk.Revit.DB;
using ObvoTra.CommonControls.HelperClasses;
using ObvoTra.CutOpening.Mui;
using ObvoTra.Licensing;
using ObvoTra.Revit.Extentions.Common.Controls;
using ObvoTra.Revit.Extentions.Common.Controls.SortMarkClasses.HellperClasses;
using ObvoTra.SmartBrowser.Mui;
using ObvoTra.SplitExtentions.HelperClasses;
using Xunit;

namespace ObvoTra.Tests.Libraries
{
    public class TextAndDataTests
    {
        public class Item
        {
            public string Name { get; set; }
            public int Count { get; set; }
        }

        [Fact]
        public void JsonDeserializer_ReadsFileListStringAndUrl_AndWrites()
        {
            var folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
            Directory.CreateDirectory(folder);
            var single = Path.Combine(folder, "item.json");
            var list = Path.Combine(folder, "items.json");
            File.WriteAllText(single, JsonDeserializer<Item>.Serialize(new Item { Name = "a", Count = 1 }));
            File.WriteAllText(list, "[{\"Name\":\"a\",\"Count\":1},{\"Name\":\"b\",\"Count\":2}]");

            Assert.Equal(1, JsonDeserializer<Item>.DeserializeJsonFromPath(single).Count);
            Assert.Equal("b", JsonDeserializer<Item>.DeserializeJsonFromPathList(list)[1].Name);
            Assert.Equal("a", JsonDeserializer<Item>.DeserializeJsonFromUrl(new Uri(single).AbsoluteUri).Name);
            Assert.Equal(3, JsonDeserializer<Item>.DeserializeJson("{\"Count\":3}").Count);
            Assert.Null(JsonDeserializer<Item>.DeserializeJson("not json"));
            Assert.Throws<FileNotFoundException>(() => JsonDeserializer<Item>.DeserializeJsonFromPath(Path.Combine(folder, "missing.json")));
        }

        [Fact]
        public void AdditionalCalculatedParamInfoUtils_ReservedGuidsAndPlaceholders()
        {
            Assert.True(AdditionalCalculatedParamInfoUtils.ByConfigParamGuid.IsByConfigParam());
            Assert.False(AdditionalCalculatedParamInfoUtils.ByConfigParamGuid.ToLowerInvariant().IsByConfigParam());
            Assert.False(((string)null).IsCreateSharedParamGuid());
            Assert.False(AdditionalCalculatedParamInfoUtils.CreateSharedParamGuid.IsCalculatedSortMarkParamGuid());

            var byConfig = AdditionalCalculatedParamInfoUtils.ConstructByConfigurationParamInfo();
            Assert.Equal("<Select Predefined Configuration with Parameter>", byConfig.Name);
            var shared = AdditionalCalculatedParamInfoUtils.ConstructCreateSharedParamParameterInfo();
            Assert.True(shared.Virtual && shared.Uid.IsCreateSharedParamGuid() && shared.StorageType == StorageType.None);
            var sortMark = AdditionalCalculatedParamInfoUtils.ConstructSortMarkNumberParameterData();
            Assert.True(sortMark.Uid.IsCalculatedSortMarkParamGuid() && sortMark.IsReadOnly);
            Assert.Equal(StorageType.Integer, sortMark.ParamStorageType);
        }

        [Fact]
        public void ListViewFields_GroupsTranslateOnlyOutsideEnglish_AndItemsSortByDefaultIndex()
        {
            var culture = Thread.CurrentThread.CurrentUICulture;
            try
            {
                Thread.CurrentThread.CurrentUICulture = new CultureInfo("en-US");
                Assert.Equal("Identity Data", ListViewFieldsTranslation.TranslateGroupField("Identity Data"));
                Thread.CurrentThread.CurrentUICulture = new CultureInfo("de-DE");
                Assert.Equal("Identity Data.", ListViewFieldsTranslation.TranslateGroupField("Identity Data"));
                Assert.Equal("Graphics.", ListViewFieldsTranslation.TranslateGroupField("Graphics"));
                Assert.Equal("Dimensions", ListViewFieldsTranslation.TranslateGroupField("Dimensions"));
            }
            finally
            {
                Thread.CurrentThread.CurrentUICulture = culture;
            }

            var items = new List<ListViewFieldsOrderListClass>
            {
                new ListViewFieldsOrderListClass(new ListViewItem("b"), 0, 2, true),
                new ListViewFieldsOrderListClass(new ListViewItem("c"), 1, 3, false),
                new ListViewFieldsOrderListClass(new ListViewItem("a"), 2, 1, true),
            };
            items.Sort(new ListViewItemSorterForDefaultIndexes());
            Assert.Equal(new[] { "a", "b", "c" }, items.ConvertAll(x => x.clone.Text));
        }

        [Fact]
        public void LocalizedStrings_FallBackToDefaultWithPrefixAndPostfix()
        {
            Assert.Equal("[Length mm]", new LocalizedAttributeSplitExtensions("labelLength", "Length", "[", " mm]").Description);
            Assert.Equal("Length", new LocalizedAttributeSplitExtensions("labelLength", "Length").Description);
            Assert.Equal("Browser", SmartBrowserMui.GetString("labelBrowser", "Browser"));
            Assert.Equal("Openings Configuration", CutOpeningMui.GetString("cOpeningsConfiguration"));
            Assert.Equal("Ducts", CutOpeningMui.GetString("globalCaptionDucts", "Ducts"));
        }

        [Fact]
        public void LicencingValidation_ProtectedActionDoesNotRunWhenTheLicenceRefuses()
        {
            bool checkedLicence = false, started = false;

            LicencingValidation.StartIfValid(() => started = true, () => checkedLicence = true);

            Assert.True(checkedLicence);
            Assert.False(started);
        }
    }
}
