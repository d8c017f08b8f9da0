using System;
using System.Windows;
using Galbenia.Windows.Common;

namespace Galbenia.Windows.Controls
{
    /// <summary>
    /// A check box of a form bound to DataField: Value is whether it is checked (saved as
    /// true/false); Change is raised when the user or code changes it.
    /// </summary>
    public class CheckBox : System.Windows.Controls.CheckBox, IControl, IFormInject, IDataBoundControl, IReportControl, ITextEditControl
    {
        Form form;
        string textColor;
        string backColor;

        public CheckBox()
        {
            ReportVisible = true;
            Checked += delegate { RaiseChange(); };
            Unchecked += delegate { RaiseChange(); };
        }

        public string DataField { get; set; }

        public string Label { get; set; }

        public string Text
        {
            get { return Content as string; }
            set { Content = value; }
        }

        public string Hint
        {
            get { return ToolTip as string; }
            set { ToolTip = value; }
        }

        public string TextColor
        {
            get { return textColor; }
            set
            {
                textColor = value;
                if (!string.IsNullOrEmpty(value)) Foreground = ColorUtils.CreateSolidColorBrush(value);
            }
        }

        public string BackColor
        {
            get { return backColor; }
            set
            {
                backColor = value;
                if (!string.IsNullOrEmpty(value)) Background = ColorUtils.CreateSolidColorBrush(value);
            }
        }

        public bool IsReadOnly
        {
            get { return !IsHitTestVisible; }
            set { IsHitTestVisible = !value; }
        }

        /// <summary>
        /// Whether it is checked; a value from data ("1", "true", 1) is read as a flag.
        /// </summary>
        public object Value
        {
            get { return IsChecked == true; }
            set { IsChecked = ToFlag(value); }
        }

        /// <summary>
        /// Whether it is checked, as the pages test it (never indeterminate).
        /// </summary>
        public new bool IsChecked
        {
            get { return base.IsChecked == true; }
            set { base.IsChecked = value; }
        }

        public new bool IsVisible
        {
            get { return Visibility == Visibility.Visible; }
            set { Visibility = value ? Visibility.Visible : Visibility.Collapsed; }
        }

        public Form Form
        {
            get { return form; }
        }

        public bool CanFocus
        {
            get { return IsEnabled && IsVisible; }
        }

        public string ReportField { get; set; }

        public string ReportText
        {
            get { return IsChecked == true ? "√" : string.Empty; }
            set { }
        }

        public bool ReportVisible { get; set; }

        public event EventHandler Change;

        /// <summary>
        /// Raised once it has taken its value from the form's data.
        /// </summary>
        public event EventHandler DataBind;

        public void RaiseChange()
        {
            EventHandler handler = Change;
            if (handler != null) handler(this, EventArgs.Empty);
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

        void IDataBoundControl.DataBind(IFormDataController dataController)
        {
            if (!string.IsNullOrEmpty(DataField)) IsChecked = ToFlag(dataController.GetValue(DataField));
            EventHandler handler = DataBind;
            if (handler != null) handler(this, EventArgs.Empty);
        }

        void IDataBoundControl.SaveData(IFormDataController dataController, bool ignoreValidation)
        {
            if (!string.IsNullOrEmpty(DataField)) dataController.SetValue(DataField, IsChecked == true);
        }

        void IFormInject.SetForm(Form form)
        {
            this.form = form;
        }
    }

    /// <summary>
    /// A radio button of a form bound to DataField: Value is whether it is checked (saved as
    /// true/false); Change is raised when the user or code changes it.
    /// </summary>
    public class RadioButton : System.Windows.Controls.RadioButton, IControl, IFormInject, IDataBoundControl, IReportControl, ITextEditControl
    {
        Form form;
        string textColor;
        string backColor;

        public RadioButton()
        {
            ReportVisible = true;
            Checked += delegate { RaiseChange(); };
            Unchecked += delegate { RaiseChange(); };
        }

        public string DataField { get; set; }

        public string Label { get; set; }

        public string Text
        {
            get { return Content as string; }
            set { Content = value; }
        }

        public string Hint
        {
            get { return ToolTip as string; }
            set { ToolTip = value; }
        }

        public string TextColor
        {
            get { return textColor; }
            set
            {
                textColor = value;
                if (!string.IsNullOrEmpty(value)) Foreground = ColorUtils.CreateSolidColorBrush(value);
            }
        }

        public string BackColor
        {
            get { return backColor; }
            set
            {
                backColor = value;
                if (!string.IsNullOrEmpty(value)) Background = ColorUtils.CreateSolidColorBrush(value);
            }
        }

        public bool IsReadOnly
        {
            get { return !IsHitTestVisible; }
            set { IsHitTestVisible = !value; }
        }

        /// <summary>
        /// Whether it is checked; a value from data ("1", "true", 1) is read as a flag.
        /// </summary>
        public object Value
        {
            get { return IsChecked == true; }
            set { IsChecked = ToFlag(value); }
        }

        /// <summary>
        /// Whether it is checked, as the pages test it (never indeterminate).
        /// </summary>
        public new bool IsChecked
        {
            get { return base.IsChecked == true; }
            set { base.IsChecked = value; }
        }

        public new bool IsVisible
        {
            get { return Visibility == Visibility.Visible; }
            set { Visibility = value ? Visibility.Visible : Visibility.Collapsed; }
        }

        public Form Form
        {
            get { return form; }
        }

        public bool CanFocus
        {
            get { return IsEnabled && IsVisible; }
        }

        public string ReportField { get; set; }

        public string ReportText
        {
            get { return IsChecked == true ? "√" : string.Empty; }
            set { }
        }

        public bool ReportVisible { get; set; }

        public event EventHandler Change;

        /// <summary>
        /// Raised once it has taken its value from the form's data.
        /// </summary>
        public event EventHandler DataBind;

        public void RaiseChange()
        {
            EventHandler handler = Change;
            if (handler != null) handler(this, EventArgs.Empty);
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

        void IDataBoundControl.DataBind(IFormDataController dataController)
        {
            if (!string.IsNullOrEmpty(DataField)) IsChecked = ToFlag(dataController.GetValue(DataField));
            EventHandler handler = DataBind;
            if (handler != null) handler(this, EventArgs.Empty);
        }

        void IDataBoundControl.SaveData(IFormDataController dataController, bool ignoreValidation)
        {
            if (!string.IsNullOrEmpty(DataField)) dataController.SetValue(DataField, IsChecked == true);
        }

        void IFormInject.SetForm(Form form)
        {
            this.form = form;
        }
    }
}
