using System;
using System.Windows;

namespace Galbenia.Windows.Controls.Primitives
{
    /// <summary>
    /// The base of a form's check editors (check boxes, radio buttons): a flag with a caption
    /// (Text), bound to DataField. Value is whether it is checked (saved as true/false; null
    /// while a three-state box is undecided); Change is raised when the user or code changes it,
    /// Click when the user clicks it.
    /// </summary>
    public class ToggleButton : EditBase
    {
        readonly System.Windows.Controls.Primitives.ToggleButton box;
        bool syncing;

        /// <summary>
        /// A check editor shown as the given System.Windows box (a check box, a radio button).
        /// </summary>
        protected ToggleButton(System.Windows.Controls.Primitives.ToggleButton box)
        {
            this.box = box;
            box.VerticalAlignment = VerticalAlignment.Center;
            box.Checked += delegate { OnBoxChanged(); };
            box.Unchecked += delegate { OnBoxChanged(); };
            box.Indeterminate += delegate { OnBoxChanged(); };
            box.Click += delegate
            {
                EventHandler handler = Click;
                if (handler != null) handler(this, EventArgs.Empty);
            };
            Content = box;
            SetValueSilently(false);
        }

        /// <summary>
        /// The box the user clicks.
        /// </summary>
        protected System.Windows.Controls.Primitives.ToggleButton Box
        {
            get { return box; }
        }

        /// <summary>
        /// Whether it is checked; a value from data ("1", "true", 1) is read as a flag.
        /// </summary>
        public override object Value
        {
            get { return base.Value; }
            set { base.Value = value == null && box.IsThreeState ? null : (object)ToFlag(value); }
        }

        public bool IsChecked
        {
            get { return box.IsChecked == true; }
            set { Value = value; }
        }

        /// <summary>
        /// Checked, unchecked or, once set to null, undecided (the box then takes three states).
        /// </summary>
        public bool? IsCheckedEx
        {
            get { return box.IsChecked; }
            set
            {
                if (value == null) box.IsThreeState = true;
                Value = value;
            }
        }

        public override bool IsReadOnly
        {
            get { return base.IsReadOnly; }
            set
            {
                base.IsReadOnly = value;
                box.IsHitTestVisible = !value;
                box.Focusable = !value;
            }
        }

        public override string ReportText
        {
            get { return IsChecked ? "√" : string.Empty; }
            set { }
        }

        /// <summary>
        /// Raised when the user clicks the box.
        /// </summary>
        public event EventHandler Click;

        protected override void OnValueChanged()
        {
            syncing = true;
            box.IsChecked = (bool?)base.Value;
            syncing = false;
        }

        protected override void OnTextChanged()
        {
            box.Content = Text;
            base.OnTextChanged();
        }

        void OnBoxChanged()
        {
            if (!syncing) base.Value = box.IsChecked;
        }

        internal static bool ToFlag(object value)
        {
            if (value == null || value is DBNull) return false;
            if (value is bool) return (bool)value;
            string text = value.ToString().Trim();
            bool flag;
            if (bool.TryParse(text, out flag)) return flag;
            decimal number;
            return decimal.TryParse(text, out number) && number != 0;
        }

        public override bool Focus()
        {
            return box.Focus();
        }
    }
}
