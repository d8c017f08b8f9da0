using System;

namespace Galbenia.Windows.Common
{
    /// <summary>
    /// The choice of a folder or file on the server (backups, restores, the web folders). The
    /// server framework's folder listing (SilverlightService.GetRootFolders/GetSubFolders/
    /// GetFolderFiles) takes a product key in a hidden scheme that the client does not make, so
    /// the user gives the server path: the dialog shows the title and the initial path, and OK
    /// hands the path typed (trimmed; empty when none) to onSelected.
    /// </summary>
    public static class AdminUtils
    {
        public static void BrowseForServerFolder(string title, string initialFolder, Action<string> onSelected)
        {
            Browse(title, initialFolder, onSelected);
        }

        public static void BrowseForServerFile(string title, string initialFolder, Action<string> onSelected)
        {
            Browse(title, initialFolder, onSelected);
        }

        static void Browse(string title, string initialPath, Action<string> onSelected)
        {
            MessageBox.Prompt(title, initialPath ?? string.Empty, delegate(string path)
            {
                if (onSelected != null) onSelected((path ?? string.Empty).Trim());
            });
        }
    }
}
