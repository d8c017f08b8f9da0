using System;
using System.Windows.Controls;

namespace Galbenia.Windows.Controls
{
    /// <summary>
    /// An editor that picks one of its Items from a drop-down list: Value is the picked item's
    /// value, Text its text; a DropDown style also takes a typed text as the value.
    /// </summary>
    public class DropDownEdit : ListEditBase
    {
        readonly System.Windows.Controls.ComboBox comboBox = new System.Windows.Controls.ComboBox();
        bool syncing;

        public DropDownEdit()
        {
            comboBox.ItemsSource = Items;
            comboBox.SelectionChanged += delegate
            {
                if (syncing) return;
                SelectedIndex = comboBox.SelectedIndex;
            };
            Content = comboBox;
            DropDownStyle = DropDownStyle.DropDownList;
        }

        public DropDownStyle DropDownStyle
        {
            get { return comboBox.IsEditable ? DropDownStyle.DropDown : (comboBox.IsReadOnly ? DropDownStyle.ReadOnly : DropDownStyle.DropDownList); }
            set
            {
                comboBox.IsEditable = value == DropDownStyle.DropDown;
                comboBox.IsReadOnly = value == DropDownStyle.ReadOnly;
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
                comboBox.IsHitTestVisible = !value;
                comboBox.Focusable = !value;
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
        public string SelectedText
        {
            get
            {
                int index = SelectedIndex;
                return index < 0 ? null : Items[index].Text;
            }
            set
            {
                for (int i = 0; i < Items.Count; i++)
                {
                    if (Items[i].Text == value)
                    {
                        SelectedIndex = i;
                        return;
                    }
                }
                SelectedIndex = -1;
            }
        }

        protected override void OnValueChanged()
        {
            int index = Items.IndexOfValue(Value);
            syncing = true;
            comboBox.SelectedIndex = index;
            syncing = false;
            Text = index >= 0 ? Items[index].Text : (DropDownStyle == DropDownStyle.DropDown && Value != null ? Value.ToString() : string.Empty);
        }

        protected override void OnItemsChanged()
        {
            if (Value != null) OnValueChanged();
        }

        protected override void SaveData(IFormDataController dataController)
        {
            base.SaveData(dataController);
            if (!string.IsNullOrEmpty(DisplayField)) dataController.SetValue(DisplayField, Text);
        }
    }
}
