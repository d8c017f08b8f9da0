using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using Carpa.Collections;

namespace Galbenia.Windows.Controls
{
    /// <summary>
    /// The choices of a list editor: given directly, as ListItems text ("1=text,2=text") or bound
    /// from DataSource rows by DataTextField and DataValueField. ListItemRendering (raised with the
    /// editor as sender) lets a handler change each item's text, icon and colours as it is made.
    /// </summary>
    internal sealed class ItemList
    {
        readonly ListItemCollection items = new ListItemCollection();
        readonly object owner;
        IEnumerable dataSource;
        string listItems;

        public ItemList(object owner, Action itemsChanged)
        {
            this.owner = owner;
            items.CollectionChanged += delegate(object sender, NotifyCollectionChangedEventArgs e) { itemsChanged(); };
        }

        public ListItemCollection Items
        {
            get { return items; }
        }

        public string DataTextField { get; set; }

        public string DataValueField { get; set; }

        public EventHandler<ListItemRenderingEventArgs> Rendering { get; set; }

        public string ListItems
        {
            get { return listItems; }
            set
            {
                listItems = value;
                items.Clear();
                foreach (ListItem item in Parse(value)) items.Add(Render(item));
            }
        }

        /// <summary>
        /// The items of a ListItems text: entries separated by commas (or semicolons), each
        /// "value=text" ("0=" is the value 0 with no text; an entry without "=" is both).
        /// </summary>
        public static List<ListItem> Parse(string listItems)
        {
            List<ListItem> parsed = new List<ListItem>();
            if (string.IsNullOrEmpty(listItems)) return parsed;
            foreach (string entry in listItems.Split(new[] { ';', ',' }, StringSplitOptions.RemoveEmptyEntries))
            {
                int eq = entry.IndexOf('=');
                string itemValue = eq < 0 ? entry : entry.Substring(0, eq);
                string text = eq < 0 ? entry : entry.Substring(eq + 1);
                parsed.Add(new ListItem { Value = itemValue.Trim(), Text = text.Trim() });
            }
            return parsed;
        }

        public IEnumerable DataSource
        {
            get { return dataSource; }
            set
            {
                dataSource = value;
                items.Clear();
                if (value == null) return;
                foreach (object row in value)
                {
                    items.Add(Render(new ListItem { Text = Convert.ToString(Field(row, DataTextField ?? "text")), Value = Field(row, DataValueField ?? "value"), Data = row }));
                }
            }
        }

        static object Field(object row, string field)
        {
            IHashObject data = row as IHashObject;
            if (data != null) return data.ContainsKey(field) ? data[field] : null;
            IDictionary dictionary = row as IDictionary;
            if (dictionary != null) return dictionary[field];
            return row;
        }

        ListItem Render(ListItem item)
        {
            EventHandler<ListItemRenderingEventArgs> handler = Rendering;
            if (handler == null) return item;
            ListItemRenderingEventArgs e = new ListItemRenderingEventArgs(item.Data, item.Value, item.Text);
            handler(owner, e);
            item.Text = e.Text;
            item.Icon = e.Icon;
            item.TextColor = e.TextColor;
            item.BackColor = e.BackColor;
            return item;
        }
    }

    /// <summary>
    /// An editor that picks from Items: given directly, as ListItems text ("1=text,2=text") or bound
    /// from DataSource rows by DataTextField and DataValueField. ListItemRendering lets a handler
    /// change each item's text, icon and colours as it is made.
    /// </summary>
    public abstract class ListEditBase : EditBase
    {
        readonly ItemList list;

        protected ListEditBase()
        {
            list = new ItemList(this, OnItemsChanged);
        }

        public ListItemCollection Items
        {
            get { return list.Items; }
        }

        public int ItemCount
        {
            get { return list.Items.Count; }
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
        /// The choices as text: "value:text" pairs separated by semicolons (or commas); an entry
        /// without a colon is both value and text.
        /// </summary>
        public string ListItems
        {
            get { return list.ListItems; }
            set { list.ListItems = value; }
        }

        /// <summary>
        /// The rows the items are made from (IHashObject rows, read by DataTextField and
        /// DataValueField).
        /// </summary>
        public IEnumerable DataSource
        {
            get { return list.DataSource; }
            set { list.DataSource = value; }
        }

        public bool ShowBorder { get; set; }

        public event EventHandler<ListItemRenderingEventArgs> ListItemRendering
        {
            add { list.Rendering += value; }
            remove { list.Rendering -= value; }
        }

        protected virtual void OnItemsChanged()
        {
        }

        /// <summary>
        /// Whether two item values are the same; values from data ("1") and code (1) compare by text.
        /// </summary>
        public static bool SameValue(object a, object b)
        {
            if (Equals(a, b)) return true;
            if (a == null || b == null) return false;
            return string.Equals(Convert.ToString(a), Convert.ToString(b), StringComparison.OrdinalIgnoreCase);
        }
    }
}
