/*
 * Connects a form's controls to a DoProduceModelBillAction. InitializeAction fetches each named
 * control into a field, or into a local for the hotkey and the grid's number column. It then casts
 * the form's Action and attaches handlers for the form's change, close and load events, the two
 * popup menu items, the Ptype and Comment selectors, the grid and its column, the query controls,
 * StockOut, scl and two buttons. Some controls, such as StockIn, ProduceModelName and btnClose,
 * are fetched but get no handler here.
 */
using System;
using System.Windows.Browser;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Controls.Primitives;

namespace CarpaClient.Vch
{
    public class DoProduceModelBillForm : Galbenia.Windows.Controls.Form
    {
		internal Galbenia.Windows.Controls.HiddenField BillType;
		
		internal Galbenia.Windows.Controls.HiddenField BillNumberId;
		
		internal Galbenia.Windows.Controls.HiddenField UserConfig;
		
		internal Galbenia.Windows.Controls.XWMenuButton BillAssistant;
		
		internal Galbenia.Windows.Controls.PopupMenu pmDropDown;
		
		internal Galbenia.Windows.Controls.MenuItem btnPrintRecord;
		
		internal Galbenia.Windows.Controls.MenuItem btnAddPrintCount;
		
		internal Galbenia.Windows.Controls.TextEdit ProduceModelName;
		
		internal Galbenia.Windows.Controls.XWSelectorEdit Ptype;
		
		internal Galbenia.Windows.Controls.XWSelectorEdit Comment;
		
		/// <summary>
		/// Grid is typed and fetched as CarpaClient.Controls.FXGrid, not the XWGrid used by the
		/// grids in the other forms.
		/// </summary>
		internal CarpaClient.Controls.FXGrid Grid;
		
		internal Galbenia.Windows.Controls.DropDownEdit UserCodeOrFullName;
		
		internal Galbenia.Windows.Controls.TextEdit QueryFilter;
		
		internal Galbenia.Windows.Controls.Button QueryPtype;
		
		internal Galbenia.Windows.Controls.XWSelectorEdit StockIn;
		
		internal Galbenia.Windows.Controls.XWSelectorEdit StockOut;
		
		internal Galbenia.Windows.Controls.NumberEdit scl;
		
		internal Galbenia.Windows.Controls.TextLabel kscqty;
		
		internal Galbenia.Windows.Controls.XWPrintButton btnPrint;
		
		internal Galbenia.Windows.Controls.Button VaildataDraft;
		
		internal Galbenia.Windows.Controls.Button AutoCaoGao;
		
		internal Galbenia.Windows.Controls.CloseButton btnClose;
		
