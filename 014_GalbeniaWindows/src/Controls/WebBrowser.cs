using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace Galbenia.Windows.Controls
{
    /// <summary>
    /// Shows the web page at Url inside a form, with or without a frame border; with
    /// IsCloseInEsc, Esc closes the form's window.
    /// </summary>
    public class WebBrowser : Control
    {
        readonly System.Windows.Controls.WebBrowser browser = new System.Windows.Controls.WebBrowser();
        readonly Border border;
        string url;

        public WebBrowser()
        {
            border = new Border { Child = browser, BorderBrush = System.Windows.Media.Brushes.Gray };
            Content = border;
            IsShowFrameBorder = true;
            PreviewKeyDown += delegate(object sender, KeyEventArgs e)
            {
                if (!IsCloseInEsc || e.Key != Key.Escape) return;
                Window window = Window.GetWindow(this);
                if (window != null) window.Close();
            };
        }

        public string Url
        {
            get { return url; }
            set
            {
                url = value;
                if (string.IsNullOrEmpty(value)) return;
                browser.Navigate(new Uri(BrowserUtils.ConvertUrl(value), UriKind.RelativeOrAbsolute));
            }
        }

        public bool IsShowFrameBorder
        {
            get { return border.BorderThickness.Left > 0; }
            set { border.BorderThickness = new Thickness(value ? 1 : 0); }
        }

        public bool IsCloseInEsc { get; set; }
    }
}
