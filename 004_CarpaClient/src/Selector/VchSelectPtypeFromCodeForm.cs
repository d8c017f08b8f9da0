/*
 * Acts both as a selection form and as its own ISelectorSingle result. InitializeAction fetches
 * the grid, a checkbox column inside it and four buttons. It casts Action to
 * VchSelectPtypeFromCodeAction and attaches handlers for row double-click, checkbox change,
 * select-all, clear-all, convert-all and OK. SelectedRows later reads the action's _lstReturn
 * collection, so its content reflects whatever the action holds there at the moment of reading.
 */
using System;

namespace CarpaClient.Selector {
    public class VchSelectPtypeFromCodeForm : Galbenia.Windows.Controls.Form, Galbenia.Windows.Controls.ISelectorSingle {
        internal Galbenia.Windows.Controls.XWGrid grid;
        internal Galbenia.Windows.Controls.Button btnSelectAll;
        internal Galbenia.Windows.Controls.Button btnClearAll;
        internal Galbenia.Windows.Controls.Button btnConvertAll;
        internal Galbenia.Windows.Controls.Button btnOk;

        [System.Diagnostics.DebuggerNonUserCode]
        protected override void InitializeAction() {
            grid = GetControl<Galbenia.Windows.Controls.XWGrid>("grid");
            // The checkbox column is fetched into a local by its full name string. Only its Change
            // event is used, and it is routed to OnCheckChanged.
            Galbenia.Windows.Controls.CheckBoxColumn checkBoxColumn = GetControl<Galbenia.Windows.Controls.CheckBoxColumn>("__卍grid卍checkBoxColumn1");
            btnSelectAll = GetControl<Galbenia.Windows.Controls.Button>("btnSelectAll");
            btnClearAll = GetControl<Galbenia.Windows.Controls.Button>("btnClearAll");
            btnConvertAll = GetControl<Galbenia.Windows.Controls.Button>("btnConvertAll");
            btnOk = GetControl<Galbenia.Windows.Controls.Button>("btnOk");
            VchSelectPtypeFromCodeAction action = (VchSelectPtypeFromCodeAction)Action;
            grid.RowDoubleClick += action.OnRowDoubleClick;
            checkBoxColumn.Change += action.OnCheckChanged;
            btnSelectAll.Click += action.OnSelectAll;
            btnClearAll.Click += action.OnClearAll;
            btnConvertAll.Click += action.OnConvertAll;
            btnOk.Click += action.OnOk;
        }

        public VchSelectPtypeFromCodeForm() {
        }

        /// <summary>
        /// The form's selection (written after its caller GoodsBillBase.OnGridEntryCode): the rows
        /// chosen on OK.
        /// </summary>
        public Galbenia.Windows.Controls.ISelectorSingle Selection {
            // Returns the form itself, so callers reach the selection through the same object.
            get { return this; }
        }

        /// <summary>
        /// The rows OnOk chose (typeid, colorid, sizeid, fullname, fullbarcode each).
        /// </summary>
        public System.Collections.Generic.List<Carpa.Collections.HashObject> SelectedRows {
            // Builds a new list on every read. If _lstReturn is empty, the result is empty, and
            // adding to or removing from the result leaves _lstReturn unchanged. Each element is
            // cast to HashObject, which throws InvalidCastException for an item of any other
            // IHashObject type.
            get {
                var rows = new System.Collections.Generic.List<Carpa.Collections.HashObject>();
                foreach (Carpa.Collections.IHashObject row in ((VchSelectPtypeFromCodeAction)Action)._lstReturn) {
                    rows.Add((Carpa.Collections.HashObject)row);
                }
                return rows;
            }
        }
    }
}
