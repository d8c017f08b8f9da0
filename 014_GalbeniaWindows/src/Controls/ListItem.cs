using System;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using Galbenia.Windows.Common;

namespace Galbenia.Windows.Controls
{
    /// <summary>
    /// One choice of a list editor: the Text shown and the Value it stands for.
    /// </summary>
    public class ListItem
    {
        public string Text { get; set; }

        public object Value { get; set; }

        public bool IsSelected { get; set; }

        /// <summary>
        /// The row a bound list took the item from.
        /// </summary>
        public object Data { get; set; }

        /// <summary>
        /// The picture shown for the item (instead of its text where that is empty).
        /// </summary>
        public string Icon { get; set; }

        /// <summary>
        /// The colours the item is shown in: colour names or "#RRGGBB".
        /// </summary>
        public string TextColor { get; set; }

        public string BackColor { get; set; }

        /// <summary>
        /// Shows the item in element: its icon and text, in its colours.
        /// </summary>
        internal void Show(ContentControl element)
        {
            if (!string.IsNullOrEmpty(TextColor)) element.Foreground = ColorUtils.CreateSolidColorBrush(TextColor);
            if (!string.IsNullOrEmpty(BackColor)) element.Background = ColorUtils.CreateSolidColorBrush(BackColor);
            if (string.IsNullOrEmpty(Icon))
            {
                element.Content = Text;
                return;
            }
            StackPanel panel = new StackPanel { Orientation = Orientation.Horizontal };
            panel.Children.Add(new System.Windows.Controls.Image { Source = Primitives.ButtonBase.LoadImage(Icon), Stretch = System.Windows.Media.Stretch.None });
            if (!string.IsNullOrEmpty(Text)) panel.Children.Add(new TextBlock { Text = Text, Margin = new Thickness(2, 0, 0, 0) });
            element.Content = panel;
        }

        public override string ToString()
        {
            return Text;
        }
    }

    /// <summary>
    /// The choices of a list editor.
    /// </summary>
    public class ListItemCollection : ObservableCollection<ListItem>
    {
        /// <summary>
        /// The index of the first item of this value, or -1.
        /// </summary>
        public int IndexOfValue(object value)
        {
            for (int i = 0; i < Count; i++)
            {
                if (ListEditBase.SameValue(this[i].Value, value)) return i;
            }
            return -1;
        }

        /// <summary>
        /// The index of the first item of this text, or -1.
        /// </summary>
        public int IndexOfText(string text)
        {
            for (int i = 0; i < Count; i++)
            {
                if (this[i].Text == text) return i;
            }
            return -1;
        }
    }

    /// <summary>
    /// How a drop-down editor takes its text: typed freely (DropDown) or only picked from the list.
    /// </summary>
    public enum DropDownStyle
    {
        DropDown,
        DropDownList,
        List,
        ReadOnly,
        Dropdown = DropDown, Standard = DropDown, Simple = DropDown, Search = DropDown,
        NotEditable = DropDownList, Static = DropDownList, BaseDropDownList = DropDownList, IconDropDownList = DropDownList,
        DroppedDownList = DropDownList,
        ListBox = List, SimpleList = List,
    }

    /// <summary>
    /// How the items of a check box or radio button list are laid out.
    /// </summary>
    public enum LayoutDirection
    {
        Vertical,
        Horizontal,
        X = Horizontal,
    }
}
