using System;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace Galbenia.Windows.Controls
{
    /// <summary>
    /// How an image fills its control.
    /// </summary>
    public enum ImageDisplayMode
    {
        Normal,
        Stretch,
    }

    /// <summary>
    /// An image of a form, loaded from Url (relative to the server as UrlKind says); clicking it
    /// raises Click.
    /// </summary>
    public class Image : Control
    {
        readonly System.Windows.Controls.Image image = new System.Windows.Controls.Image();
        string url;
        UrlKind urlKind;

        public Image()
        {
            Content = image;
            DisplayMode = ImageDisplayMode.Normal;
        }

        public string Url
        {
            get { return url; }
            set
            {
                url = value;
                Load();
            }
        }

        public UrlKind UrlKind
        {
            get { return urlKind; }
            set
            {
                urlKind = value;
                Load();
            }
        }

        public ImageDisplayMode DisplayMode
        {
            get { return image.Stretch == System.Windows.Media.Stretch.None ? ImageDisplayMode.Normal : ImageDisplayMode.Stretch; }
            set { image.Stretch = value == ImageDisplayMode.Normal ? System.Windows.Media.Stretch.None : System.Windows.Media.Stretch.Fill; }
        }

        /// <summary>
        /// The module a menu image opens.
        /// </summary>
        public object ModuleTag { get; set; }

        public string Label { get; set; }

        public event EventHandler Click;

        void Load()
        {
            if (string.IsNullOrEmpty(url))
            {
                image.Source = null;
                return;
            }
            Uri uri = new Uri(urlKind == UrlKind.Absolute || urlKind == UrlKind.AbsoluteUrl ? url : BrowserUtils.ConvertUrl(url), UriKind.RelativeOrAbsolute);
            image.Source = new BitmapImage(uri);
        }

        protected override void OnMouseLeftButtonUp(MouseButtonEventArgs e)
        {
            base.OnMouseLeftButtonUp(e);
            EventHandler handler = Click;
            if (handler != null && IsEnabled) handler(this, EventArgs.Empty);
        }
    }

    /// <summary>
    /// An image that acts as a button; Image is the url of its picture.
    /// </summary>
    public class ImageButton : Image
    {
        public string Image
        {
            get { return Url; }
            set { Url = value; }
        }
    }

    /// <summary>
    /// A blinking image that calls attention (a new message); Play starts it, Stop ends it.
    /// </summary>
    public class ImageAnimation : Image
    {
        readonly System.Windows.Threading.DispatcherTimer timer = new System.Windows.Threading.DispatcherTimer { Interval = TimeSpan.FromMilliseconds(500) };

        public ImageAnimation()
        {
            timer.Tick += delegate { Opacity = Opacity < 1 ? 1 : 0.2; };
        }

        public string Hint
        {
            get { return ToolTip as string; }
            set { ToolTip = value; }
        }

        public bool IsPlaying
        {
            get { return timer.IsEnabled; }
        }

        public void Play()
        {
            timer.Start();
        }

        public void Stop()
        {
            timer.Stop();
            Opacity = 1;
        }
    }

    /// <summary>
    /// A control showing a picture at full size.
    /// </summary>
    public class ImageViewer : Image
    {
    }
}
