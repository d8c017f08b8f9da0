/*
 * Help video page. It sizes its panels to the application host, builds a left-hand menu from
 * MenuServiceProxy and plays .wmv files under ~/HelpMov when entries are clicked. GetParent
 * fetches the entries under a key and rebuilds menuleft. Entries whose index is "1" become groups,
 * and GetChildrenItem fills each group by looking up its text. Top-level leaves hand a URL to
 * MediaPlayer.SourceUrl, while child entries download the file with WebClient and pass the stream
 * to mediaElement. Initialize loads the "SysInit" group first, and ShowPlayList reloads the menu
 * using the clicked panel's name as the key.
 */
namespace CarpaClient.Help
{
    using Galbenia.Windows.Common;
    using Galbenia.Windows.Controls;
    using CarpaServer.Help.Proxy;
    using System;
    using System.Collections;
    using System.Net;
    using System.Windows;
    using System.Windows.Browser;
    using System.Windows.Controls;
    using System.Windows.Input;
    using System.Windows.Media;
    using System.Windows.Media.Animation;
    using System.Windows.Media.Imaging;
    using System.Windows.Resources;

    [Carpa.Net.WebServiceProxyType(typeof(CarpaServer.Help.Proxy.MenuServiceProxy))]
    public partial class MediaPage : Galbenia.Windows.Controls.Form
    {
        /// <summary>
        /// Casts base.Service to the MenuServiceProxy named in the class attribute; every menu
        /// lookup on this page goes through it.
        /// </summary>
        public CarpaServer.Help.Proxy.MenuServiceProxy Service
        {
            get
            {
                return (CarpaServer.Help.Proxy.MenuServiceProxy) base.Service;
            }
        }

        /// <summary>
        /// MenuTitle is set here right after GetParent is called, but GetParent's callback also
        /// writes MenuTitle for each returned entry, so the visible title depends on which runs
        /// last.
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();
            this.SetSize();
            this.GetParent("SysInit");
            this.MenuTitle.Text = "系统初始化";
        }

        /// <summary>
        /// InitializeComponent creates the named controls, so it has to run before MediaPlayer is
        /// used; targetForm links the player back to this form.
        /// </summary>
        public MediaPage()
        {
            this.InitializeComponent();
            this.MediaPlayer.targetForm = this;
        }

        /// <summary>
        /// Lays out the panels from the host size using fixed offsets. For example, a 1280×800 host
        /// with a MenuPanel height of 60 gives a 300×575 play list (800-60-165), a ScViewer height
        /// of 475, a vpanel of 980×575 and a MediaPlayer of 880×525.
        /// </summary>
        private void SetSize()
        {
            Size applicationHostSize = UIUtils.ApplicationHostSize;
            this.MenuPanel.Width = applicationHostSize.Width;
            this.PlayListPanel.Width = 300.0;
            this.PlayListPanel.Height = (applicationHostSize.Height - this.MenuPanel.Height) - 165.0;
            this.ScViewer.Height = this.PlayListPanel.Height - 100.0;
            this.vpanel.Width = applicationHostSize.Width - 300.0;
            this.vpanel.Height = this.PlayListPanel.Height;
            this.MediaPlayer.Width = (this.vpanel.Width - 100.0);
            this.MediaPlayer.Height = (this.vpanel.Height - 50.0);
        }

        /// <summary>
        /// Click handler for the top menu panels: the StackPanel's Name is used as the parent key,
        /// then the SboardPlayList storyboard starts.
        /// </summary>
        private void ShowPlayList(object sender, MouseButtonEventArgs e)
        {
            this.GetParent(((StackPanel) sender).Name.ToString());
            this.SboardPlayList.Begin();
        }

        /// <summary>
        /// Asks the service for the entries under key and rebuilds the left menu in the callback.
        /// Each entry is read as a hash with title, text, url and index. The url goes into
        /// ImgMenu.Tag, where the click handlers later read it as the movie name.
        /// </summary>
        private void GetParent(string key)
        {
            this.Service.GetMenuListByParentKey(key, delegate (System.Collections.IList list) {
                StackPanel panel = new StackPanel();
                // panel refers to menuleft, so the Clear below and the Add at the end of the loop
                // act on the same panel.
                panel = this.menuleft;
                // Clearing inside the callback makes a new key replace the previous list instead
                // of appending to it.
                this.menuleft.Children.Clear();
                foreach (Carpa.Collections.IHashObject child in list)
                {
                    // After the loop, MenuTitle holds the title of the last entry; an empty list
                    // leaves the title unchanged.
                    this.MenuTitle.Text = child["title"].ToString();
                    MenuLeftControl MenuleftItem = new MenuLeftControl();
                    MenuleftItem.Text = child["text"].ToString();
                    MenuleftItem.ImgMenu.Tag = child["url"].ToString();
                    MenuleftItem.Tag = child["index"].ToString();
                    // An index of "1" marks a group: it gets a 15×15 add icon, its children are
                    // loaded by its text, and it gets no click handler of its own. Any other index
                    // is a playable leaf with a movie icon, a hand cursor and a click handler.
                    if (MenuleftItem.Tag.ToString() == "1")
                    {
                        MenuleftItem.Icoin.Width = 15.0;
                        MenuleftItem.Icoin.Height = 15.0;
                        MenuleftItem.Icoin.Source = new BitmapImage(new Uri("/CarpaClient;component/Help/Img/addbtn.png", UriKind.RelativeOrAbsolute));
                        // Makes one service call per group entry, keyed by the group's display
                        // text.
                        this.GetChildrenItem(MenuleftItem.Text.ToString(), MenuleftItem);
                    }
                    else
                    {
                        MenuleftItem.Icoin.Source = new BitmapImage(new Uri("/CarpaClient;component/Help/Img/MovieIcoin.png", UriKind.RelativeOrAbsolute));
                        MenuleftItem.MouseLeftButtonDown += new MouseButtonEventHandler(this.MenuleftItem_MouseLeftButtonDown);
                        MenuleftItem.Cursor = Cursors.Hand;
                    }
                    panel.Children.Add(MenuleftItem);
                }
            });
        }

