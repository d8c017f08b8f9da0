using System;
using System.ComponentModel;
using Carpa.Collections;

namespace Galbenia.Windows.Controls
{
    /// <summary>
    /// An editor whose value is picked on a selector page: the button, or Enter after typing a
    /// filter, opens SelectorPage with SelectorPageParams as a modal page; when the user confirms
    /// it, SelectorSelected is raised with that page's form, and its handlers set Value (the key,
    /// saved to DataField) and Text (the name, saved to DisplayField).
    /// </summary>
    public class SelectorEdit : ButtonEdit
    {
        IHashObject selectorPageParams = new HashObject();
        DataGrid grid;

        /// <summary>
        /// The field of the form's data that holds the shown name of the value.
        /// </summary>
        public string DisplayField { get; set; }

        /// <summary>
        /// The field of the form's data that holds the value (DataField).
        /// </summary>
        public string ValueField
        {
            get { return DataField; }
            set { DataField = value; }
        }

        /// <summary>
        /// The selector's options, "name=value" pairs separated by commas.
        /// </summary>
        public virtual string Params { get; set; }

        /// <summary>
        /// The grid whose cell the editor edits; null on a form.
        /// </summary>
        public DataGrid Grid
        {
            get { return grid ?? DataGrid.FindAncestor<DataGrid>(this); }
            set { grid = value; }
        }

        /// <summary>
        /// The .gaml page that picks the value.
        /// </summary>
        public string SelectorPage { get; set; }

        /// <summary>
        /// The parameters the selector page is opened with.
        /// </summary>
        public IHashObject SelectorPageParams
        {
            get { return selectorPageParams; }
            set { selectorPageParams = value ?? new HashObject(); }
        }

        /// <summary>
        /// The focus moves on once a value is picked.
        /// </summary>
        public bool AutoFocusNext { get; set; }

        /// <summary>
        /// The value can only be picked: the user cannot type into the editor.
        /// </summary>
        public bool IsSelectOnly
        {
            get { return TextBox.IsReadOnly && !IsReadOnly; }
            set { TextBox.IsReadOnly = value || IsReadOnly; }
        }

        /// <summary>
        /// Raised before the selector page opens; a handler may change its parameters or cancel it.
        /// </summary>
        public event EventHandler<SelectorInitEventArgs> SelectorInit;

        /// <summary>
        /// Raised when the selector page has loaded.
        /// </summary>
        public event EventHandler<SelectorLoadedEventArgs> SelectorLoaded;

        /// <summary>
        /// Raised when the user confirms the selector page.
        /// </summary>
        public event EventHandler<SelectorSelectedEventArgs> SelectorSelected;

        protected override void OnValueChanged()
        {
            // The shown text is the value's name, which is set apart from the key.
        }

        protected override void BindData(IFormDataController dataController)
        {
            SetValueSilently(dataController.GetValue(DataField));
            if (!string.IsNullOrEmpty(DisplayField))
            {
                object text = dataController.GetValue(DisplayField);
                Text = text == null ? string.Empty : text.ToString();
            }
        }

        protected override void SaveData(IFormDataController dataController)
        {
            base.SaveData(dataController);
            if (!string.IsNullOrEmpty(DisplayField)) dataController.SetValue(DisplayField, Text);
        }

        /// <summary>
        /// A cleared text clears the value; other typed text is the value only where hand input is
        /// allowed, else it waits as the filter of the next pick.
        /// </summary>
        protected override void CommitText()
        {
            if (!IsTextChanged) return;
            if (Text.Length == 0) Value = null;
            else if (AllowHandInput) Value = Text;
            else return;
            IsTextChanged = false;
        }

        /// <summary>
        /// Enter after typing opens the selector page (filtered by the text) unless a handler
        /// cancelled it, having found the value itself.
        /// </summary>
        protected override void AfterEnterPress(EnterPressEventArgs e)
        {
            if (!e.Cancel && IsTextChanged && Text.Length > 0 && !AllowHandInput)
            {
                DoButtonClick(true);
                return;
            }
            if (!e.Cancel) CommitText();
            if (e.FocusNext) FocusNext();
        }

        protected override void OnButtonClick()
        {
            base.OnButtonClick();
            ShowSelector();
        }

        /// <summary>
        /// Opens SelectorPage with SelectorPageParams as a modal page; its OK picks the value.
        /// </summary>
        public void ShowSelector()
        {
            if (string.IsNullOrEmpty(SelectorPage)) return;
            SelectorInitEventArgs init = new SelectorInitEventArgs(this);
            EventHandler<SelectorInitEventArgs> initHandler = SelectorInit;
            if (initHandler != null) initHandler(this, init);
            if (init.Cancel) return;
            Form page = PageManager.ShowModal(SelectorPage, SelectorPageParams);
            if (page == null) return;
            EventHandler<SelectorLoadedEventArgs> loaded = SelectorLoaded;
            if (loaded != null) loaded(this, new SelectorLoadedEventArgs(this, page));
            page.Ok += delegate(object sender, CancelEventArgs ok)
            {
                SelectorSelectedEventArgs e = new SelectorSelectedEventArgs(page, this);
                OnSelectorSelected(e);
                if (e.Cancel)
                {
                    ok.Cancel = true;
                    return;
                }
                IsTextChanged = false;
                if (e.FocusNext && (AutoFocusNext || IsEnterPressed)) Dispatcher.BeginInvoke(new Action(FocusNext));
            };
        }

        /// <summary>
        /// The user confirmed the selector page: raises SelectorSelected.
        /// </summary>
        protected virtual void OnSelectorSelected(SelectorSelectedEventArgs e)
        {
            EventHandler<SelectorSelectedEventArgs> handler = SelectorSelected;
            if (handler != null) handler(this, e);
        }
    }
}
