using System;
using Galbenia.Windows.Controls;

namespace CarpaClient.Service
{
    public class PtypeStartEdit1NForm : Form
    {
        #region Variables

        internal HiddenField ifserial;
        internal HiddenField serialcount;
        internal Label lblSerialInfo;
        internal DropDownEdit ddlRate;
        internal TextEdit ptypeunits;
        internal XWGrid grid1;
        internal PageControl Tab;
        internal XWGrid grid2;
        internal ExpandablePageControl SerialPanel;
        internal Run SerialPanelRun;
        internal TabPage tbstock;
        internal XWGrid gridstock;
        internal TabPage tbstype;
        internal XWGrid gridstype;
        internal TabPage tbgroup;
        internal XWGrid gridgroup;
        internal Button btnOk;

        #endregion

        #region IForm Members

        protected override void InitializeAction()
        {
            this.ifserial = GetControl<HiddenField>("ifserial");
            this.serialcount = GetControl<HiddenField>("serialcount");
            this.lblSerialInfo = GetControl<Label>("lblSerialInfo");
            this.ddlRate = GetControl<DropDownEdit>("ddlRate");
            this.ptypeunits = GetControl<TextEdit>("ptypeunits");
            this.grid1 = GetControl<XWGrid>("grid1");
            this.Tab = GetControl<PageControl>("Tab");
            this.grid2 = GetControl<XWGrid>("grid2");
            this.SerialPanel = GetControl<ExpandablePageControl>("SerialPanel");
            this.SerialPanelRun = GetControl<Run>("SerialPanelRun");
            this.tbstock = GetControl<TabPage>("tbstock");
            this.gridstock = GetControl<XWGrid>("gridstock");
            this.tbstype = GetControl<TabPage>("tbstype");
            this.gridstype = GetControl<XWGrid>("gridstype");
            this.tbgroup = GetControl<TabPage>("tbgroup");
            this.gridgroup = GetControl<XWGrid>("gridgroup");
            this.btnOk = GetControl<Button>("btnOk");

            PtypeStartEdit1NAction action = (PtypeStartEdit1NAction)Action;
            this.ddlRate.Change += new EventHandler(action.doPTypeUnitsChange);
            GetControl<XWNumberColumn>("__卍grid1卍xWNumberColumn1").Change += new EventHandler<ColumnChangeEventArgs>(action.CalcTotal);
            GetControl<XWNumberColumn>("__卍grid1卍xWNumberColumn2").Change += new EventHandler<ColumnChangeEventArgs>(action.CalcTotal);
            this.grid2.SelectionChanged += new EventHandler(action.OnSelectionChanged);
            this.grid2.CellBeginEdit += new EventHandler<DataGridCellBeginEditEventArgs>(action.OnCellBeginEdit);
            GetControl<XWNumberColumn>("__卍grid2卍xWNumberColumn1").Change += new EventHandler<ColumnChangeEventArgs>(action.CalcNqty);
            GetControl<XWNumberColumn>("__卍grid2卍xWNumberColumn2").Change += new EventHandler<ColumnChangeEventArgs>(action.CalcNqty);
            SelectorColumn selectorColumn = GetControl<SelectorColumn>("__卍grid2卍selectorColumn1");
            selectorColumn.EnterPress += new EventHandler<SelectorEnterPressEventArgs>(action.OnEnterPress);
            selectorColumn.GetDisplayText += new EventHandler<ColumnGetDisplayTextEventArgs>(action.doGetSNDisplayText);
            this.gridstock.CellBeginEdit += new EventHandler<DataGridCellBeginEditEventArgs>(action.doGridCellBeginEdit_StockAge);
            this.gridstype.CellBeginEdit += new EventHandler<DataGridCellBeginEditEventArgs>(action.doGridCellBeginEdit_StockAge);
            this.gridgroup.CellBeginEdit += new EventHandler<DataGridCellBeginEditEventArgs>(action.doGridCellBeginEdit_StockAge);
            this.btnOk.Click += new EventHandler(action.btnOkClick);
        }
        #endregion
    }
}
