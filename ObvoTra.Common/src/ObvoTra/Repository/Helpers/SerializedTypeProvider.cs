using System.Collections.Generic;
using System.IO;
using ObvoTra.Utilities.AppDomainUtils;

namespace ObvoTra.Repository.Helpers
{
    /// <summary>
    /// Reads the objects stored as XML files in a folder.
    /// </summary>
    public class SerializedTypeProvider
    {
        private readonly string _folder;

        public SerializedTypeProvider(string folder)
        {
            _folder = folder;
        }

        /// <summary>
        /// Every *.xml file of the folder read as T, with its file; files that do not read as T are
        /// skipped when skipUnreadable is set, and throw otherwise. A missing folder gives an empty list.
        /// </summary>
        public List<DeserializedObjectFromFile<T>> GetObjectsAndFileInfoFromPath<T>(bool skipUnreadable) where T : class
        {
            var result = new List<DeserializedObjectFromFile<T>>();
            if (!Directory.Exists(_folder))
            {
                return result;
            }
            foreach (var file in new DirectoryInfo(_folder).GetFiles("*.xml"))
            {
                if (ApplicationData.DeserializeXmlFromPath(typeof(T), file.FullName, !skipUnreadable) is T item)
                {
                    result.Add(new DeserializedObjectFromFile<T>(file, item));
                }
            }
            return result;
        }
    }
}
