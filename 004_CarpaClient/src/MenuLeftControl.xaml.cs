/*
 * Code-behind for one left-menu entry that shows an icon (Icoin) beside a text (Msg) over a
 * background (ImgMenu), and exposes all three as properties. Mouse enter and leave swap the icon
 * and turn the text red and underlined, or back to black and plain. A click shows or hides the
 * ChildrenItem panel and swaps the icon to a remove or add image. Tag selects the behaviour: "1"
 * skips the hover effect and "0" skips the click toggle; Tag must be set, since every handler
 * calls ToString on it.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Windows.Media.Imaging;

namespace CarpaClient
{
    public partial class MenuLeftControl : UserControl
    {
        #region 自定义属性

        /// <summary>
        /// 文字
        /// </summary>
        public string Text
        {
            // Msg.Text is passed through ToString, so it must not be null when read.
            get { return (this.Msg.Text).ToString(); }
            set { Msg.Text = value; }
        }

        /// <summary>
        /// 图标
        /// </summary>
        public ImageSource IcoinSource
        {
            get { return this.Icoin.Source; }
            set { Icoin.Source = value; }
        }

        /// <summary>
        /// 背景色
        /// </summary>
        public Brush BackGround
        {
            get { return ImgMenu.Background; }
            set { ImgMenu.Background = value; }
        }

        #endregion
        public MenuLeftControl()
        {
            InitializeComponent();
        }

        #region 菜单栏背景色与图标的变化
        /// <summary>
        /// 鼠标进入菜单时菜单图标与文字的变化
        /// </summary>
        private void ChangeSourceEnter(object sender, MouseEventArgs e)
        {
            if ((this.Tag).ToString() == "1") return;
            //这里是你的图标的路径设置
            Uri imageuri = new Uri(@"/CarpaClient;component/Help/Img/MovieIcoinMouseOn.png", UriKind.RelativeOrAbsolute);
            Icoin.Source = new BitmapImage(imageuri);
            SolidColorBrush bush = new SolidColorBrush();
            // Opaque red in alpha, red, green, blue order marks the hovered text; the leave
            // handler resets it to opaque black.
            bush.Color = Color.FromArgb(0xff, 0xff, 0x00, 0x00);
            this.Msg.Foreground = bush;
            this.Msg.UnderlineFont = true;

        }

        /// <summary>
        /// 鼠标移开时菜单文字与图标的变化
        /// </summary>
        private void ChangeSourceLeave(object sender, MouseEventArgs e)
        {
            if ((this.Tag).ToString() == "1") return;
            //这里是你的图标的路径设置
            Uri imageuri = new Uri(@"/CarpaClient;component/Help/Img/MovieIcoin.png", UriKind.RelativeOrAbsolute);
            Icoin.Source = new BitmapImage(imageuri);
            SolidColorBrush bush = new SolidColorBrush();
            bush.Color = Color.FromArgb(0xff, 0x00, 0x00, 0x00);
            this.Msg.Foreground = bush;
            this.Msg.UnderlineFont = false;
        }
        #endregion

        /// <summary>
        /// 显示与隐藏菜单选项
        /// </summary>
        private void ShowChildrenItem(object sender, MouseButtonEventArgs e)
        {
            if ((this.Tag).ToString() == "0") return; //非父菜单直接返回;如果是菜单无子菜单不会进入事件但cursor会变，所以手动设置tag 参数;
            string imageuri = @"/CarpaClient;component/Help/Img/";
            // The panel is toggled first, so the IsVisibility call on the next line reads the new
            // state: a now-visible panel gets removebtn.png, a now-collapsed one gets addbtn.png.
            this.ChildrenItem.Visibility = IsVisibility() ? Visibility.Collapsed : Visibility.Visible;
            imageuri += IsVisibility() ? "removebtn.png" : "addbtn.png";
            Uri _imageuri = new Uri(imageuri, UriKind.RelativeOrAbsolute);
            Icoin.Source = new BitmapImage(_imageuri);

        }
        private bool IsVisibility()
        {
            // Returns true for both Visible and Hidden; only Collapsed counts as not visible.
            return this.ChildrenItem.Visibility == Visibility.Collapsed ? false : true;
        }
    }
}
