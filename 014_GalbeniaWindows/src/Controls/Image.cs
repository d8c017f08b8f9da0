using System;
using System.Collections;
using System.Windows;
using System.Windows.Controls;
using Carpa.Collections;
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

        /// <summary>
        /// The picture shown (as loaded from Url, or given directly).
        /// </summary>
        public ImageSource ImageSource
        {
            get { return image.Source; }
            set { image.Source = value; }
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
    /// A row of pictures to pick from: one for each row of DataSource, its "url" the picture and
    /// its "name" the hint; SelectedItem is the row of the picture picked.
    /// </summary>
    public class ImageViewer : Control
    {
        readonly System.Windows.Controls.ListBox listBox = new System.Windows.Controls.ListBox();
        IList dataSource;

        public ImageViewer()
        {
            listBox.ItemsPanel = new ItemsPanelTemplate(new FrameworkElementFactory(typeof(WrapPanel)));
            ScrollViewer.SetHorizontalScrollBarVisibility(listBox, ScrollBarVisibility.Disabled);
            Content = listBox;
        }

        public IList DataSource
        {
            get { return dataSource; }
            set
            {
                dataSource = value;
                listBox.Items.Clear();
                if (value == null) return;
                foreach (object row in value)
                {
                    IHashObject data = row as IHashObject;
                    string url = data == null ? null : data.GetValue<string>("url", null);
                    System.Windows.Controls.Image picture = new System.Windows.Controls.Image { Stretch = Stretch.Uniform, Width = 96, Height = 96 };
                    if (!string.IsNullOrEmpty(url)) picture.Source = Primitives.ButtonBase.LoadImage(url);
                    listBox.Items.Add(new ListBoxItem { Content = picture, ToolTip = data == null ? null : data.GetValue<string>("name", null), Tag = row });
                }
            }
        }

        public object SelectedItem
        {
            get
            {
                ListBoxItem item = listBox.SelectedItem as ListBoxItem;
                return item == null ? null : item.Tag;
            }
        }
    }
}
