using System;
using System.IO;
using System.Net;
using System.Windows.Controls;
using Carpa.Net;
using Galbenia.Windows.Common;

namespace Galbenia.Windows.Controls
{
    /// <summary>
    /// Saves a file of the server (an installer, a document: "~/setup/X.exe") where the user
    /// chooses: the dialog offers the file's own name and type, then the file is downloaded, with
    /// the client's session, into the chosen file.
    /// </summary>
    public class XWSaveFileDialog
    {
        /// <summary>
        /// Asks where to save the file at url and downloads it there; owner (the form that offers
        /// the download) is disabled until the file is written. A failed download is shown.
        /// </summary>
        public void SaveFile(Form owner, string url)
        {
            Uri address = new Uri(BrowserUtils.GetResourceUrl(url));
            string extension = Path.GetExtension(Uri.UnescapeDataString(address.AbsolutePath)).TrimStart('.');
            SaveFileDialog dialog = new SaveFileDialog();
            dialog.DefaultExt = extension;
            dialog.Filter = string.IsNullOrEmpty(extension) ? "*.*|*.*" : string.Format("*.{0}|*.{0}", extension);
            if (dialog.ShowDialog() != true) return;
            Stream target = dialog.OpenFile();
            owner.IsEnabled = false;
            WebClient client = new SessionWebClient();
            client.OpenReadCompleted += delegate(object sender, OpenReadCompletedEventArgs e)
            {
                owner.IsEnabled = true;
                using (target)
                {
                    if (e.Error != null)
                    {
                        MessageBox.Show(e.Error.Message);
                        return;
                    }
                    using (Stream source = e.Result) source.CopyTo(target);
                }
            };
            client.OpenReadAsync(address);
        }
    }
}
