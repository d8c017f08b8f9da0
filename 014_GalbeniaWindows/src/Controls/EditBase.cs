using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Galbenia.Windows.Common;

namespace Galbenia.Windows.Controls
{
    /// <summary>
    /// An editor whose IsReadOnly the form's actions set, whatever editor it is.
    /// </summary>
    public interface ITextEditControl
    {
        bool IsReadOnly { get; set; }
    }

    /// <summary>
    /// A control of a form that edits a value.
    /// </summary>
    public interface IEditControl
    {
    }

    /// <summary>
    /// The base of the framework's editors: a value bound to DataField of the form's data, shown
    /// with a Label. DataBind takes the value from the form's data, SaveData writes it back (checking
    /// Required and Validate first); Change is raised whenever the value changes.
    /// </summary>
    public class EditBase : Control, IControl, IFormInject, IDataBoundControl, IReportControl, ITextEditControl, IEditControl
    {
        Form form;
        object value;
        string text = string.Empty;
        string textColor;
        string backColor;
        bool isReadOnly;

        public EditBase()
        {
            ShowLabel = true;
            ReportVisible = true;
        }

        /// <summary>
        /// The field of the form's data that the editor shows and edits.
        /// </summary>
        public string DataField { get; set; }

        /// <summary>
        /// The caption shown beside the editor (and in its messages).
        /// </summary>
        public string Label { get; set; }

        public bool ShowLabel { get; set; }

        /// <summary>
        /// The width of the caption, in characters, so that the editors of a column line up.
        /// </summary>
        public int LabelAlignLength { get; set; }

        public string LabelTextColor { get; set; }

        /// <summary>
        /// A value must be given before the form's data is saved.
        /// </summary>
        public bool Required { get; set; }

        /// <summary>
        /// The editors of one group move the focus among themselves.
        /// </summary>
        public string GroupName { get; set; }

        public string Hint
        {
            get { return ToolTip as string; }
            set { ToolTip = value; }
        }

        /// <summary>
        /// The colour of the text: a colour name or "#RRGGBB".
        /// </summary>
        public string TextColor
        {
            get { return textColor; }
            set
            {
                textColor = value;
                if (!string.IsNullOrEmpty(value)) Foreground = ColorUtils.CreateSolidColorBrush(value);
                else ClearValue(ForegroundProperty);
            }
        }

        public string BackColor
        {
            get { return backColor; }
            set
            {
                backColor = value;
                if (!string.IsNullOrEmpty(value)) Background = ColorUtils.CreateSolidColorBrush(value);
                else ClearValue(BackgroundProperty);
            }
        }

        public HorizontalAlignment HAlign
        {
            get { return HorizontalAlignment; }
            set { HorizontalAlignment = value; }
        }

        public virtual bool IsReadOnly
        {
            get { return isReadOnly; }
            set { isReadOnly = value; }
        }

        public string ReportField { get; set; }

        public string ReportText
        {
            get { return Text; }
            set { Text = value; }
        }

        public bool ReportVisible { get; set; }

        /// <summary>
        /// The value the editor holds; setting a different one raises Change.
        /// </summary>
        public virtual object Value
        {
            get { return value; }
            set
            {
                if (Equals(this.value, value)) return;
                this.value = value;
                OnValueChanged();
                RaiseChange();
            }
        }

        /// <summary>
        /// The text the editor shows.
        /// </summary>
        public virtual string Text
        {
            get { return text; }
            set
            {
                value = value ?? string.Empty;
                if (text == value) return;
                text = value;
                OnTextChanged();
            }
        }

        /// <summary>
        /// The form the editor is on: the one that loaded it, or the nearest form above it.
        /// </summary>
        public new Form Form
        {
            get { return form ?? base.Form; }
        }

        public virtual bool CanFocus
        {
            get { return IsEnabled && IsVisible && Focusable; }
        }

        /// <summary>
        /// Raised when the value changes, by the user or by code.
        /// </summary>
        public event EventHandler Change;

        /// <summary>
        /// Raised when the shown text changes.
        /// </summary>
        public event EventHandler TextChanged;

        /// <summary>
        /// Raised once the editor has taken its value from the form's data.
        /// </summary>
        public event EventHandler DataBind;

