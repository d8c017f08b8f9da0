// Stands in for the Silverlight runtime: Application.GetResourceStream(zip, uri), which reads one
// file out of a zip package (a downloaded .xap) that WPF's Application cannot open.
using System;
using System.IO;
using System.IO.Compression;
using System.Windows;
using System.Windows.Resources;

public static class SilverlightZipResource
{
    extension(Application)
    {
        /// <summary>
        /// The file at the relative uri inside the zip package, or null when the package holds none.
        /// </summary>
        public static StreamResourceInfo GetResourceStream(StreamResourceInfo zipPackageStreamResourceInfo, Uri uriResource)
        {
            string path = uriResource.OriginalString.TrimStart('/').Replace('\\', '/');
            Stream package = zipPackageStreamResourceInfo.Stream;
            if (package.CanSeek) package.Position = 0;
            using (var zip = new ZipArchive(package, ZipArchiveMode.Read, true))
            {
                foreach (ZipArchiveEntry entry in zip.Entries)
                {
                    if (!string.Equals(entry.FullName, path, StringComparison.OrdinalIgnoreCase)) continue;
                    var content = new MemoryStream();
                    using (Stream stream = entry.Open()) stream.CopyTo(content);
                    content.Position = 0;
                    return new StreamResourceInfo(content, null);
                }
            }
            return null;
        }
    }
}
