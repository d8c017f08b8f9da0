using System;
using System.Collections;
using System.Windows;
using System.Windows.Input;
using Carpa.Collections;

namespace Galbenia.Windows.Controls
{
    /// <summary>
    /// A list of ListItems: added to Items, given as ListItems text ("value=text,...") or made from
    /// the rows of DataSource, each shown by its DataTextField and valued by its DataValueField;
    /// Value and Text are those of the selected item. Change is raised when the selection
    /// changes, Click and DoubleClick when an item is clicked.
    /// </summary>
    public class ListBox : System.Windows.Controls.ListBox
    {
        readonly ItemList list;

        public ListBox()
        {
            list = new ItemList(this, delegate { });
            list.DataTextField = "text";
            list.DataValueField = "value";
            DisplayMemberPath = "Text";
            SelectedValuePath = "Value";
            ItemsSource = list.Items;
            SelectionChanged += delegate { if (Change != null) Change(this, EventArgs.Empty); };
            MouseLeftButtonUp += delegate { if (Click != null) Click(this, EventArgs.Empty); };
            MouseDoubleClick += delegate { if (DoubleClick != null) DoubleClick(this, EventArgs.Empty); };
        }

        /// <summary>
        /// Moves the keyboard focus into the list; with delay, once the input in hand is done, as
        /// Control.Focus(isFocused) does.
        /// </summary>
        public bool Focus(bool delay)
        {
            if (!delay) return Focus();
            Dispatcher.BeginInvoke(new Func<bool>(Focus), System.Windows.Threading.DispatcherPriority.Input);
            return true;
        }

        public event EventHandler Change;

        public event EventHandler Click;

        public event EventHandler DoubleClick;

        /// <summary>
        /// The list's items; the list shows them as they are added and removed.
        /// </summary>
        public new ListItemCollection Items
        {
            get { return list.Items; }
        }

        public string DataTextField
        {
            get { return list.DataTextField; }
            set { list.DataTextField = value; }
        }

        public string DataValueField
        {
            get { return list.DataValueField; }
            set { list.DataValueField = value; }
        }

        /// <summary>
        /// The rows the items are made from (the item's Data is its row).
        /// </summary>
        public IList DataSource
        {
            get { return list.DataSource as IList; }
            set { list.DataSource = value; }
        }

        public bool IsVisible
        {
            get { return Visibility == Visibility.Visible; }
            set { Visibility = value ? Visibility.Visible : Visibility.Collapsed; }
        }

        /// <summary>
        /// The items as ListItems text ("value=text,value=text").
        /// </summary>
        public string ListItems
        {
            get { return list.ListItems; }
            set { list.ListItems = value; }
        }

        /// <summary>The value of the selected row; setting it selects the row with that value.</summary>
        public object Value
        {
            get { return SelectedValue; }
            set { SelectedValue = value; }
        }

        /// <summary>The number of items shown.</summary>
        public int ItemCount
        {
            get { return list.Items.Count; }
        }

        /// <summary>Makes the items again from the rows of DataSource after they were changed in place.</summary>
        public void RefreshItems()
        {
            if (list.DataSource != null) list.DataSource = list.DataSource;
        }

        /// <summary>The text of the selected item.</summary>
        public string Text
        {
            get
            {
                ListItem item = SelectedItem as ListItem;
                return item == null ? null : item.Text;
            }
        }
    }
}
