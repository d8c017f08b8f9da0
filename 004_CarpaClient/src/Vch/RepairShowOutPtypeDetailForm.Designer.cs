#pragma warning disable 1591

namespace CarpaClient.Vch {
    /// <summary>
    /// RepairShowOutPtypeDetailForm
    /// </summary>
    public class RepairShowOutPtypeDetailForm : Galbenia.Windows.Controls.Form {
        internal Galbenia.Windows.Controls.HiddenField BillType;
        internal Galbenia.Windows.Controls.DateEdit BillDate;
        internal Galbenia.Windows.Controls.TextEdit BillCode;
        internal Galbenia.Windows.Controls.TextEdit Etype;
        internal Galbenia.Windows.Controls.TextEdit Btype;
        internal Galbenia.Windows.Controls.TextEdit Subsite;
        internal Galbenia.Windows.Controls.TextEdit Dtype;
        internal Galbenia.Windows.Controls.TextEdit Stock;
        internal Galbenia.Windows.Controls.TextEdit LinkMan;
        internal Galbenia.Windows.Controls.TextEdit LinkTel;
        internal Galbenia.Windows.Controls.TextEdit LinkAddr;
        internal Galbenia.Windows.Controls.TextEdit Explain;
        internal Galbenia.Windows.Controls.TextEdit Comment;
        internal Galbenia.Windows.Controls.XWGrid grid;
        internal Galbenia.Windows.Controls.XWPrintButton btnPrint;
        internal Galbenia.Windows.Controls.ReportAction acReport;
        internal Galbenia.Windows.Controls.DropDownEdit SerialPrintNum;
        internal Galbenia.Windows.Controls.CloseButton btnClose;

        protected override void InitializeAction() {
            this.BillType = this.GetControl<Galbenia.Windows.Controls.HiddenField>("BillType");
            this.BillDate = this.GetControl<Galbenia.Windows.Controls.DateEdit>("BillDate");
            this.BillCode = this.GetControl<Galbenia.Windows.Controls.TextEdit>("BillCode");
            this.Etype = this.GetControl<Galbenia.Windows.Controls.TextEdit>("Etype");
            this.Btype = this.GetControl<Galbenia.Windows.Controls.TextEdit>("Btype");
            this.Subsite = this.GetControl<Galbenia.Windows.Controls.TextEdit>("Subsite");
            this.Dtype = this.GetControl<Galbenia.Windows.Controls.TextEdit>("Dtype");
            this.Stock = this.GetControl<Galbenia.Windows.Controls.TextEdit>("Stock");
            this.LinkMan = this.GetControl<Galbenia.Windows.Controls.TextEdit>("LinkMan");
            this.LinkTel = this.GetControl<Galbenia.Windows.Controls.TextEdit>("LinkTel");
            this.LinkAddr = this.GetControl<Galbenia.Windows.Controls.TextEdit>("LinkAddr");
            this.Explain = this.GetControl<Galbenia.Windows.Controls.TextEdit>("Explain");
            this.Comment = this.GetControl<Galbenia.Windows.Controls.TextEdit>("Comment");
            this.grid = this.GetControl<Galbenia.Windows.Controls.XWGrid>("grid");
            Galbenia.Windows.Controls.XWSelectorColumn 卍grid卍xWSelectorColumn1 = this.GetControl<Galbenia.Windows.Controls.XWSelectorColumn>("__卍grid卍xWSelectorColumn1");
            Galbenia.Windows.Controls.XWSelectorColumn 卍grid卍xWSelectorColumn2 = this.GetControl<Galbenia.Windows.Controls.XWSelectorColumn>("__卍grid卍xWSelectorColumn2");
            Galbenia.Windows.Controls.XWNumberColumn 卍grid卍xWNumberColumn1 = this.GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍grid卍xWNumberColumn1");
            Galbenia.Windows.Controls.XWNumberColumn 卍grid卍xWNumberColumn2 = this.GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍grid卍xWNumberColumn2");
            Galbenia.Windows.Controls.XWNumberColumn 卍grid卍xWNumberColumn3 = this.GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍grid卍xWNumberColumn3");
            this.btnPrint = this.GetControl<Galbenia.Windows.Controls.XWPrintButton>("btnPrint");
            this.acReport = this.GetControl<Galbenia.Windows.Controls.ReportAction>("acReport");
            this.SerialPrintNum = this.GetControl<Galbenia.Windows.Controls.DropDownEdit>("SerialPrintNum");
            this.btnClose = this.GetControl<Galbenia.Windows.Controls.CloseButton>("btnClose");
            RepairShowOutPtypeDetailAction action = ((RepairShowOutPtypeDetailAction)(this.Action));
            this.grid.RowDoubleClick += new System.EventHandler(action.DoRowSerial);
            卍grid卍xWSelectorColumn1.ShortcutPress += new System.EventHandler<Galbenia.Windows.Controls.SelectorShortcutPressEventArgs>(action.doViewOutSerial);
            卍grid卍xWSelectorColumn1.GetDisplayText += new System.EventHandler<Galbenia.Windows.Controls.ColumnGetDisplayTextEventArgs>(action.DoDisplayText);
            卍grid卍xWSelectorColumn2.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.doPtypeChange);
            卍grid卍xWNumberColumn1.DoubleClick += new System.EventHandler(action.doQtyDblClick);
            卍grid卍xWNumberColumn1.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.doQtyChange);
            卍grid卍xWNumberColumn2.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.doPriceChange);
            卍grid卍xWNumberColumn3.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.doTotalChange);
            this.acReport.InitDetailList += new System.EventHandler<Galbenia.Windows.Controls.ReportInitDetailListEventArgs>(action.doInitReportDetailPrint);
        }
    }
}

#pragma warning restore 1591
