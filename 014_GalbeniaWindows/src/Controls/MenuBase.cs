using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Markup;

namespace Galbenia.Windows.Controls
{
    /// <summary>
    /// The base of the framework's menus: its Items (MenuItem) show on an inner System.Windows
    /// menu, and while the menu is on a form, the keys of the items' Shortcuts press them there.
    /// </summary>
    [ContentProperty("Items")]
    public class MenuBase : Control
    {
        static readonly DependencyProperty OwnerProperty =
            DependencyProperty.RegisterAttached("Owner", typeof(MenuBase), typeof(MenuBase), null);

        readonly System.Windows.Controls.Primitives.MenuBase menu;

        protected MenuBase(System.Windows.Controls.Primitives.MenuBase menu)
        {
            this.menu = menu;
            menu.SetValue(OwnerProperty, this);
            FormKeyHook.Attach(this, delegate(Key key, ModifierKeys modifiers)
            {
                MenuItem item = MenuItem.FindShortcut(Items, key, modifiers);
                if (item != null) item.DoClick();
                return item != null;
            });
        }

        /// <summary>
        /// The System.Windows menu that shows the items.
        /// </summary>
        protected System.Windows.Controls.Primitives.MenuBase InnerMenu
        {
            get { return menu; }
        }

        public ItemCollection Items
        {
            get { return menu.Items; }
        }

        /// <summary>
        /// The menu whose inner System.Windows menu element is; null for any other element.
        /// </summary>
        internal static MenuBase OwnerOf(DependencyObject element)
        {
            return (MenuBase)element.GetValue(OwnerProperty);
        }
    }
}
