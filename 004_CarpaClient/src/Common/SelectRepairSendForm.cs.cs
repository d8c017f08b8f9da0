/*
 * Wires a query-and-pick dialog. A date range, hidden values, several selector edits, two text
 * edits and a grid are stored as fields, and four events go to a SelectRepairSendAction. Querying,
 * double-clicking a grid row, toggling the multi-select column and confirming each call a separate
 * action method. The close button is fetched into a field but gets no handler in this method.
 */
namespace CarpaClient.Common {
    using Galbenia.Windows.Controls;
    using System;
    using System.Diagnostics;
    
    
    public class SelectRepairSendForm : Form {
        
        internal DateEdit startDate;

        internal DateEdit endDate;

        internal Button btnQuery;

        /// <summary>
        /// Hidden fields have no visible editor; they are internal, so other code in the assembly
        /// can read or set their values.
        /// </summary>
        internal HiddenField hdnBillType;

        internal HiddenField hdnBillStyle;

        internal HiddenField hdnBtypeLx;

        internal HiddenField LinkMan;

        internal HiddenField LinkTel;

        internal XWSelectorEdit stype;

        internal XWSelectorEdit ktypeFullName;

        internal XWSelectorEdit etypeFullName;

        internal XWSelectorEdit dtypeFullName;

        internal TextEdit billcode;

        internal XWSelectorEdit ptypeFullName;

        internal TextEdit Serial;

        internal XWGrid grid;

        internal Button btnConfirm;

        internal CloseButton btnClose;

        /// <summary>
        /// DebuggerNonUserCode makes the debugger step over this setup by default.
        /// </summary>
        [DebuggerNonUserCodeAttribute()]
        protected override void InitializeAction() {
            this.startDate = this.GetControl < DateEdit > ("startDate");
            this.endDate = this.GetControl < DateEdit > ("endDate");
            this.btnQuery = this.GetControl < Button > ("btnQuery");
            this.hdnBillType = this.GetControl < HiddenField > ("hdnBillType");
            this.hdnBillStyle = this.GetControl < HiddenField > ("hdnBillStyle");
            this.hdnBtypeLx = this.GetControl < HiddenField > ("hdnBtypeLx");
            this.LinkMan = this.GetControl < HiddenField > ("LinkMan");
            this.LinkTel = this.GetControl < HiddenField > ("LinkTel");
            this.stype = this.GetControl < XWSelectorEdit > ("stype");
            this.ktypeFullName = this.GetControl < XWSelectorEdit > ("ktypeFullName");
            this.etypeFullName = this.GetControl < XWSelectorEdit > ("etypeFullName");
            this.dtypeFullName = this.GetControl < XWSelectorEdit > ("dtypeFullName");
            this.billcode = this.GetControl < TextEdit > ("billcode");
            this.ptypeFullName = this.GetControl < XWSelectorEdit > ("ptypeFullName");
            this.Serial = this.GetControl < TextEdit > ("Serial");
            this.grid = this.GetControl < XWGrid > ("grid");
            // The multi-select column is a local; after setup only its Change subscription refers
            // to it.
            MultiSelectColumn _multiSelectColumn1;
            _multiSelectColumn1 = this.GetControl < MultiSelectColumn > ("__卍grid卍multiSelectColumn1");
            this.btnConfirm = this.GetControl < Button > ("btnConfirm");
            this.btnClose = this.GetControl < CloseButton > ("btnClose");
            SelectRepairSendAction action;
            // Throws InvalidCastException if Action is not a SelectRepairSendAction.
            action = ((SelectRepairSendAction)(this.Action));
            this.btnQuery.Click += new System.EventHandler(action.doQuery);
            // A row double-click and the multi-select column's Change go to different methods,
            // doGridRowDblClick and doCheckSelect.
            this.grid.RowDoubleClick += new System.EventHandler(action.doGridRowDblClick);
            _multiSelectColumn1.Change += new System.EventHandler < ColumnChangeEventArgs > (action.doCheckSelect);
            // Confirming has its own handler, separate from the double-click path.
            this.btnConfirm.Click += new System.EventHandler(action.doConfirm);
        }
    }
}
