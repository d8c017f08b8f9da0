/*
 * Binds the header editors, the detail grid with its selector and two number columns, a serial
 * panel and query and save buttons of a bill form to a NoInKindInBillAction. Edits to the header
 * fields, grid cells and grid selection each call their own action method, so the action holds the
 * bill state. Saving goes through doVaildata from SaveBill. All lookups and the cast finish before
 * any handler is attached.
 */
using System;
using System.Windows;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Galbenia.Windows.Controls;
using Carpa.Silverlight;
using Carpa.Silverlight.Framework;
using System.Windows.Controls.Primitives;
using CarpaClient.Controls;
using CarpaClient.Common;
using CarpaClient.Utils;


namespace CarpaClient.Service
{
    public class NoInKindInBillForm : Form
    {
        /// <summary>
        /// BillType, BillNumberId, UserConfig and isini are hidden fields kept for the action to
        /// read or write.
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

        #region Initialize Code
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
            // The three grid columns stay as locals because they are only needed to attach their
            // column events below.
            XWSelectorColumn __卍Grid卍xWSelectorColumn1 = this.GetControl<XWSelectorColumn>("__卍Grid卍xWSelectorColumn1");
            XWNumberColumn __卍Grid卍xWNumberColumn1 = this.GetControl<XWNumberColumn>("__卍Grid卍xWNumberColumn1");
            XWNumberColumn __卍Grid卍xWNumberColumn2 = this.GetControl<XWNumberColumn>("__卍Grid卍xWNumberColumn2");
            this.SerialPanel = this.GetControl<ExpandablePageControl>("SerialPanel");
            this.SerialPanelRun = this.GetControl<Run>("SerialPanelRun");
            this.btnPrint = this.GetControl<XWPrintButton>("btnPrint");
            this.acReport = this.GetControl<ReportAction>("acReport");
            this.UserCodeOrFullName = this.GetControl<DropDownEdit>("UserCodeOrFullName");
            this.QueryFilter = this.GetControl<TextEdit>("QueryFilter");
            this.QueryPtype = this.GetControl<Button>("QueryPtype");
            this.SaveBill = this.GetControl<Button>("SaveBill");
            NoInKindInBillAction action_ = (NoInKindInBillAction)this.Action;
			// BillDate and BillCode share doDataChange, so a change to either header field takes
			// the same path.
			this.BillDate.Change += new System.EventHandler(action_.doDataChange);
			this.BillCode.Change += new System.EventHandler(action_.doDataChange);
			// Subsite changes go to doStypeChange, separate from the other header fields.
			this.Subsite.Change += new System.EventHandler(action_.doStypeChange);
			this.Explain.Change += new System.EventHandler(action_.doExpDataChange);
			// Explain and Comment each get both a Change handler and an EnterPress handler, so
			// typing Enter and changing the value can run different action code.
			this.Explain.EnterPress += new System.EventHandler<Galbenia.Windows.Controls.EnterPressEventArgs>(action_.doExpEnterPress);
			this.Comment.Change += new System.EventHandler(action_.doComDataChange);
			this.Comment.EnterPress += new System.EventHandler<Galbenia.Windows.Controls.EnterPressEventArgs>(action_.doComEnterPress);
			this.Grid.CellBeginEdit += new System.EventHandler<Galbenia.Windows.Controls.DataGridCellBeginEditEventArgs>(action_.doGridCellBeginEdit);
			// doLoadSerial runs on every SelectionChanged of the grid, so moving between rows
			// reloads the serial data for the new row.
			this.Grid.SelectionChanged += new System.EventHandler(action_.doLoadSerial);
			// doViewOutSerial is bound to both ShortcutPress and DoubleClick of the same column,
			// with different event argument types, so its second parameter must be a type both
			// convert to.
			__卍Grid卍xWSelectorColumn1.ShortcutPress += new System.EventHandler<Galbenia.Windows.Controls.SelectorShortcutPressEventArgs>(action_.doViewOutSerial);
			// GetDisplayText lets doGetSNDisplayText supply the text the selector column shows for
			// each cell.
			__卍Grid卍xWSelectorColumn1.GetDisplayText += new System.EventHandler<Galbenia.Windows.Controls.ColumnGetDisplayTextEventArgs>(action_.doGetSNDisplayText);
			__卍Grid卍xWSelectorColumn1.DoubleClick += new System.EventHandler<Galbenia.Windows.Controls.SelectorDoubleClickEventArgs>(action_.doViewOutSerial);
			// The two number columns have separate Change handlers, doQtyChange and doNQtyChange.
			__卍Grid卍xWNumberColumn1.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(action_.doQtyChange);
			__卍Grid卍xWNumberColumn2.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(action_.doNQtyChange);
			// Enter in QueryFilter and a click on QueryPtype both call doMultQueryPtype, so the
			// keyboard and the button query the same way.
			this.QueryFilter.EnterPress += new System.EventHandler<Galbenia.Windows.Controls.EnterPressEventArgs>(action_.doMultQueryPtype);
			this.QueryPtype.Click += new System.EventHandler(action_.doMultQueryPtype);
			this.SaveBill.Click += new System.EventHandler(action_.doVaildata);
		}
        #endregion
    }
}