		[System.Diagnostics.DebuggerNonUserCode()]
		protected override void InitializeAction()
		{
			// All lookups run before any subscription, because the handlers are attached through
			// these fields and locals.
			this.BillType = this.GetControl<Galbenia.Windows.Controls.HiddenField>("BillType");
			this.BillNumberId = this.GetControl<Galbenia.Windows.Controls.HiddenField>("BillNumberId");
			this.UserConfig = this.GetControl<Galbenia.Windows.Controls.HiddenField>("UserConfig");
			this.BillAssistant = this.GetControl<Galbenia.Windows.Controls.XWMenuButton>("BillAssistant");
			this.pmDropDown = this.GetControl<Galbenia.Windows.Controls.PopupMenu>("pmDropDown");
			this.btnPrintRecord = this.GetControl<Galbenia.Windows.Controls.MenuItem>("btnPrintRecord");
			this.btnAddPrintCount = this.GetControl<Galbenia.Windows.Controls.MenuItem>("btnAddPrintCount");
			this.ProduceModelName = this.GetControl<Galbenia.Windows.Controls.TextEdit>("ProduceModelName");
			this.Ptype = this.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("Ptype");
			this.Comment = this.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("Comment");
			// The hotkey exists only as a local. Its Execute event is routed to doCtrlG below, and
			// nothing else in this class touches it.
			Galbenia.Windows.Controls.Hotkey __hotkey1 = this.GetControl<Galbenia.Windows.Controls.Hotkey>("__hotkey1");
			this.Grid = this.GetControl<CarpaClient.Controls.FXGrid>("Grid");
			Galbenia.Windows.Controls.XWNumberColumn __卍Grid卍xWNumberColumn1 = this.GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍Grid卍xWNumberColumn1");
			this.UserCodeOrFullName = this.GetControl<Galbenia.Windows.Controls.DropDownEdit>("UserCodeOrFullName");
			this.QueryFilter = this.GetControl<Galbenia.Windows.Controls.TextEdit>("QueryFilter");
			this.QueryPtype = this.GetControl<Galbenia.Windows.Controls.Button>("QueryPtype");
			this.StockIn = this.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("StockIn");
			this.StockOut = this.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("StockOut");
			this.scl = this.GetControl<Galbenia.Windows.Controls.NumberEdit>("scl");
			this.kscqty = this.GetControl<Galbenia.Windows.Controls.TextLabel>("kscqty");
			this.btnPrint = this.GetControl<Galbenia.Windows.Controls.XWPrintButton>("btnPrint");
			this.VaildataDraft = this.GetControl<Galbenia.Windows.Controls.Button>("VaildataDraft");
			this.AutoCaoGao = this.GetControl<Galbenia.Windows.Controls.Button>("AutoCaoGao");
			this.btnClose = this.GetControl<Galbenia.Windows.Controls.CloseButton>("btnClose");
			DoProduceModelBillAction action;;
		    // The cast fails unless the form's Action is a DoProduceModelBillAction.
		    action = ((DoProduceModelBillAction)(this.Action));
			// The form-level Change goes to doFormChange. It is separate from the grid's Change,
			// which goes to doDataChange.
			this.Change += new System.EventHandler(action.doFormChange);
			// doFormClose receives CancelEventArgs and can use its Cancel flag to keep the form
			// open.
			this.Closing += new System.EventHandler<System.ComponentModel.CancelEventArgs>(action.doFormClose);
			this.Loaded += new System.EventHandler(action.doFormLoaded);

			this.btnPrintRecord.Click += new System.EventHandler(action.dobtnPrintRecord);

			this.btnAddPrintCount.Click += new System.EventHandler(action.doAddPrintCount);
			// Ptype and Comment both react to Enter, each through its own handler. Comment also
			// reports value changes to doComDataChange.
			this.Ptype.EnterPress += new System.EventHandler<Galbenia.Windows.Controls.EnterPressEventArgs>(action.doPTypeEnterPress);
			this.Comment.Change += new System.EventHandler(action.doComDataChange);
			this.Comment.EnterPress += new System.EventHandler<Galbenia.Windows.Controls.EnterPressEventArgs>(action.doComEnterPress);
			__hotkey1.Execute += new System.EventHandler(action.doCtrlG);
			this.Grid.NewRecord += new System.EventHandler<Galbenia.Windows.Controls.DataGridNewRecordEventArgs>(action.doNewRecord);
			this.Grid.CellBeginEdit += new System.EventHandler<Galbenia.Windows.Controls.DataGridCellBeginEditEventArgs>(action.doGridCellBeginEdit);
			this.Grid.RowDoubleClick += new System.EventHandler(action.doDisplayRowSerial);
			// SelectionBeforeChanged is a plain EventHandler, so unlike the Closing handler it
			// gets no CancelEventArgs with which to block the move.
			this.Grid.SelectionBeforeChanged += new System.EventHandler(action.doSelectionBeforeChangedProduce);
			this.Grid.Change += new System.EventHandler(action.doDataChange);
			// Row removal is seen only after the fact, through RowDeleted; no deleting event is
			// hooked on this grid.
			this.Grid.RowDeleted += new System.EventHandler(action.doRowDelete);
			
			__卍Grid卍xWNumberColumn1.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.doProQtyChange);
			// Pressing Enter in QueryFilter and clicking QueryPtype both run doMultQueryPtype, so
			// the two paths behave alike only while they share that handler.
			this.QueryFilter.EnterPress += new System.EventHandler<Galbenia.Windows.Controls.EnterPressEventArgs>(action.doMultQueryPtype);
			this.QueryPtype.Click += new System.EventHandler(action.doMultQueryPtype);
			// Only StockOut is hooked; StockIn is fetched above but has no handler attached here.
			this.StockOut.Change += new System.EventHandler(action.doKtypeOutChange);
			this.scl.Change += new System.EventHandler(action.doSclChange);
			this.VaildataDraft.Click += new System.EventHandler(action.doVaildata);
			// Each += adds a subscription, so a second call to this method would make each handler
			// run twice per event.
			this.AutoCaoGao.Click += new System.EventHandler(action.doAutoCaoGao);
		}
    }
}
