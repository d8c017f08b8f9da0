/*
 * Help page that downloads the product's XPS manual with WebClient, shows progress, and hands the
 * finished stream to the XPS viewer. Which manual is used depends on AppUtilsClient.produceName
 * and QPVer. On entering full screen, the viewer moves from LayoutRoot into a white Grid inside a
 * Popup sized to the host, and it moves back on exit. The viewer's download button saves the
 * matching .doc file through XWSaveFileDialog.
 */
using System;
using System.Windows;
using System.Windows.Browser;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Input;
using System.Windows.Media;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using System.Net;

namespace CarpaClient.Help
{
    public partial class HelpDocument : Form
    {
        private const int menuHeight = 210;
        /// <summary>
        /// popup and grid exist only while this page is full screen; they are null before entry and
        /// after exit.
        /// </summary>
        private System.Windows.Controls.Primitives.Popup popup;
        private Grid grid;

        public HelpDocument()
        {
            this.InitializeComponent();
        }
        public override void Initialize()
        {
            base.Initialize();
            // The download is asynchronous, so Initialize returns before the document arrives.
            this.DownloadDocument();
            this.xpsViewer.OnDownDocument += new XPSDocumentsControl.XpsDocument.XPSViewer.DownDocument(xpsViewer_OnDownDocument);
            // This event belongs to the whole application host and reaches every subscribed form,
            // hence the IsActive check in the handler.
            Application.Current.Host.Content.FullScreenChanged += new EventHandler(Content_FullScreenChanged);
        }

        void xpsViewer_OnDownDocument(object sender, MouseButtonEventArgs e)
        {
            XWSaveFileDialog dialog = new XWSaveFileDialog();
            // Unlike DownloadDocument, this has no fallback branch: any other product saves
            // nothing.
            if (AppUtilsClient.produceName == "QP" && AppUtilsClient.QPVer == "4")
                dialog.SaveFile(new Form(), "~/HelpDoc/QP3S/管家婆汽配汽修3.0说明书(最终).doc");
            else if (AppUtilsClient.produceName == "QP" && AppUtilsClient.QPVer == "2")
                dialog.SaveFile(new Form(), "~/HelpDoc/QP2S/管家婆汽配汽修2.0说明书(最终).doc");
            else if (AppUtilsClient.produceName == "A8")
                dialog.SaveFile(new Form(), "~/HelpDoc/A8/分销ERP A8说明书.doc");
            else if (AppUtilsClient.produceName == "V3")
                dialog.SaveFile(new Form(), "~/HelpDoc/V3/分销ERP V3说明书.doc");
            else if (AppUtilsClient.produceName == "V1")
                dialog.SaveFile(new Form(), "~/HelpDoc/V1/分销ERP V1说明书.doc");
        }

        private void Content_FullScreenChanged(object sender, EventArgs e)
        {
            if (!this.IsActive)
            {
                return;
            }
            if (Application.Current.Host.Content.IsFullScreen)
            {
                this.grid = new Grid();
                this.popup = new System.Windows.Controls.Primitives.Popup();
                this.popup.Child = this.grid;
                // LayoutRoot is cleared first because an element can have only one parent, and the
                // viewer must leave it before joining the grid.
                this.LayoutRoot.Children.Clear();
                this.grid.Background = new SolidColorBrush(Colors.White);
                this.grid.Children.Add(this.xpsViewer);
                // Example: a host 800 pixels high gives a document 770 high inside an 800-high
                // grid.
                this.xpsViewer.DocumentHeight = Application.Current.Host.Content.ActualHeight - 30;
                this.grid.Height = Application.Current.Host.Content.ActualHeight;
                this.grid.Width = Application.Current.Host.Content.ActualWidth;
                this.popup.IsOpen = true;
            }
            else
            {
                // Leaving full screen does nothing if no popup was created on entry. The viewer
                // returns to LayoutRoot with 210 pixels taken off for the page chrome.
                if (this.popup == null)
                {
                    return;
                }
                // The grid is emptied so the viewer is free to rejoin LayoutRoot.
                this.grid.Children.Clear();
                this.popup.IsOpen = false;
                // Example: a host 800 pixels high gives a document height of 590.
                this.xpsViewer.DocumentHeight = Application.Current.Host.Content.ActualHeight - 210;
                this.LayoutRoot.Children.Add(this.xpsViewer);
                // Clearing popup makes a later exit without a matching entry return early.
                this.popup = null;
                this.grid = null;
            }
        }

        private void DownloadDocument()
        {
            string url;
            WebClient clt = new WebClient();
            clt.OpenReadCompleted += new OpenReadCompletedEventHandler(wb_OpenReadCompleted);
            clt.DownloadProgressChanged += new DownloadProgressChangedEventHandler(wb_DownloadProgressChanged);
            // The first matching branch wins; any product not listed falls back to the V1 manual.
            if (AppUtilsClient.produceName == "QP" && AppUtilsClient.QPVer == "4")
                url = Galbenia.Windows.Controls.BrowserUtils.ConvertUrl("~/HelpDoc/QP3S/管家婆汽配汽修3.0说明书(最终).xps");
            else if (AppUtilsClient.produceName == "QP" && AppUtilsClient.QPVer == "2")
                url = Galbenia.Windows.Controls.BrowserUtils.ConvertUrl("~/HelpDoc/QP2S/管家婆汽配汽修2.0说明书(最终).xps");
            else if (AppUtilsClient.produceName == "A8")
                url = Galbenia.Windows.Controls.BrowserUtils.ConvertUrl("~/HelpDoc/A8/分销ERP A8说明书.xps");
            else if (AppUtilsClient.produceName == "V3")
                url = Galbenia.Windows.Controls.BrowserUtils.ConvertUrl("~/HelpDoc/V3/分销ERP V3说明书.xps");
            else
                url = Galbenia.Windows.Controls.BrowserUtils.ConvertUrl("~/HelpDoc/V1/分销ERP V1说明书.xps");
            // RelativeOrAbsolute accepts whichever form ConvertUrl returns.
            clt.OpenReadAsync(new Uri(url, UriKind.RelativeOrAbsolute));
        }

        private void wb_DownloadProgressChanged(object sender, DownloadProgressChangedEventArgs e)
        {
            // The progress bar is updated through the Dispatcher, on the UI thread.
            this.Dispatcher.BeginInvoke(() => this.progressBar.Value = (double)e.ProgressPercentage);
        }

        private void wb_OpenReadCompleted(object sender, OpenReadCompletedEventArgs e)
        {
            try
            {
                // e.Result throws if the download failed or was cancelled; the message is then
                // shown and the progress bar stays visible.
                System.IO.Stream st = e.Result;
                this.xpsViewer.SetFileStream(st);
                this.xpsViewer.DocumentHeight = Application.Current.Host.Content.ActualHeight - 210;
                this.progressBar.Visibility = Visibility.Collapsed;
            }
            catch (Exception ex)
            {
                Galbenia.Windows.Common.MessageBox.Show(ex.Message);
            }
        }


    }
}
