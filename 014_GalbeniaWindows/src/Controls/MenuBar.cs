using System;
using System.Windows;
using System.Windows.Controls;

namespace Galbenia.Windows.Controls
{
    /// <summary>
    /// A bar of menus; ItemClick tells of a click on any of its items.
    /// </summary>
    public class MenuBar : MenuBase
    {
        public MenuBar()
            : base(new Menu())
        {
            Content = InnerMenu;
            InnerMenu.AddHandler(System.Windows.Controls.MenuItem.ClickEvent, new RoutedEventHandler(delegate(object sender, RoutedEventArgs e)
            {
                MenuItem item = e.OriginalSource as MenuItem;
                EventHandler<MenuItemClickEventArgs> handler = ItemClick;
                if (item != null && handler != null) handler(this, new MenuItemClickEventArgs(item));
            }));
        }

        public event EventHandler<MenuItemClickEventArgs> ItemClick;
    }

    public class MenuItemClickEventArgs : EventArgs
    {
        public MenuItemClickEventArgs(MenuItem item)
        {
            Item = item;
        }

        /// <summary>
        /// The item clicked.
        /// </summary>
        public MenuItem Item { get; private set; }
    }
}
