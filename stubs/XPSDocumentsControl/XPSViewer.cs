// Stand-in for XPSDocumentsControl (see ../../README.md, Stand-ins): a third-party Silverlight
// viewer of XPS documents. This one reads the XPS package with WPF's XpsDocument and shows its
// pages in WPF's DocumentViewer, under a "下载" button that asks for the document's download.
using System;
using System.IO;
using System.IO.Packaging;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Xps.Packaging;

namespace XPSDocumentsControl.XpsDocument
{
    public class XPSViewer : UserControl
    {
        public delegate void DownDocument(object sender, MouseButtonEventArgs e);

        readonly DocumentViewer viewer = new DocumentViewer();
        Uri packageUri;
        System.Windows.Xps.Packaging.XpsDocument document;

        public XPSViewer()
        {
            Button download = new Button { Content = "下载", HorizontalAlignment = HorizontalAlignment.Left, MinWidth = 72 };
            download.PreviewMouseLeftButtonUp += delegate(object sender, MouseButtonEventArgs e)
            {
                DownDocument handler = OnDownDocument;
                if (handler != null) handler(this, e);
            };
            DockPanel panel = new DockPanel();
            DockPanel.SetDock(download, Dock.Top);
            panel.Children.Add(download);
            panel.Children.Add(viewer);
            Content = panel;
        }

        /// <summary>
        /// The user asks to download the document shown.
        /// </summary>
        public event DownDocument OnDownDocument;

        /// <summary>
        /// The height of the document's view.
        /// </summary>
        public double DocumentHeight
        {
            get { return viewer.Height; }
            set { viewer.Height = Math.Max(0, value); }
        }

        /// <summary>
        /// Shows the XPS document that stream holds (read to its end here).
        /// </summary>
        public void SetFileStream(Stream stream)
        {
            MemoryStream copy = new MemoryStream();
            stream.CopyTo(copy);
            copy.Position = 0;
            Close();
            packageUri = new Uri("pack://xpsviewer" + Guid.NewGuid().ToString("N") + ".xps");
            Package package = Package.Open(copy, FileMode.Open, FileAccess.Read);
            PackageStore.AddPackage(packageUri, package);
            document = new System.Windows.Xps.Packaging.XpsDocument(package, CompressionOption.NotCompressed, packageUri.AbsoluteUri);
            viewer.Document = document.GetFixedDocumentSequence();
        }

        void Close()
        {
            viewer.Document = null;
            if (document != null) document.Close();
            if (packageUri != null) PackageStore.RemovePackage(packageUri);
            document = null;
            packageUri = null;
        }
    }
}
