namespace CarpaClient.Common
{
    using Galbenia.Windows.Controls;
    using System;

    public class SelectRepairReceiveForm : Form
    {
        internal HiddenField hdnBillType;
        internal HiddenField hdnBillStyle;
        internal HiddenField hdnBtypeLx;
        internal DateEdit startDate;
        internal DateEdit endDate;
        internal DropDownEdit RepairState;
        internal Button btnQuery;
        internal XWSelectorEdit stype;
        internal XWSelectorEdit ktypeFullName;
        internal XWSelectorEdit etypeFullName;
        internal XWSelectorEdit dtypeFullName;
        internal TextEdit billcode;
        internal TextEdit LinkMan;
        internal TextEdit LinkTel;
        internal XWSelectorEdit ptypeFullName;
        internal TextEdit Serial;
        internal XWGrid grid;
        internal Button btnConfirm;
        internal CloseButton btnClose;

        [System.Diagnostics.DebuggerNonUserCode]
        protected override void InitializeAction()
        {
            this.hdnBillType = base.GetControl<Galbenia.Windows.Controls.HiddenField>("hdnBillType");
            this.hdnBillStyle = base.GetControl<Galbenia.Windows.Controls.HiddenField>("hdnBillStyle");
            this.hdnBtypeLx = base.GetControl<Galbenia.Windows.Controls.HiddenField>("hdnBtypeLx");
            this.startDate = base.GetControl<Galbenia.Windows.Controls.DateEdit>("startDate");
            this.endDate = base.GetControl<Galbenia.Windows.Controls.DateEdit>("endDate");
            this.RepairState = base.GetControl<Galbenia.Windows.Controls.DropDownEdit>("RepairState");
            this.btnQuery = base.GetControl<Galbenia.Windows.Controls.Button>("btnQuery");
            this.stype = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("stype");
            this.ktypeFullName = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("ktypeFullName");
            this.etypeFullName = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("etypeFullName");
            this.dtypeFullName = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("dtypeFullName");
            this.billcode = base.GetControl<Galbenia.Windows.Controls.TextEdit>("billcode");
            this.LinkMan = base.GetControl<Galbenia.Windows.Controls.TextEdit>("LinkMan");
            this.LinkTel = base.GetControl<Galbenia.Windows.Controls.TextEdit>("LinkTel");
            this.ptypeFullName = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("ptypeFullName");
            this.Serial = base.GetControl<Galbenia.Windows.Controls.TextEdit>("Serial");
            this.grid = base.GetControl<Galbenia.Windows.Controls.XWGrid>("grid");
            MultiSelectColumn __卍grid卍multiSelectColumn1 = base.GetControl<Galbenia.Windows.Controls.MultiSelectColumn>("__卍grid卍multiSelectColumn1");
            this.btnConfirm = base.GetControl<Galbenia.Windows.Controls.Button>("btnConfirm");
            this.btnClose = base.GetControl<Galbenia.Windows.Controls.CloseButton>("btnClose");
            SelectRepairReceiveAction action = (SelectRepairReceiveAction) base.Action;
            this.btnQuery.Click += new EventHandler(action.doQuery);
            this.grid.RowDoubleClick += new EventHandler(action.doGridRowDblClick);
            __卍grid卍multiSelectColumn1.Change += new EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.doCheckSelect);
            this.btnConfirm.Click += new EventHandler(action.doConfirm);
        }
    }
}
