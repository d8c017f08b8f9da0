using System;
using System.Collections;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;

namespace Galbenia.Windows.Controls
{
    /// <summary>
    /// An item of a menu: raises Click when chosen, or without a handler runs its Action; a
    /// group begins above an item with BeginGroup; its Shortcut presses it from the keyboard
    /// unless DisableShortcut is set. Items holds its sub-menu.
    /// </summary>
    public class MenuItem : System.Windows.Controls.MenuItem, IControl
    {
        Shortcut shortcut;
        bool beginGroup;

        public string Text
        {
            get { return Header as string; }
            set { Header = value; }
        }

        /// <summary>
        /// The form of the menu the item is in.
        /// </summary>
        public Form Form
        {
            get
            {
                for (DependencyObject element = this; element != null; element = LogicalTreeHelper.GetParent(element))
                {
                    MenuBase owner = MenuBase.OwnerOf(element);
                    if (owner != null) return owner.Form;
                }
                return null;
            }
        }

        public bool CanFocus
        {
            get { return Focusable && IsEnabled && IsVisible; }
        }

        public new bool IsVisible
        {
            get { return Visibility == Visibility.Visible; }
            set { Visibility = value ? Visibility.Visible : Visibility.Collapsed; }
        }

        /// <summary>
        /// A line above the item parts it from the items before.
        /// </summary>
        public bool BeginGroup
        {
            get { return beginGroup; }
            set
            {
                beginGroup = value;
                BorderBrush = Brushes.Gray;
                BorderThickness = new Thickness(0, value ? 1 : 0, 0, 0);
            }
        }

        public Shortcut Shortcut
        {
            get { return shortcut; }
            set
            {
                shortcut = value;
                InputGestureText = value == Shortcut.None ? null : value.ToString();
            }
        }

        public bool DisableShortcut { get; set; }

        public IAction Action { get; set; }

        public new event EventHandler Click;

        protected override void OnClick()
        {
            base.OnClick();
            EventHandler handler = Click;
            if (handler != null) handler(this, EventArgs.Empty);
            else if (Action != null) Action.Execute();
        }

        /// <summary>
        /// Chooses the item as a click of the user does.
        /// </summary>
        public void DoClick()
        {
            if (IsEnabled) OnClick();
        }

        /// <summary>
        /// The enabled item among items and their sub-menus whose Shortcut is the key pressed.
        /// </summary>
        internal static MenuItem FindShortcut(IEnumerable items, Key key, ModifierKeys modifiers)
        {
            foreach (object element in items)
            {
                MenuItem item = element as MenuItem;
                if (item == null || !item.IsEnabled || !item.IsVisible) continue;
                if (!item.DisableShortcut && ShortcutKeys.Matches(item.Shortcut, key, modifiers)) return item;
                MenuItem found = FindShortcut(item.Items, key, modifiers);
                if (found != null) return found;
            }
            return null;
        }
    }
}
