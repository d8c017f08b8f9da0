namespace CarpaClient.Common
{
    using Galbenia.Windows.Controls;
    using System;

    public class SelectRepairCallForm : Form
    {
        internal DateEdit startDate;
        internal DateEdit endDate;
        internal Button btnQuery;
        internal HiddenField hdnBillType;
        internal HiddenField hdnBillStyle;
        internal HiddenField hdnBtypeLx;
        internal XWSelectorEdit stype;
        internal XWSelectorEdit ktypeFullName;
        internal XWSelectorEdit etypeFullName;
        internal XWSelectorEdit dtypeFullName;
        internal TextEdit billcode;
        internal TextEdit Serial;
        internal TextEdit LinkMan;
        internal TextEdit LinkTel;
        internal XWSelectorEdit ptypeFullName;
        internal XWGrid grid;
        internal Button btnConfirm;
        internal CloseButton btnClose;

        [System.Diagnostics.DebuggerNonUserCode]
        protected override void InitializeAction()
        {
            this.startDate = base.GetControl<Galbenia.Windows.Controls.DateEdit>("startDate");
            this.endDate = base.GetControl<Galbenia.Windows.Controls.DateEdit>("endDate");
            this.btnQuery = base.GetControl<Galbenia.Windows.Controls.Button>("btnQuery");
            this.hdnBillType = base.GetControl<Galbenia.Windows.Controls.HiddenField>("hdnBillType");
            this.hdnBillStyle = base.GetControl<Galbenia.Windows.Controls.HiddenField>("hdnBillStyle");
            this.hdnBtypeLx = base.GetControl<Galbenia.Windows.Controls.HiddenField>("hdnBtypeLx");
            this.stype = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("stype");
            this.ktypeFullName = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("ktypeFullName");
            this.etypeFullName = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("etypeFullName");
            this.dtypeFullName = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("dtypeFullName");
            this.billcode = base.GetControl<Galbenia.Windows.Controls.TextEdit>("billcode");
            this.Serial = base.GetControl<Galbenia.Windows.Controls.TextEdit>("Serial");
            this.LinkMan = base.GetControl<Galbenia.Windows.Controls.TextEdit>("LinkMan");
            this.LinkTel = base.GetControl<Galbenia.Windows.Controls.TextEdit>("LinkTel");
            this.ptypeFullName = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("ptypeFullName");
            this.grid = base.GetControl<Galbenia.Windows.Controls.XWGrid>("grid");
            MultiSelectColumn __卍grid卍multiSelectColumn1 = base.GetControl<Galbenia.Windows.Controls.MultiSelectColumn>("__卍grid卍multiSelectColumn1");
            this.btnConfirm = base.GetControl<Galbenia.Windows.Controls.Button>("btnConfirm");
            this.btnClose = base.GetControl<Galbenia.Windows.Controls.CloseButton>("btnClose");
            SelectRepairCallAction action = (SelectRepairCallAction) base.Action;
            this.btnQuery.Click += new EventHandler(action.doQuery);
            this.grid.RowDoubleClick += new EventHandler(action.doGridRowDblClick);
            __卍grid卍multiSelectColumn1.Change += new EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.doCheckSelect);
            this.btnConfirm.Click += new EventHandler(action.doConfirm);
        }
    }
}
