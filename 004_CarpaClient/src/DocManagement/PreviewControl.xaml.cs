using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Net;
using System.IO;
using System.Windows.Markup;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Common;
using System.Windows.Controls.Primitives;
using CarpaServer.DocManagement.Proxy;
using Galbenia.Common;
using XPSDocumentsControl.XpsDocument;


namespace CarpaClient.DocManagement 
{
    public partial class PreviewControl : Form
    {
        /// <summary>
        /// Stays empty until DownloadDocument resolves the server file name, so a download request
        /// before that saves from an empty address.
        /// </summary>
        private string url = "";
        public PreviewControl()
        {
            InitializeComponent();
        }
        /// <summary>
        /// Vertical space in pixels reserved for the surrounding page chrome; the viewer gets the
        /// host height minus this outside fullscreen.
        /// </summary>
        private const int menuHeight = 210;

        public override void Initialize()
        {
            base.Initialize();
            // The download starts before the handlers are attached, which works because its
            // completion is raised asynchronously.
            this.DownloadDocument();
            this.xpsViewer.OnDownDocument+=new XPSViewer.DownDocument(xpsViewer_OnDownDocument);
            // Subscribes to a host-wide event, so every open preview hears fullscreen changes; the
            // IsActive check below limits the response to the active one.
            Application.Current.Host.Content.FullScreenChanged += new EventHandler(Content_FullScreenChanged);
        }

        void xpsViewer_OnDownDocument(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            XWSaveFileDialog savefileDialog = new XWSaveFileDialog();
            savefileDialog.SaveFile(new Form(), url);
        }

        private Popup popup;
        private Grid grid;

        void Content_FullScreenChanged(object sender, EventArgs e)
        {
            // Only the active preview may move its viewer, otherwise several previews would fight
            // over fullscreen.
            if (!this.IsActive)
                return;
            if (Application.Current.Host.Content.IsFullScreen)
            {
                // A new popup and grid are made on every switch to fullscreen; the else branch
                // relies on the ones from the last switch in.
                grid = new Grid();
                popup = new Popup();
                popup.Child = grid;
                // The viewer must be detached from LayoutRoot before it is added to the grid,
                // since an element can have only one parent.
                LayoutRoot.Children.Clear();
                grid.Background = new SolidColorBrush(Colors.White);
                grid.Children.Add(this.xpsViewer);
                // Leaves 30 pixels of the screen for the viewer's own bar; with a 1080 pixel
                // screen the document gets 1050.
                this.xpsViewer.DocumentHeight = Application.Current.Host.Content.ActualHeight-30;
                grid.Height = Application.Current.Host.Content.ActualHeight;
                grid.Width = Application.Current.Host.Content.ActualWidth;
                popup.IsOpen = true;

            }
            else
            {
                // Assumes a fullscreen switch in happened first; leaving fullscreen without it
                // would find grid and popup null.
                this.grid.Children.Clear();
                this.popup.IsOpen = false;
                this.xpsViewer.DocumentHeight = Application.Current.Host.Content.ActualHeight - menuHeight;
                // Reattached after the grid is cleared so the viewer has no parent when it
                // returns.
                LayoutRoot.Children.Add(this.xpsViewer);
            }
        }

        private void DownloadDocument()
        {
            // Buffering lets the completed stream be read as a whole by the viewer.
            WebClient wb = new WebClient();
            wb.AllowReadStreamBuffering = true;
            this.xpsViewer.DocumentHeight = Application.Current.Host.Content.ActualHeight - menuHeight;
            this.progressBar.Visibility = Visibility.Collapsed;
            wb.OpenReadCompleted += new OpenReadCompletedEventHandler(wb_OpenReadCompleted);
            wb.DownloadProgressChanged += new DownloadProgressChangedEventHandler(wb_DownloadProgressChanged);
            DocShowServiceProxy proxy = new DocShowServiceProxy();
            // The page must be opened with an "id" parameter that parses as an int; a missing or
            // non-numeric one throws here.
            string fileName = proxy.GetXpsFileName1(int.Parse(PageParams["id"].ToString()));
            this.url = BrowserUtils.ConvertUrl(fileName);
            wb.OpenReadAsync(new Uri(url, UriKind.RelativeOrAbsolute));
        }

        void wb_DownloadProgressChanged(object sender, DownloadProgressChangedEventArgs e)
        {
            // Posts the update to the UI thread so the progress bar is set there.
            this.Dispatcher.BeginInvoke(new Action(delegate
               {
                   progressBar.Value = e.ProgressPercentage;
               }));
        }

        void wb_OpenReadCompleted(object sender, OpenReadCompletedEventArgs e)
        {
            // e.Result throws when the download failed or was cancelled; the catch shows that
            // message instead of crashing.
            try
            {
                Stream documentStream = e.Result;
                this.xpsViewer.SetFileStream(documentStream);
                this.xpsViewer.DocumentHeight = Application.Current.Host.Content.ActualHeight - menuHeight;
                this.progressBar.Visibility = Visibility.Collapsed;
            }
            catch (Exception ex)
            {
                Galbenia.Windows.Common.MessageBox.Show(ex.Message);
            }
        }
    }
}
