using ObvoTra.Common;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;

namespace ObvoTra.CommonControls.HelperClasses
{
    public class JsonDeserializer<T>
    {
        public static T DeserializeJsonFromUrl(string url)
        {
            using (WebClient client = new WebClient())
            {           
                // Network and download errors are not caught here and reach the caller; only the
                // parsing below is caught.
                byte[] rawData = client.DownloadData(url);
                // The bytes are always decoded as UTF-8, whatever charset the response declares.
                string json = Encoding.UTF8.GetString(rawData);
                try
                {
                    return JsonConvert.DeserializeObject<T>(json);
                }
                catch (Exception)
                {
                    // For reference types this is null, the same result as a body holding the JSON
                    // literal null.
                    return default(T);
                }
            }
        }


        public static List<T> DeserializeJsonFromPathList(string path)
        {
            // A missing file or bad JSON throws to the caller, unlike DeserializeJson.
            return JsonConvert.DeserializeObject<List<T>>(File.ReadAllText(path));
        }

        public static T DeserializeJsonFromPath(string path)
        {
            return JsonConvert.DeserializeObject<T>(File.ReadAllText(path));
        }
        public static T DeserializeJson(string json)
        {
            try
            {
                return JsonConvert.DeserializeObject<T>(json);
            }
            catch
            {
                // Any parse failure gives default(T), so callers must check for it.
                return default(T);

            }
        }
        public static string Serialize(object item)
        {
            try
            {
                return JsonConvert.SerializeObject(item);
            }
            catch
            {
                return null;
            }
        }
    }
}
