using System;
using System.IO;
using System.Windows.Controls;
using System.Windows.Media.Imaging;
using Carpa.Net;

namespace Galbenia.Windows.Controls
{
    /// <summary>
    /// A text editor for the code shown in the picture beside it: the server draws a new code
    /// (Galbenia.Web.UI.VerificationCode at _Sys/UI/VerificationCode.gspx, as a PNG, which Silverlight
    /// shows) and keeps it in the session under the control's name, to check the code typed against it.
    /// </summary>
    public class VerificationCode : TextEdit
    {
        readonly System.Windows.Controls.Image picture = new System.Windows.Controls.Image { Width = 44, Height = 21 };

        public VerificationCode()
        {
            var panel = new DockPanel { LastChildFill = true };
            DockPanel.SetDock(picture, Dock.Right);
            Content = null;
            panel.Children.Add(picture);
            panel.Children.Add(TextBox);
            Content = panel;
            picture.MouseLeftButtonUp += delegate { ReFreshVerificationCode(); };
            Loaded += delegate { if (picture.Source == null) ReFreshVerificationCode(); };
        }

        /// <summary>Asks the server for a new code and shows its picture; the text typed is cleared.</summary>
        public void ReFreshVerificationCode()
        {
            Text = string.Empty;
            var client = new SessionWebClient();
            client.DownloadDataCompleted += delegate(object sender, System.Net.DownloadDataCompletedEventArgs e)
            {
                if (e.Error != null)
                {
                    WebServiceProxy.HandleError(e.Error);
                    return;
                }
                var image = new BitmapImage();
                image.BeginInit();
                image.CacheOption = BitmapCacheOption.OnLoad;
                image.StreamSource = new MemoryStream(e.Result);
                image.EndInit();
                picture.Source = image;
            };
            client.DownloadDataAsync(new Uri(BrowserUtils.ConvertUrl("_Sys/UI/VerificationCode.gspx?SL=true&id=" + Uri.EscapeDataString(Name ?? string.Empty) + "&t=" + DateTime.Now.Ticks)));
        }
    }
}
