// Written after RestoreDataAction (its caller: the backup list's size column shows a file's byte count as text)
// and SilverlightService.FormatSize, the size text of the same service's folder lists.
namespace Galbenia.Common
{
    /// <summary>
    /// What the pages show of files.
    /// </summary>
    public static class FileUtils
    {
        /// <summary>
        /// A file's size in bytes as the folder lists show it (SilverlightService.FormatSize):
        /// whole MB above 1 MB, whole KB above 1 KB, else bytes; empty for a negative size.
        /// </summary>
        public static string FormatFileSize(long size)
        {
            return Galbenia.Web.Script.SilverlightService.FormatSize(size);
        }
    }
}
