using System;
using System.Collections;
using System.Windows;
using System.Windows.Input;
using Carpa.Collections;

namespace Galbenia.Windows.Controls
{
    /// <summary>
    /// A list of the rows of DataSource, each shown by its DataTextField and valued by its
    /// DataValueField; Value and Text are those of the selected row. Change is raised when the
    /// selection changes, Click and DoubleClick when an item is clicked.
    /// </summary>
    public class ListBox : System.Windows.Controls.ListBox
    {
        string dataTextField = "text";
        string dataValueField = "value";
        IList dataSource;

        public ListBox()
        {
            SelectionChanged += delegate { if (Change != null) Change(this, EventArgs.Empty); };
            MouseLeftButtonUp += delegate { if (Click != null) Click(this, EventArgs.Empty); };
            MouseDoubleClick += delegate { if (DoubleClick != null) DoubleClick(this, EventArgs.Empty); };
        }

        public event EventHandler Change;

        public event EventHandler Click;

        public event EventHandler DoubleClick;

        public string DataTextField
        {
            get { return dataTextField; }
            set { dataTextField = value; DisplayMemberPath = "[" + value + "]"; }
        }

        public string DataValueField
        {
            get { return dataValueField; }
            set { dataValueField = value; SelectedValuePath = "[" + value + "]"; }
        }

        public IList DataSource
        {
            get { return dataSource; }
            set
            {
                dataSource = value;
                DisplayMemberPath = "[" + dataTextField + "]";
                SelectedValuePath = "[" + dataValueField + "]";
                ItemsSource = value;
            }
        }

        public bool IsVisible
        {
            get { return Visibility == Visibility.Visible; }
            set { Visibility = value ? Visibility.Visible : Visibility.Collapsed; }
        }

        /// <summary>
        /// The rows as ListItems text ("value=text,value=text"): each becomes a row of DataSource
        /// with its DataValueField and DataTextField.
        /// </summary>
        public string ListItems
        {
            get { return listItems; }
            set
            {
                listItems = value;
                HashObjectList rows = new HashObjectList();
                foreach (ListItem item in ItemList.Parse(value))
                {
                    HashObject row = new HashObject();
                    row[dataValueField] = item.Value;
                    row[dataTextField] = item.Text;
                    rows.Add(row);
                }
                DataSource = rows;
            }
        }

        string listItems;

        /// <summary>The value of the selected row; setting it selects the row with that value.</summary>
        public object Value
        {
            get { return SelectedValue; }
            set { SelectedValue = value; }
        }

        /// <summary>The number of items shown.</summary>
        public int ItemCount
        {
            get { return Items.Count; }
        }

        /// <summary>Shows the rows of DataSource again after they were changed in place.</summary>
        public void RefreshItems()
        {
            Items.Refresh();
        }

        /// <summary>The text of the selected row.</summary>
        public string Text
        {
            get
            {
                var row = SelectedItem as IHashObject;
                return row != null ? Convert.ToString(row.GetValue(dataTextField)) : SelectedItem as string;
            }
        }
    }
}
