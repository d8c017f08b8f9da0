using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using Carpa.Net;
using Galbenia.Common;
using ICSharpCode.SharpZipLib.Checksum;

namespace Galbenia.Windows.Controls
{
    /// <summary>
    /// Sends files to the server's receiver of uploads (Galbenia.Web.UI.Silverlight.MultiFileReceiver
    /// at _Sys/UI/Silverlight/MultiFileReceiver.gspx), which keeps them in the session's folder for the
    /// page service that the caller asks next: each file goes in pieces, each piece POSTed with
    /// its place in the file (Start), its Size and CRC-32 and the file's name (Filename, in the
    /// form the receiver decodes); the first piece of an upload starts the session's list anew
    /// (First). The receiver answers "OK" or its error.
    /// </summary>
    public class MultiFileUploader
    {
        const int PieceSize = 32 * 1024;
        const string ReceiverUrl = "_Sys/UI/Silverlight/MultiFileReceiver.gspx";
        const string FilenameKey = "110923";

        /// <summary>
        /// Sends the files one after another; onCompleted runs once all arrived. An error ends the
        /// upload and is shown.
        /// </summary>
        public void Upload(IList<FileInfo> files, Action onCompleted)
        {
            List<byte[]> contents = new List<byte[]>();
            foreach (FileInfo file in files) contents.Add(File.ReadAllBytes(file.FullName));
            SendPiece(files, contents, 0, 0, onCompleted);
        }

        void SendPiece(IList<FileInfo> files, IList<byte[]> contents, int index, int start, Action onCompleted)
        {
            if (index >= files.Count)
            {
                if (onCompleted != null) onCompleted();
                return;
            }
            byte[] content = contents[index];
            int size = Math.Min(PieceSize, content.Length - start);
            byte[] piece = new byte[size];
            Array.Copy(content, start, piece, 0, size);
            Crc32 crc = new Crc32();
            crc.Update(piece);
            string url = string.Format("{0}?First={1}&Filename={2}&Start={3}&Size={4}&CRC={5}", ReceiverUrl,
                index == 0 && start == 0 ? "True" : "False",
                Uri.EscapeDataString(StringUtils.SimpleEncrypt(files[index].Name, FilenameKey)),
                start, size, unchecked((int)crc.Value));

            WebClient client = new SessionWebClient();
            client.UploadDataCompleted += delegate(object sender, UploadDataCompletedEventArgs e)
            {
                try
                {
                    if (e.Error != null) throw e.Error;
                    string reply = Encoding.UTF8.GetString(e.Result);
                    if (reply != "OK") throw new Exception(reply);
                }
                catch (Exception ex)
                {
                    WebServiceProxy.HandleError(ex);
                    return;
                }
                if (start + size < content.Length) SendPiece(files, contents, index, start + size, onCompleted);
                else SendPiece(files, contents, index + 1, 0, onCompleted);
            };
            client.UploadDataAsync(new Uri(BrowserUtils.ConvertUrl(url)), "POST", piece);
        }
    }
}
