/*
 * Connects an editing form to PtypeStartEdit1Action: a main grid, hidden serial fields, a
 * unit-rate dropdown, a units text box, two number editors and three tabbed grids. Controls are
 * fetched by name. The main grid's three number columns and its selector column are fetched only
 * as locals, because they are needed just to attach handlers. All three number columns call
 * CalcTotal on change, the selector column handles Enter and its own display text, the three tab
 * grids share doGridCellBeginEdit_StockAge, and btnOk's clicks go to btnOkClick.
 */
using System;
using Galbenia.Windows.Controls;


namespace CarpaClient.Service
{
		public class PtypeStartEdit1Form : Galbenia.Windows.Controls.Form
		{
	            internal Galbenia.Windows.Controls.HiddenField ifserial;
    internal Galbenia.Windows.Controls.HiddenField serialcount;
    internal Galbenia.Windows.Controls.Label lblSerialInfo;
    internal Galbenia.Windows.Controls.DropDownEdit ddlRate;
    internal Galbenia.Windows.Controls.TextEdit ptypeunits;
    internal Galbenia.Windows.Controls.NumberEdit locknumber;
    internal Galbenia.Windows.Controls.NumberEdit nqty;
    internal Galbenia.Windows.Controls.PageControl Tab;
    internal Galbenia.Windows.Controls.XWGrid grid;
    internal Galbenia.Windows.Controls.ExpandablePageControl SerialPanel;
    internal Galbenia.Windows.Controls.Run SerialPanelRun;
    internal Galbenia.Windows.Controls.TabPage tbstock;
    internal Galbenia.Windows.Controls.XWGrid gridstock;
    internal Galbenia.Windows.Controls.TabPage tbstype;
    internal Galbenia.Windows.Controls.XWGrid gridstype;
    internal Galbenia.Windows.Controls.TabPage tbgroup;
    internal Galbenia.Windows.Controls.XWGrid gridgroup;
    internal Galbenia.Windows.Controls.Button btnOk;

    [System.Diagnostics.DebuggerNonUserCode]
    protected override void InitializeAction()
    {
    this.ifserial = base.GetControl<Galbenia.Windows.Controls.HiddenField>("ifserial");
    this.serialcount = base.GetControl<Galbenia.Windows.Controls.HiddenField>("serialcount");
    this.lblSerialInfo = base.GetControl<Galbenia.Windows.Controls.Label>("lblSerialInfo");
    this.ddlRate = base.GetControl<Galbenia.Windows.Controls.DropDownEdit>("ddlRate");
    this.ptypeunits = base.GetControl<Galbenia.Windows.Controls.TextEdit>("ptypeunits");
    this.locknumber = base.GetControl<Galbenia.Windows.Controls.NumberEdit>("locknumber");
    this.nqty = base.GetControl<Galbenia.Windows.Controls.NumberEdit>("nqty");
    this.Tab = base.GetControl<Galbenia.Windows.Controls.PageControl>("Tab");
    this.grid = base.GetControl<Galbenia.Windows.Controls.XWGrid>("grid");
    // These four grid columns are kept only in locals; no field of this form refers to them, so
    // their event subscriptions are what keep them tied to the action.
    Galbenia.Windows.Controls.XWNumberColumn __卍grid卍xWNumberColumn1 = base.GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍grid卍xWNumberColumn1");
    Galbenia.Windows.Controls.XWNumberColumn __卍grid卍xWNumberColumn2 = base.GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍grid卍xWNumberColumn2");
    Galbenia.Windows.Controls.XWNumberColumn __卍grid卍xWNumberColumn3 = base.GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍grid卍xWNumberColumn3");
    Galbenia.Windows.Controls.SelectorColumn __卍grid卍selectorColumn1 = base.GetControl<Galbenia.Windows.Controls.SelectorColumn>("__卍grid卍selectorColumn1");
    this.SerialPanel = base.GetControl<Galbenia.Windows.Controls.ExpandablePageControl>("SerialPanel");
    this.SerialPanelRun = base.GetControl<Galbenia.Windows.Controls.Run>("SerialPanelRun");
    this.tbstock = base.GetControl<Galbenia.Windows.Controls.TabPage>("tbstock");
    this.gridstock = base.GetControl<Galbenia.Windows.Controls.XWGrid>("gridstock");
    this.tbstype = base.GetControl<Galbenia.Windows.Controls.TabPage>("tbstype");
    this.gridstype = base.GetControl<Galbenia.Windows.Controls.XWGrid>("gridstype");
    this.tbgroup = base.GetControl<Galbenia.Windows.Controls.TabPage>("tbgroup");
    this.gridgroup = base.GetControl<Galbenia.Windows.Controls.XWGrid>("gridgroup");
    this.btnOk = base.GetControl<Galbenia.Windows.Controls.Button>("btnOk");
    CarpaClient.Service.PtypeStartEdit1Action action = ((CarpaClient.Service.PtypeStartEdit1Action)(this.Action));
    // ddlRate reports changes with plain EventArgs to doPTypeUnitsChange; both ddlRate and
    // ptypeunits are set above before this line.
    this.ddlRate.Change += new System.EventHandler(action.doPTypeUnitsChange);
    // The main grid gets two handlers. OnSelectionChanged runs when the selection changes, and
    // OnCellBeginEdit receives DataGridCellBeginEditEventArgs before a cell enters editing.
    this.grid.SelectionChanged += new System.EventHandler(action.OnSelectionChanged);
    this.grid.CellBeginEdit += new System.EventHandler<Galbenia.Windows.Controls.DataGridCellBeginEditEventArgs>(action.OnCellBeginEdit);
    // All three number columns share CalcTotal, so editing any of them takes the same path. If the
    // handler needs to know which column changed, it has to tell from the sender or the
    // ColumnChangeEventArgs.
    __卍grid卍xWNumberColumn1.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.CalcTotal);
    __卍grid卍xWNumberColumn2.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.CalcTotal);
    __卍grid卍xWNumberColumn3.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.CalcTotal);
    // The selector column has two handlers: OnEnterPress for the Enter key, and
    // doGetSNDisplayText, which supplies the column's shown text through
    // ColumnGetDisplayTextEventArgs.
    __卍grid卍selectorColumn1.EnterPress += new System.EventHandler<Galbenia.Windows.Controls.SelectorEnterPressEventArgs>(action.OnEnterPress);
    __卍grid卍selectorColumn1.GetDisplayText += new System.EventHandler<Galbenia.Windows.Controls.ColumnGetDisplayTextEventArgs>(action.doGetSNDisplayText);
    // The stock, stype and group tab grids share doGridCellBeginEdit_StockAge, so one handler
    // decides cell editing for all three; a further tab grid would need its own subscription here.
    this.gridstock.CellBeginEdit += new System.EventHandler<Galbenia.Windows.Controls.DataGridCellBeginEditEventArgs>(action.doGridCellBeginEdit_StockAge);
    this.gridstype.CellBeginEdit += new System.EventHandler<Galbenia.Windows.Controls.DataGridCellBeginEditEventArgs>(action.doGridCellBeginEdit_StockAge);
    this.gridgroup.CellBeginEdit += new System.EventHandler<Galbenia.Windows.Controls.DataGridCellBeginEditEventArgs>(action.doGridCellBeginEdit_StockAge);
    // btnOk is the only button in this form stored as a field, and its clicks go to btnOkClick.
    this.btnOk.Click += new System.EventHandler(action.btnOkClick);
}

        
        
		}
}