        /// <summary>
        /// Raised before the value is saved to the form's data; a handler that sets Result to false
        /// stops the save with its Message.
        /// </summary>
        public event EventHandler<ValidateEventArgs> Validate;

        /// <summary>
        /// Raised with each character the user types; a handler that sets Handled drops it.
        /// </summary>
        public event EventHandler<KeyPressEventArgs> KeyPress;

        public void RaiseChange()
        {
            OnChange();
            EventHandler handler = Change;
            if (handler != null) handler(this, EventArgs.Empty);
        }

        protected virtual void OnChange()
        {
        }

        /// <summary>
        /// Runs when Value has a new value, before Change; editors show it here.
        /// </summary>
        protected virtual void OnValueChanged()
        {
            Text = FormatValue(value);
        }

        /// <summary>
        /// The text that shows a value.
        /// </summary>
        protected virtual string FormatValue(object value)
        {
            return value == null ? string.Empty : value.ToString();
        }

        protected virtual void OnTextChanged()
        {
            EventHandler handler = TextChanged;
            if (handler != null) handler(this, EventArgs.Empty);
        }

        /// <summary>
        /// Sets the value without raising Change (as DataBind does).
        /// </summary>
        protected void SetValueSilently(object value)
        {
            this.value = value;
            OnValueChanged();
        }

        /// <summary>
        /// Raises KeyPress for a typed character; true when a handler dropped it.
        /// </summary>
        protected bool RaiseKeyPress(char c)
        {
            EventHandler<KeyPressEventArgs> handler = KeyPress;
            if (handler == null) return false;
            KeyPressEventArgs e = new KeyPressEventArgs(c);
            handler(this, e);
            return e.Handled;
        }

        protected override void OnTextInput(TextCompositionEventArgs e)
        {
            foreach (char c in e.Text)
            {
                if (RaiseKeyPress(c))
                {
                    e.Handled = true;
                    return;
                }
            }
            base.OnTextInput(e);
        }

        /// <summary>
        /// Whether the value counts as empty for Required.
        /// </summary>
        protected virtual bool IsEmptyValue(object value)
        {
            return value == null || value is DBNull || (value is string && ((string)value).Length == 0);
        }

        /// <summary>
        /// Checks Required and Validate; throws with the message shown to the user.
        /// </summary>
        public virtual void CheckValue()
        {
            if (Required && IsEmptyValue(Value))
            {
                Focus();
                throw new InvalidOperationException(string.Format("{0}不能为空！", Label ?? Name));
            }
            EventHandler<ValidateEventArgs> handler = Validate;
            if (handler == null) return;
            ValidateEventArgs e = new ValidateEventArgs(Value);
            handler(this, e);
            if (!e.Result)
            {
                Focus();
                throw new InvalidOperationException(e.Message ?? string.Format("{0}的值无效！", Label ?? Name));
            }
        }

        /// <summary>
        /// The value to put in the form's data.
        /// </summary>
        protected virtual object GetDataValue()
        {
            return Value;
        }

        /// <summary>
        /// Takes the value from the form's data field.
        /// </summary>
        protected virtual void BindData(IFormDataController dataController)
        {
            SetValueSilently(dataController.GetValue(DataField));
        }

        protected virtual void OnDataBind()
        {
            EventHandler handler = DataBind;
            if (handler != null) handler(this, EventArgs.Empty);
        }

        void IDataBoundControl.DataBind(IFormDataController dataController)
        {
            if (!string.IsNullOrEmpty(DataField)) BindData(dataController);
            OnDataBind();
        }

        void IDataBoundControl.SaveData(IFormDataController dataController, bool ignoreValidation)
        {
            if (!ignoreValidation && IsEnabled && IsVisible) CheckValue();
            SaveData(dataController);
        }

        /// <summary>
        /// Writes the value to the form's data field.
        /// </summary>
        protected virtual void SaveData(IFormDataController dataController)
        {
            if (!string.IsNullOrEmpty(DataField)) dataController.SetValue(DataField, GetDataValue());
        }

        void IFormInject.SetForm(Form form)
        {
            this.form = form;
        }

        /// <summary>
        /// Moves the keyboard focus into the editor.
        /// </summary>
        public new virtual bool Focus()
        {
            return base.Focus();
        }
    }
}
