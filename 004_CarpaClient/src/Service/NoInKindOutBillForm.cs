/*
 * Sets up the no-in-kind outbound bill entry form. It stores header inputs (date, code, subsite,
 * explanation, comment), hidden fields, an FXGrid, a serial panel, print/report controls, a
 * product query box and a save button. It then routes header edits, grid editing and selection,
 * three grid columns, product queries and saving to NoInKindOutBillAction. The three columns are
 * held only in locals, so their handlers are their only links after setup.
 */
using System;
using System.Windows;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Carpa.Silverlight;
using Galbenia.Windows.Controls;
using CarpaClient.Controls;
using CarpaClient.Service;

namespace CarpaClient.Service
{
    public class NoInKindOutBillForm:Form
    {
        /// <summary>
        /// The four hidden fields have no handlers and are only stored in fields here.
        /// </summary>
        internal HiddenField BillType;
        internal HiddenField BillNumberId;
        internal HiddenField UserConfig;
        internal HiddenField isini;
        internal DateEdit BillDate;
        internal TextEdit BillCode;
        internal XWSelectorEdit Subsite;
        internal XWSelectorEdit Explain;
        internal XWSelectorEdit Comment;
        internal FXGrid Grid;
        internal ExpandablePageControl SerialPanel;
        internal Run SerialPanelRun;
        internal XWPrintButton btnPrint;
        internal ReportAction acReport;
        internal DropDownEdit UserCodeOrFullName;
        internal TextEdit QueryFilter;
        internal Button QueryPtype;
        internal Button SaveBill;

        [System.Diagnostics.DebuggerNonUserCode]
        protected override void InitializeAction()
        {
            this.BillType = this.GetControl<HiddenField>("BillType");
            this.BillNumberId = this.GetControl<HiddenField>("BillNumberId");
            this.UserConfig = this.GetControl<HiddenField>("UserConfig");
            this.isini = this.GetControl<HiddenField>("isini");
            this.BillDate = this.GetControl<DateEdit>("BillDate");
            this.BillCode = this.GetControl<TextEdit>("BillCode");
            this.Subsite = this.GetControl<XWSelectorEdit>("Subsite");
            this.Explain = this.GetControl<XWSelectorEdit>("Explain");
            this.Comment = this.GetControl<XWSelectorEdit>("Comment");
            this.Grid = this.GetControl<FXGrid>("Grid");
            // The column keys embed the grid's name "Grid", so renaming the grid or these columns
            // in the layout means changing the key strings too.
            XWSelectorColumn xWSelectorColumn1 = this.GetControl<XWSelectorColumn>("__卍Grid卍xWSelectorColumn1");
            XWNumberColumn xWNumberColumn1 = this.GetControl<XWNumberColumn>("__卍Grid卍xWNumberColumn1");
            XWNumberColumn xWNumberColumn2 = this.GetControl<XWNumberColumn>("__卍Grid卍xWNumberColumn2");
            this.SerialPanel = this.GetControl<ExpandablePageControl>("SerialPanel");
            this.SerialPanelRun = this.GetControl<Run>("SerialPanelRun");
            this.btnPrint = this.GetControl<XWPrintButton>("btnPrint");
            this.acReport = this.GetControl<ReportAction>("acReport");
            this.UserCodeOrFullName = this.GetControl<DropDownEdit>("UserCodeOrFullName");
            this.QueryFilter = this.GetControl<TextEdit>("QueryFilter");
            this.QueryPtype = this.GetControl<Button>("QueryPtype");
            this.SaveBill = this.GetControl<Button>("SaveBill");
            NoInKindOutBillAction action = (NoInKindOutBillAction)this.Action;
            // Header inputs each have their own change handler; the date and subsite go to
            // doDataChange and doStypeChange.
            this.BillDate.Change += new EventHandler(action.doDataChange);
            this.Subsite.Change += new EventHandler(action.doStypeChange);
            this.Explain.Change += new EventHandler(action.doExpDataChange);
            // Explain and Comment each get a Change and an EnterPress handler, so an edit
            // committed with Enter can raise both.
            this.Explain.EnterPress += new EventHandler<EnterPressEventArgs>(action.doExpEnterPress);
            this.Comment.Change += new EventHandler(action.doComDataChange);
            this.Comment.EnterPress += new EventHandler<EnterPressEventArgs>(action.doComEnterPress);
            // Cell editing and row selection are split: CellBeginEdit passes
            // DataGridCellBeginEditEventArgs, and SelectionChanged triggers doLoadSerial for the
            // newly selected row.
            this.Grid.CellBeginEdit += new EventHandler<DataGridCellBeginEditEventArgs>(action.doGridCellBeginEdit);
            this.Grid.SelectionChanged += new EventHandler(action.doLoadSerial);
            // doViewOutSerial is attached to both ShortcutPress and DoubleClick on the same
            // column, so it receives either SelectorShortcutPressEventArgs or
            // SelectorDoubleClickEventArgs.
            xWSelectorColumn1.ShortcutPress += new EventHandler<SelectorShortcutPressEventArgs>(action.doViewOutSerial);
            // GetDisplayText lets doGetSNDisplayText supply the column's shown text through
            // ColumnGetDisplayTextEventArgs.
            xWSelectorColumn1.GetDisplayText += new EventHandler<ColumnGetDisplayTextEventArgs>(action.doGetSNDisplayText);
            xWSelectorColumn1.DoubleClick += new EventHandler<SelectorDoubleClickEventArgs>(action.doViewOutSerial);
            // The two number columns send their changes to separate handlers, doQtyChange and
            // doNQtyChange.
            xWNumberColumn1.Change += new EventHandler<ColumnChangeEventArgs>(action.doQtyChange);
            xWNumberColumn2.Change+= new EventHandler<ColumnChangeEventArgs>(action.doNQtyChange);
            // Pressing Enter in QueryFilter and clicking QueryPtype both run doMultQueryPtype,
            // with different event argument types.
            this.QueryFilter.EnterPress += new EventHandler<EnterPressEventArgs>(action.doMultQueryPtype);
            this.QueryPtype.Click += new EventHandler(action.doMultQueryPtype);
            // Saving goes through doVaildata, the only handler on SaveBill.
            this.SaveBill.Click += new EventHandler(action.doVaildata);
            
        }
    }
}
