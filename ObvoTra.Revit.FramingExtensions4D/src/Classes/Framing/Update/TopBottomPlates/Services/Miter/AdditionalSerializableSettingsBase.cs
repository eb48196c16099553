using System.Collections.Generic;
using ObvoTra.ElementExtentions.StorageClasses;
using ObvoTra.Revit.FramingExtensions4D.Classes.DataClasses;

namespace ObvoTra.Revit.FramingExtensions4D.Classes.Framing.Update.TopBottomPlates.Services.Miter;

/// <summary>
/// Settings kept by key, each value as XML text.
/// </summary>
public class AdditionalSerializableSettingsBase
{
    public List<KeyValue> SerializedSettings { get; set; } = new List<KeyValue>();

    /// <summary>
    /// Keeps the value under the key, replacing an earlier one.
    /// </summary>
    public void SetSerializedSetting<T>(string key, T value)
    {
        SerializedSettings.RemoveAll(x => x.Key == key);
        SerializedSettings.Add(new KeyValue(key, FramingDataStorage.ToXml(value)));
    }
}
