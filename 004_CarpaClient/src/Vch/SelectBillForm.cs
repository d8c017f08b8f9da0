/*
 * Binds the bill selection view: a date range, several selectors, a number box and a search
 * button. It also binds a page control holding two grids, the selection and load buttons, a print
 * button with its ReportAction and a close button, and wires them to SelectBillAction. Searching,
 * page switching, row double-clicks, check-box edits in both grids and detail selection each reach
 * an action method. The three load buttons share OnOk, and the close button runs doCancel. Every
 * control is fetched before any handler is attached.
 */
namespace CarpaClient.vch
{
    using System;
    using System.IO.IsolatedStorage;
    using System.Windows;
    using System.Windows.Ink;
    using System.Windows.Media.Animation;
    using Galbenia.Windows.Controls;
    using Galbenia.Windows.Controls.Primitives;
    
    
    public class SelectBillForm : Form
    {
        
        internal DateEdit BeginDate;
        
        internal DateEdit EndDate;
        
        internal XWSelectorEdit BCtype2;
        
        internal XWSelectorEdit BCtype;
        
        internal XWSelectorEdit Btype;
        
        internal XWSelectorEdit Ktype2;
        
        internal XWSelectorEdit Ktype;
        
        internal XWSelectorEdit Etype;
        
        internal TextEdit Number;
        
        internal XWSelectorEdit Ptype;
        
        internal Button btnSearch;
        
        internal PageControl pcBill;
        
        internal XWGrid gridndx;
        
        internal XWGrid griddetail;
        
        internal Button btnSelectAll;
        
        internal Button btnClearAll;
        
        internal Button btnConvertAll;
        
        internal HiddenField OperateType;
        
        internal Button btnLoad;
        
        internal Button btnLoadAndDetail;
        
        internal Button btnLine;
        
        internal XWPrintButton SaleOrderReportBtn;
        
        /// <summary>
        /// SaleOrderReport is looked up by name like the visible controls, though its type is
        /// ReportAction.
        /// </summary>
        internal ReportAction SaleOrderReport;
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void InitializeAction()
        {
            this.BeginDate = this.GetControl<DateEdit>("BeginDate");
            this.EndDate = this.GetControl<DateEdit>("EndDate");
            this.BCtype2 = this.GetControl<XWSelectorEdit>("BCtype2");
            this.BCtype = this.GetControl<XWSelectorEdit>("BCtype");
            this.Btype = this.GetControl<XWSelectorEdit>("Btype");
            this.Ktype2 = this.GetControl<XWSelectorEdit>("Ktype2");
            this.Ktype = this.GetControl<XWSelectorEdit>("Ktype");
            this.Etype = this.GetControl<XWSelectorEdit>("Etype");
            this.Number = this.GetControl<TextEdit>("Number");
            this.Ptype = this.GetControl<XWSelectorEdit>("Ptype");
            this.btnSearch = this.GetControl<Button>("btnSearch");
            this.pcBill = this.GetControl<PageControl>("pcBill");
            this.gridndx = this.GetControl<XWGrid>("gridndx");
            // The check-box column of gridndx is fetched by its registered name and held as a
            // local only so that its Change can be wired below.
            CheckBoxColumn checkBoxColumn1 = this.GetControl<CheckBoxColumn>("__卍gridndx卍checkBoxColumn1");
            this.griddetail = this.GetControl<XWGrid>("griddetail");
            // Its counterpart in griddetail is a separate column object, though both columns go to
            // the same OnCheckChanged.
            CheckBoxColumn checkBoxColumn14 = this.GetControl<CheckBoxColumn>("__卍griddetail卍checkBoxColumn1");
            this.btnSelectAll = this.GetControl<Button>("btnSelectAll");
            this.btnClearAll = this.GetControl<Button>("btnClearAll");
            this.btnConvertAll = this.GetControl<Button>("btnConvertAll");
            this.OperateType = this.GetControl<HiddenField>("OperateType");
            this.btnLoad = this.GetControl<Button>("btnLoad");
            this.btnLoadAndDetail = this.GetControl<Button>("btnLoadAndDetail");
            this.btnLine = this.GetControl<Button>("btnLine");
            this.SaleOrderReportBtn = this.GetControl<XWPrintButton>("SaleOrderReportBtn");
            this.SaleOrderReport = this.GetControl<ReportAction>("SaleOrderReport");
            CloseButton closeButton1 = this.GetControl<CloseButton>("__closeButton1");
            SelectBillAction action = ((SelectBillAction)(this.Action));
            this.btnSearch.Click += new System.EventHandler(action.OnSearch);
            this.pcBill.Selected += new System.EventHandler(action.OnPageControlSelected);
            this.gridndx.RowDoubleClick += new System.EventHandler(action.OnRowDoubleClick);
            // OnCheckChanged gets ColumnChangeEventArgs from either grid's column, so the sender
            // or the args are the only way it can tell the two grids apart.
            checkBoxColumn1.Change += new System.EventHandler<ColumnChangeEventArgs>(action.OnCheckChanged);
            // griddetail reacts to SelectionChanged, while gridndx reacts to RowDoubleClick, so
            // the two grids drive different action methods.
            this.griddetail.SelectionChanged += new System.EventHandler(action.OnDetailRowSelectChanged);
            checkBoxColumn14.Change += new System.EventHandler<ColumnChangeEventArgs>(action.OnCheckChanged);
            this.btnSelectAll.Click += new System.EventHandler(action.OnSelectAll);
            this.btnClearAll.Click += new System.EventHandler(action.OnClearAll);
            this.btnConvertAll.Click += new System.EventHandler(action.OnConvertAll);
            // btnLoad, btnLoadAndDetail and btnLine all run the same OnOk, so OnOk can tell them
            // apart only through its sender or other state it reads.
            this.btnLoad.Click += new System.EventHandler(action.OnOk);
            this.btnLoadAndDetail.Click += new System.EventHandler(action.OnOk);
            this.btnLine.Click += new System.EventHandler(action.OnOk);
            // The close button is only a local and runs doCancel, and no handler is attached to
            // SaleOrderReportBtn or OperateType here.
            closeButton1.Click += new System.EventHandler(action.doCancel);
        }
    }
}
