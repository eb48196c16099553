using System.IO;

namespace ObvoTra.Repository.Helpers
{
    /// <summary>
    /// An object read from a file, with the file it came from.
    /// </summary>
    public class DeserializedObjectFromFile<T>
    {
        public DeserializedObjectFromFile(FileInfo fileInformation, T item)
        {
            FileInformation = fileInformation;
            Item = item;
        }

        public FileInfo FileInformation { get; }
        public T Item { get; }
    }
}
