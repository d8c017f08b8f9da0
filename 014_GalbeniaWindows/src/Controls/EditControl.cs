using System;

namespace Galbenia.Windows.Controls
{
    /// <summary>
    /// A control of a form that holds a value bound to DataField of the form's data. DataBind
    /// takes the value from the form's data, SaveData writes it back (checking Required and
    /// Validate first); Change is raised whenever the value changes.
    /// </summary>
    public class EditControl : Control, IFormInject, IDataBoundControl, IEditControl
    {
        Form form;
        object value;
        string text = string.Empty;

        /// <summary>
        /// The field of the form's data that the control shows and edits.
        /// </summary>
        public string DataField { get; set; }

        /// <summary>
        /// A value must be given before the form's data is saved.
        /// </summary>
        public bool Required { get; set; }

        /// <summary>
        /// The value the control holds; setting a different one raises Change.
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
        /// The text the control shows.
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
        /// The form the control is on: the one that loaded it, or the nearest form above it.
        /// </summary>
        public new Form Form
        {
            get { return form ?? base.Form; }
        }

        /// <summary>
        /// The action of the control's form.
        /// </summary>
        public PageAction Action
        {
            get { return Form == null ? null : Form.Action; }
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
        /// Raised once the control has taken its value from the form's data.
        /// </summary>
        public event EventHandler DataBind;

        /// <summary>
        /// Raised before the value is saved to the form's data; a handler that sets Result to false
        /// stops the save with its Message.
        /// </summary>
        public event EventHandler<ValidateEventArgs> Validate;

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
        /// Runs when Value has a new value, before Change; controls show it here.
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
        /// Sets the value of another control without raising its Change (an editor that stands in
        /// for a control keeps the two in step).
        /// </summary>
        internal void SetValueOf(EditControl control, object value)
        {
            control.SetValueSilently(value);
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
    }
}
