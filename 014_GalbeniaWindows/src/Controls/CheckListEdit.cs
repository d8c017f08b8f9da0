using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

namespace Galbenia.Windows.Controls
{
    /// <summary>
    /// A list editor that shows each of its Items as a check box or a radio button, laid out in
    /// LayoutDirection.
    /// </summary>
    public abstract class ButtonListEditBase : ListEditBase
    {
        readonly StackPanel panel = new StackPanel();
        readonly List<ToggleButton> buttons = new List<ToggleButton>();
        bool syncing;

        protected ButtonListEditBase()
        {
            Content = panel;
        }

        public LayoutDirection LayoutDirection
        {
            get { return panel.Orientation == Orientation.Horizontal ? LayoutDirection.Horizontal : LayoutDirection.Vertical; }
            set { panel.Orientation = value == LayoutDirection.Horizontal ? Orientation.Horizontal : Orientation.Vertical; }
        }

        /// <summary>
        /// The index of the item the user last clicked, or -1.
        /// </summary>
        protected int ClickedIndex { get; private set; }

        protected abstract ToggleButton CreateButton();

        protected override void OnItemsChanged()
        {
            panel.Children.Clear();
            buttons.Clear();
            for (int i = 0; i < Items.Count; i++)
            {
                ToggleButton button = CreateButton();
                Items[i].Show(button);
                int index = i;
                button.Click += delegate
                {
                    if (syncing) return;
                    ClickedIndex = index;
                    OnItemClicked(index, button.IsChecked == true);
                };
                buttons.Add(button);
                panel.Children.Add(button);
            }
            ShowValue();
        }

        /// <summary>
        /// The user (un)checked the item of this index.
        /// </summary>
        protected abstract void OnItemClicked(int index, bool isChecked);

        /// <summary>
        /// Whether the item of this index is part of the value.
        /// </summary>
        protected abstract bool IsItemSelected(int index);

        protected override void OnValueChanged()
        {
            ShowValue();
        }

        void ShowValue()
        {
            syncing = true;
            List<string> texts = new List<string>();
            for (int i = 0; i < buttons.Count; i++)
            {
                bool selected = IsItemSelected(i);
                buttons[i].IsChecked = selected;
                Items[i].IsSelected = selected;
                if (selected) texts.Add(Items[i].Text);
            }
            syncing = false;
            Text = string.Join(",", texts.ToArray());
        }
    }

    /// <summary>
    /// A list of check boxes: Value is the array of the checked items' values.
    /// </summary>
    public class CheckBoxList : ButtonListEditBase
    {
        protected override ToggleButton CreateButton()
        {
            return new System.Windows.Controls.CheckBox();
        }

        public override object Value
        {
            get { return base.Value; }
            set { base.Value = ToArray(value); }
        }

        static object[] ToArray(object value)
        {
            if (value == null || value is DBNull) return new object[0];
            if (value is string)
            {
                string text = (string)value;
                return text.Length == 0 ? new object[0] : (object[])text.Split(',');
            }
            IEnumerable values = value as IEnumerable;
            if (values == null) return new object[] { value };
            List<object> list = new List<object>();
            foreach (object item in values) list.Add(item);
            return list.ToArray();
        }

        /// <summary>
        /// The checked items' values.
        /// </summary>
        public IList SelectedItems
        {
            get { return (object[])Value ?? new object[0]; }
            set { Value = value; }
        }

        /// <summary>
        /// The index of the item the user last clicked, or -1.
        /// </summary>
        public int SelectedItemIndex
        {
            get { return ClickedIndex; }
        }

        /// <summary>
        /// Whether the item the user last clicked is checked; setting it (un)checks that item.
        /// </summary>
        public bool SelectedItemChecked
        {
            get { return ClickedIndex >= 0 && ClickedIndex < Items.Count && IsItemSelected(ClickedIndex); }
            set
            {
                if (ClickedIndex >= 0 && ClickedIndex < Items.Count) OnItemClicked(ClickedIndex, value);
            }
        }

        /// <summary>
        /// The data row (or item) the user last clicked.
        /// </summary>
        public object SelectedItemData
        {
            get
            {
                if (ClickedIndex < 0 || ClickedIndex >= Items.Count) return null;
                return Items[ClickedIndex].Data ?? Items[ClickedIndex];
            }
        }

        protected override bool IsItemSelected(int index)
        {
            foreach (object value in SelectedItems)
            {
                if (SameValue(value, Items[index].Value)) return true;
            }
            return false;
        }

        protected override void OnItemClicked(int index, bool isChecked)
        {
            List<object> values = new List<object>();
            for (int i = 0; i < Items.Count; i++)
            {
                if (i == index ? isChecked : IsItemSelected(i)) values.Add(Items[i].Value);
            }
            Value = values.ToArray();
        }

        protected override bool IsEmptyValue(object value)
        {
            return SelectedItems.Count == 0;
        }
    }

    /// <summary>
    /// A list of radio buttons: Value is the checked item's value.
    /// </summary>
    public class RadioButtonList : ButtonListEditBase
    {
        readonly string groupName = Guid.NewGuid().ToString("N");

        protected override ToggleButton CreateButton()
        {
            return new System.Windows.Controls.RadioButton { GroupName = groupName };
        }

        /// <summary>
        /// The checked item's value; an array given sets its first element.
        /// </summary>
        public override object Value
        {
            get { return base.Value; }
            set
            {
                IList values = value as IList;
                base.Value = values != null ? (values.Count > 0 ? values[0] : null) : value;
            }
        }

        public int SelectedIndex
        {
            get { return Items.IndexOfValue(Value); }
            set { Value = value >= 0 && value < Items.Count ? Items[value].Value : null; }
        }

        protected override bool IsItemSelected(int index)
        {
            return Value != null && SameValue(Value, Items[index].Value);
        }

        protected override void OnItemClicked(int index, bool isChecked)
        {
            if (isChecked) SelectedIndex = index;
        }
    }
}
