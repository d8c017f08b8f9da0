using System;
using System.Collections;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;

namespace Galbenia.Windows.Controls
{
    /// <summary>
    /// An editor that picks one of its Items from a drop-down list: Value is the picked item's
    /// value, Text its text. The button (or a click on a list-only box, or Alt+Down) opens the
    /// list; Up and Down step through it. A DropDown style also takes a typed text, as the value of
    /// the item of that text or else as the value itself.
    /// </summary>
    public class DropDownEdit : TextEditBase
    {
        readonly ItemList list;
        readonly ToggleButton button = new ToggleButton { Content = "▾", Focusable = false };
        readonly System.Windows.Controls.ListBox listBox = new System.Windows.Controls.ListBox();
        readonly Popup popup = new Popup { StaysOpen = false, Placement = PlacementMode.Bottom };
        DropDownStyle dropDownStyle;
        bool syncing;

        public DropDownEdit()
        {
            list = new ItemList(this, OnItemsChanged);
            DockPanel panel = new DockPanel { LastChildFill = true };
            DockPanel.SetDock(button, Dock.Right);
            Content = null;
            DockPanel.SetDock(popup, Dock.Right);
            popup.Child = listBox;
            popup.PlacementTarget = panel;
            panel.Children.Add(button);
            panel.Children.Add(popup);
            panel.Children.Add(TextBox);
            Content = panel;
            button.SetBinding(ToggleButton.IsCheckedProperty, new System.Windows.Data.Binding("IsOpen") { Source = popup, Mode = System.Windows.Data.BindingMode.TwoWay });
            popup.Opened += delegate { listBox.MinWidth = panel.ActualWidth; };
            listBox.PreviewMouseLeftButtonUp += delegate { PickListed(); };
            listBox.KeyDown += delegate(object sender, KeyEventArgs e)
            {
                if (e.Key == Key.Enter) PickListed();
                else if (e.Key == Key.Escape) popup.IsOpen = false;
            };
            TextBox.PreviewMouseLeftButtonUp += delegate { if (TextBox.IsReadOnly && !IsReadOnly) popup.IsOpen = true; };
            TextBox.PreviewKeyDown += OnBoxKeys;
            DropDownStyle = DropDownStyle.DropDownList;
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
        /// The choices as text: "value:text" pairs separated by semicolons (or commas).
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

        public event EventHandler<ListItemRenderingEventArgs> ListItemRendering
        {
            add { list.Rendering += value; }
            remove { list.Rendering -= value; }
        }

        public DropDownStyle DropDownStyle
        {
            get { return dropDownStyle; }
            set
            {
                dropDownStyle = value;
                TextBox.IsReadOnly = IsReadOnly || value != DropDownStyle.DropDown;
                button.IsEnabled = !IsReadOnly && value != DropDownStyle.ReadOnly;
            }
        }

        /// <summary>
        /// The command the list is filled by, where the server fills it.
        /// </summary>
        public string Command { get; set; }

        public string DisplayField { get; set; }

        public override bool IsReadOnly
        {
            get { return base.IsReadOnly; }
            set
            {
                base.IsReadOnly = value;
                DropDownStyle = dropDownStyle;
            }
        }

        /// <summary>
        /// The index of the picked item, or -1.
        /// </summary>
        public int SelectedIndex
        {
            get { return Items.IndexOfValue(Value); }
            set { Value = value >= 0 && value < Items.Count ? Items[value].Value : null; }
        }

        /// <summary>
        /// The picked item: its data row where the list is bound, else the item.
        /// </summary>
        public object SelectedItem
        {
            get
            {
                int index = SelectedIndex;
                if (index < 0) return null;
                return Items[index].Data ?? Items[index];
            }
        }

        /// <summary>
        /// The picked item's text; setting it picks the item of that text.
        /// </summary>
        public override string SelectedText
        {
            get
            {
                int index = SelectedIndex;
                return index < 0 ? null : Items[index].Text;
            }
            set { SelectedIndex = Items.IndexOfText(value); }
        }

        /// <summary>
        /// A typed text stands for the item of that text; in the DropDown style any other text is
        /// the value itself.
        /// </summary>
        protected override object ParseText(string text)
        {
            int index = Items.IndexOfText(text);
            if (index >= 0) return Items[index].Value;
            return DropDownStyle == DropDownStyle.DropDown && !string.IsNullOrEmpty(text) ? text : null;
        }

        protected override void OnValueChanged()
        {
            int index = Items.IndexOfValue(Value);
            syncing = true;
            listBox.SelectedIndex = index;
            syncing = false;
            Text = index >= 0 ? Items[index].Text : (DropDownStyle == DropDownStyle.DropDown && Value != null ? Value.ToString() : string.Empty);
        }

        protected virtual void OnItemsChanged()
        {
            listBox.Items.Clear();
            foreach (ListItem item in Items)
            {
                ListBoxItem element = new ListBoxItem();
                item.Show(element);
                listBox.Items.Add(element);
            }
            if (Value != null) OnValueChanged();
        }

        protected override void SaveData(IFormDataController dataController)
        {
            base.SaveData(dataController);
            if (!string.IsNullOrEmpty(DisplayField)) dataController.SetValue(DisplayField, Text);
        }

        void PickListed()
        {
            if (syncing || listBox.SelectedIndex < 0) return;
            SelectedIndex = listBox.SelectedIndex;
            popup.IsOpen = false;
            TextBox.Focus();
        }

        void OnBoxKeys(object sender, KeyEventArgs e)
        {
            if (IsReadOnly) return;
            if ((e.Key == Key.Down && (Keyboard.Modifiers & ModifierKeys.Alt) != 0) || e.SystemKey == Key.Down || e.Key == Key.F4)
            {
                popup.IsOpen = true;
                listBox.Focus();
                e.Handled = true;
            }
            else if ((e.Key == Key.Down || e.Key == Key.Up) && Items.Count > 0)
            {
                int index = SelectedIndex + (e.Key == Key.Down ? 1 : -1);
                SelectedIndex = Math.Max(0, Math.Min(Items.Count - 1, index));
                e.Handled = true;
            }
        }
    }
}
