using System;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using Galbenia.Windows.Controls;

namespace GraspControls
{
    /// <summary>
    /// A picture button: Image is the address of its picture, relative to the server's root
    /// unless UrlKind makes it absolute.
    /// </summary>
    public class AlsaLixageButton : Button
    {
        UrlKind urlKind;

        public string Image
        {
            get { return Icon; }
            set { Icon = value; }
        }

        public UrlKind UrlKind
        {
            get { return urlKind; }
            set
            {
                urlKind = value;
                ShowContent();
            }
        }

        protected override ImageSource LoadIcon(string url)
        {
            if (urlKind == UrlKind.Absolute || urlKind == UrlKind.AbsoluteUrl) return new BitmapImage(new Uri(url, UriKind.Absolute));
            return base.LoadIcon(url);
        }
    }
}
