using System;
using Carpa.Collections;
using CarpaClient.Common;

namespace Galbenia.Windows.Controls
{
    /// <summary>
    /// The behaviour of a selector editor's base-data type, registered in XWSelectorManager under
    /// the type's name: each XWSelectorEdit of that type (or the edit of an XWSelectorColumn's
    /// cells) gets its own instance, which it calls when the button is clicked (DoButtonClick:
    /// the page and its parameters), on Enter (DoEnterPress: a typed value may be found without
    /// the page), when the page is confirmed (DoSelectorSelected: takes the picked data) and after
    /// the edit binds its data.
    /// </summary>
    public class XWSelector
    {
        bool initialized;

        /// <summary>
        /// The Enter press that opened the selector page, until the page is confirmed.
        /// </summary>
        EnterPressEventArgs enterPress;

        /// <summary>
        /// The edit the selector serves.
        /// </summary>
        public XWSelectorEdit OwningEdit { get; private set; }

        /// <summary>
        /// The grid column whose cell the edit serves, or null on a form.
        /// </summary>
        public XWSelectorColumn OwningColumn { get; private set; }

        /// <summary>
        /// The grid of OwningColumn, or null on a form.
        /// </summary>
        public XWGrid OwningGrid
        {
            get { return OwningColumn == null ? null : OwningColumn.OwningGrid as XWGrid; }
        }

        /// <summary>
        /// The form the edit (or the grid of the column) stands on.
        /// </summary>
        public Form Form
        {
            get { return OwningEdit != null ? OwningEdit.Form : OwningGrid == null ? null : OwningGrid.Form; }
        }

        /// <summary>
        /// The data taken from the selector page at the last pick.
        /// </summary>
        public object SelectedData { get; private set; }

        /// <summary>
        /// The options the edits take when they name none ("name=value" pairs, as Params).
        /// </summary>
        public string DefaultParams { get; set; }

        /// <summary>
        /// Called with the picked row when the page that an Enter in the edit opened is confirmed.
        /// </summary>
        public AfterSelectorEnterPress AfterEnterPress { get; set; }

        /// <summary>
        /// The parameters the selector page is opened with: the edit's (the column's in a grid).
        /// </summary>
        public IHashObject SelectorPageParams
        {
            get { return OwningEdit != null ? OwningEdit.SelectorPageParams : OwningColumn.SelectorPageParams; }
        }

        /// <summary>
        /// The selector as the selector class it is.
        /// </summary>
        public T As<T>() where T : XWSelector
        {
            return (T)this;
        }

        /// <summary>
        /// The page opened when the edit names none.
        /// </summary>
        protected string DefaultSelectorPage { get; set; }

        /// <summary>
        /// The selector page is kept open between picks.
        /// </summary>
        public bool DefaultCacheSelectorPage { get; set; }

        /// <summary>
        /// The fields an edit (or column) of this type holds its key and its name in when it names
        /// none; set by Initialize.
        /// </summary>
        protected string DefaultDataField { get; set; }

        protected string DefaultDisplayField { get; set; }

        /// <summary>
        /// The edit moves the focus on once a value is picked.
        /// </summary>
        protected bool DefaultAutoFocusNext { get; set; }

        internal bool DefaultAutoFocusNextValue
        {
            get { return DefaultAutoFocusNext; }
        }

        internal void Attach(XWSelectorEdit edit, XWSelectorColumn column)
        {
            OwningEdit = edit;
            OwningColumn = column;
            if (initialized) return;
            initialized = true;
            Initialize();
            if (column != null)
            {
                if (string.IsNullOrEmpty(column.DataField)) column.DataField = DefaultDataField;
                if (string.IsNullOrEmpty(column.DisplayField)) column.DisplayField = DefaultDisplayField;
            }
            else if (edit != null)
            {
                if (string.IsNullOrEmpty(edit.DataField)) edit.DataField = DefaultDataField;
                if (string.IsNullOrEmpty(edit.DisplayField)) edit.DisplayField = DefaultDisplayField;
            }
        }

        /// <summary>
        /// Runs once, when the selector is given its edit.
        /// </summary>
        protected virtual void Initialize()
        {
        }

        /// <summary>
        /// Before the selector page opens: the edit opens DefaultSelectorPage unless it names one.
        /// </summary>
        protected virtual void DoButtonClick()
        {
            if (string.IsNullOrEmpty(OwningEdit.SelectorPage)) OwningEdit.SelectorPage = DefaultSelectorPage;
        }

        /// <summary>
        /// On Enter in the edit; setting e.Cancel keeps the selector page closed.
        /// </summary>
        protected virtual void DoEnterPress(EnterPressEventArgs e)
        {
        }

        /// <summary>
        /// The selector page was confirmed; returns the data taken from it.
        /// </summary>
        protected virtual object DoSelectorSelected(SelectorSelectedEventArgs e)
        {
            return null;
        }

        /// <summary>
        /// The edit has taken its value from the form's data.
        /// </summary>
        protected virtual void DoAfterDataBind()
        {
        }

        /// <summary>
        /// Shows a picked value in the edit: its key and its name.
        /// </summary>
        protected void SetSelectorEdit(XWSelectorEdit edit, object value, string text)
        {
            edit.Text = text ?? string.Empty;
            edit.Value = value;
        }

        /// <summary>
        /// Raises the edit's SelectorNotify.
        /// </summary>
        protected void RaiseSelectorNotify(EventArgs e)
        {
            if (OwningEdit != null) OwningEdit.RaiseSelectorNotify(e);
        }

        internal void ButtonClick()
        {
            DoButtonClick();
        }

        internal void EnterPress(EnterPressEventArgs e)
        {
            DoEnterPress(e);
            enterPress = e.Cancel ? null : e;
        }

        internal void SelectorSelected(SelectorSelectedEventArgs e)
        {
            EnterPressEventArgs enter = enterPress;
            enterPress = null;
            SelectedData = DoSelectorSelected(e);
            IHashObject data = SelectedData as IHashObject;
            if (enter != null && data != null && AfterEnterPress != null) AfterEnterPress(OwningEdit, enter, data);
        }

        internal void AfterDataBind()
        {
            DoAfterDataBind();
        }
    }
}
