using System.Collections.ObjectModel;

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
    }

    /// <summary>
    /// How the items of a check box or radio button list are laid out.
    /// </summary>
    public enum LayoutDirection
    {
        Vertical,
        Horizontal,
    }
}