        /// <summary>
        /// Fetches the entries whose parent text is parentText and appends them to the group's
        /// ChildrenItem panel. The group icon gets a hand cursor only once the reply arrives.
        /// Children are wired to menuchildren_MouseLeftButtonDown, not the top-level handler.
        /// </summary>
        private void GetChildrenItem(string parentText, MenuLeftControl MenuleftItem)
        {
            this.Service.GetMenuListByParentText(parentText, delegate (System.Collections.IList childlist) {
                MenuleftItem.Icoin.Cursor = Cursors.Hand;
                foreach (Carpa.Collections.IHashObject child in childlist)
                {
                    MenuLeftControl menuleftchildren = new MenuLeftControl();
                    menuleftchildren.Text = child["text"].ToString();
                    menuleftchildren.Tag = child["index"].ToString();
                    menuleftchildren.ImgMenu.Tag = child["url"].ToString();
                    menuleftchildren.MouseLeftButtonDown += new MouseButtonEventHandler(this.menuchildren_MouseLeftButtonDown);
                    MenuleftItem.ChildrenItem.Children.Add(menuleftchildren);
                    menuleftchildren.Cursor = Cursors.Hand;
                }
            });
        }

        /// <summary>
        /// Top-level leaf click; an empty url tag does nothing. Otherwise the tag becomes the movie
        /// title, and a tag such as "intro" becomes "~/HelpMov/intro.wmv". That path is converted
        /// by BrowserUtils.ConvertUrl and assigned to MediaPlayer.SourceUrl.
        /// </summary>
        private void MenuleftItem_MouseLeftButtonDown(object sender, MouseEventArgs e)
        {
            string text1 = ((MenuLeftControl) sender).ImgMenu.Tag.ToString();
            if (text1 == "")
            {
                return;
            }
            this.MovieTitle.Text = text1;
            text1 = text1 + ".wmv";
            string FileName = "~/HelpMov/" + text1;
            FileName = Galbenia.Windows.Controls.BrowserUtils.ConvertUrl(FileName);
            this.MediaPlayer.SourceUrl = new Uri(FileName, UriKind.RelativeOrAbsolute);
        }

        /// <summary>
        /// Child click: it maps the name to a URL the same way as the top-level handler, but the
        /// file is fetched through DownloadMovie and the player receives a stream instead of a URL.
        /// </summary>
        private void menuchildren_MouseLeftButtonDown(object sender, MouseEventArgs e)
        {
            string text1 = ((MenuLeftControl) sender).ImgMenu.Tag.ToString();
            if (text1 != "")
            {
                this.MovieTitle.Text = text1;
                text1 = text1 + ".wmv";
                string url = "~/HelpMov/" + text1;
                url = Galbenia.Windows.Controls.BrowserUtils.ConvertUrl(url);
                this.DownloadMovie(url);
            }
        }

        /// <summary>
        /// Each call creates its own WebClient, so overlapping clicks start independent reads that
        /// each raise their own completion.
        /// </summary>
        private void DownloadMovie(string url)
        {
            WebClient wb = new WebClient();
            wb.OpenReadCompleted += new OpenReadCompletedEventHandler(this.wb_OpenReadCompleted);
            wb.OpenReadAsync(new Uri(url, UriKind.RelativeOrAbsolute));
        }

        /// <summary>
        /// e.Result throws when the read failed or was cancelled, so the catch turns download
        /// errors, as well as SetSource errors, into a message box.
        /// </summary>
        private void wb_OpenReadCompleted(object sender, OpenReadCompletedEventArgs e)
        {
            try
            {
                System.IO.Stream stream = e.Result;
                this.MediaPlayer.mediaElement.SetSource(stream);
            }
            catch (Exception ee)
            {
                Galbenia.Windows.Common.MessageBox.Show(ee.Message);
            }
        }

        /// <summary>
        /// Mouse-enter highlight for a menu StackPanel: it paints the MenuBtnMouseOn image as the
        /// background, and ChangeSourceLeave resets it to null.
        /// </summary>
        private void ChangeSource(object sender, MouseEventArgs e)
        {
            Uri resourceUri = new Uri("/CarpaClient;component/Help/Img/MenuBtnMouseOn.png", UriKind.RelativeOrAbsolute);
            ImageSource source = new BitmapImage(resourceUri);
            ImageBrush brush = new ImageBrush();
            brush.ImageSource = source;
            ((StackPanel) sender).Background = brush;
        }

        private void ChangeSourceLeave(object sender, MouseEventArgs e)
        {
            ((StackPanel) sender).Background = null;
        }

        /// <summary>
        /// Keeps the scrollbar in step with the content: it is shown once menuleft grows taller
        /// than the ScViewer height fixed in SetSize, and hidden otherwise.
        /// </summary>
        private void ChanageVSBarVisibility(object sender, SizeChangedEventArgs e)
        {
            if (this.menuleft.ActualHeight > this.ScViewer.Height)
            {
                this.ScViewer.VerticalScrollBarVisibility = ScrollBarVisibility.Visible;
            }
            else
            {
                this.ScViewer.VerticalScrollBarVisibility = ScrollBarVisibility.Hidden;
            }
        }
    }
}
