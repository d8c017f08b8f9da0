/*
 * Does the same wiring as PtypeStartEdit1Form but for StockFingerStarBaseSimpleAction. It has no
 * locknumber or nqty editors, and it also stores the grid's selector column in the serial field.
 * The main grid's number columns all call CalcTotal, the selector column handles Enter and display
 * text, the three tab grids share doGridCellBeginEdit_StockAge, and btnOk's clicks go to
 * btnOkClick. Every control is fetched by name before the action is cast, so each field is set
 * when the wiring starts.
 */
using System;
using Galbenia.Windows.Controls;


namespace CarpaClient.Service
{
		public class StockFingerStarBaseSimpleForm : Galbenia.Windows.Controls.Form
		{
	            internal Galbenia.Windows.Controls.Label lblSerialInfo;
    internal Galbenia.Windows.Controls.HiddenField ifserial;
    internal Galbenia.Windows.Controls.HiddenField serialcount;
    internal Galbenia.Windows.Controls.TextEdit ptypeunits;
    internal Galbenia.Windows.Controls.DropDownEdit ddlRate;
    internal Galbenia.Windows.Controls.PageControl Tab;
    internal Galbenia.Windows.Controls.XWGrid grid;
    // The grid's serial-number column (doGetSNDisplayText ticks a row with serials), as the action names it.
    internal Galbenia.Windows.Controls.SelectorColumn serial;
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
    this.lblSerialInfo = base.GetControl<Galbenia.Windows.Controls.Label>("lblSerialInfo");
    this.ifserial = base.GetControl<Galbenia.Windows.Controls.HiddenField>("ifserial");
    this.serialcount = base.GetControl<Galbenia.Windows.Controls.HiddenField>("serialcount");
    this.ptypeunits = base.GetControl<Galbenia.Windows.Controls.TextEdit>("ptypeunits");
    this.ddlRate = base.GetControl<Galbenia.Windows.Controls.DropDownEdit>("ddlRate");
    this.Tab = base.GetControl<Galbenia.Windows.Controls.PageControl>("Tab");
    this.grid = base.GetControl<Galbenia.Windows.Controls.XWGrid>("grid");
    Galbenia.Windows.Controls.XWNumberColumn __卍grid卍xWNumberColumn1 = base.GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍grid卍xWNumberColumn1");
    Galbenia.Windows.Controls.XWNumberColumn __卍grid卍xWNumberColumn2 = base.GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍grid卍xWNumberColumn2");
    Galbenia.Windows.Controls.XWNumberColumn __卍grid卍xWNumberColumn3 = base.GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍grid卍xWNumberColumn3");
    Galbenia.Windows.Controls.SelectorColumn __卍grid卍selectorColumn1 = base.GetControl<Galbenia.Windows.Controls.SelectorColumn>("__卍grid卍selectorColumn1");
    // serial and the local __卍grid卍selectorColumn1 point to the same column object, so the
    // handlers attached through the local below belong to the serial column too.
    this.serial = __卍grid卍selectorColumn1;
    this.SerialPanel = base.GetControl<Galbenia.Windows.Controls.ExpandablePageControl>("SerialPanel");
    this.SerialPanelRun = base.GetControl<Galbenia.Windows.Controls.Run>("SerialPanelRun");
    this.tbstock = base.GetControl<Galbenia.Windows.Controls.TabPage>("tbstock");
    this.gridstock = base.GetControl<Galbenia.Windows.Controls.XWGrid>("gridstock");
    this.tbstype = base.GetControl<Galbenia.Windows.Controls.TabPage>("tbstype");
    this.gridstype = base.GetControl<Galbenia.Windows.Controls.XWGrid>("gridstype");
    this.tbgroup = base.GetControl<Galbenia.Windows.Controls.TabPage>("tbgroup");
    this.gridgroup = base.GetControl<Galbenia.Windows.Controls.XWGrid>("gridgroup");
    this.btnOk = base.GetControl<Galbenia.Windows.Controls.Button>("btnOk");
    CarpaClient.Service.StockFingerStarBaseSimpleAction action = ((CarpaClient.Service.StockFingerStarBaseSimpleAction)(this.Action));
    // ddlRate and ptypeunits are fetched above in the reverse order from PtypeStartEdit1Form; only
    // the dropdown's Change is subscribed, to doPTypeUnitsChange.
    this.ddlRate.Change += new System.EventHandler(action.doPTypeUnitsChange);
    // Here OnCellBeginEdit is subscribed before OnSelectionChanged, the reverse of
    // PtypeStartEdit1Form; they are separate grid events, each with its own handler list.
    this.grid.CellBeginEdit += new System.EventHandler<Galbenia.Windows.Controls.DataGridCellBeginEditEventArgs>(action.OnCellBeginEdit);
    this.grid.SelectionChanged += new System.EventHandler(action.OnSelectionChanged);
    // Each of the three number columns raises Change into the same CalcTotal handler with
    // ColumnChangeEventArgs. To know which column changed, the handler has to use the sender or
    // those args.
    __卍grid卍xWNumberColumn1.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.CalcTotal);
    __卍grid卍xWNumberColumn2.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.CalcTotal);
    __卍grid卍xWNumberColumn3.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.CalcTotal);
    // Enter in the serial column goes to OnEnterPress, and doGetSNDisplayText supplies that
    // column's shown text through ColumnGetDisplayTextEventArgs.
    __卍grid卍selectorColumn1.EnterPress += new System.EventHandler<Galbenia.Windows.Controls.SelectorEnterPressEventArgs>(action.OnEnterPress);
    __卍grid卍selectorColumn1.GetDisplayText += new System.EventHandler<Galbenia.Windows.Controls.ColumnGetDisplayTextEventArgs>(action.doGetSNDisplayText);
    // One doGridCellBeginEdit_StockAge handler covers the stock, stype and group tab grids, so any
    // change to it affects editing in all three.
    this.gridstock.CellBeginEdit += new System.EventHandler<Galbenia.Windows.Controls.DataGridCellBeginEditEventArgs>(action.doGridCellBeginEdit_StockAge);
    this.gridstype.CellBeginEdit += new System.EventHandler<Galbenia.Windows.Controls.DataGridCellBeginEditEventArgs>(action.doGridCellBeginEdit_StockAge);
    this.gridgroup.CellBeginEdit += new System.EventHandler<Galbenia.Windows.Controls.DataGridCellBeginEditEventArgs>(action.doGridCellBeginEdit_StockAge);
    this.btnOk.Click += new System.EventHandler(action.btnOkClick);
}

        
        
		}
}
