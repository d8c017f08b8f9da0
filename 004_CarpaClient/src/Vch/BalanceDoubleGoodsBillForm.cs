/*
 * Wires a form with two grids, gridout and gridin, to a BalanceDoubleGoodsBillAction.
 * InitializeAction looks up each control by name, casts the form's Action to that action type, and
 * then attaches the handlers. Loading the form calls doDataBind, and the two buttons call
 * doAutoBalance and doConfirm. The two grids are set up the same way: each sends its cell
 * rendering and its number column's changes to the same pair of handlers.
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
    public class BalanceDoubleGoodsBillForm : Galbenia.Windows.Controls.Form
    {
		/// <summary>
		/// The hidden fields here and the labels below get no handlers in this class; they are only
		/// fetched into fields.
		/// </summary>
		internal Galbenia.Windows.Controls.HiddenField MoneyBillNumberId;
		
		internal Galbenia.Windows.Controls.HiddenField GoodsBillNumberId;
		
		internal Galbenia.Windows.Controls.HiddenField GoodsBillType;
		
		internal Galbenia.Windows.Controls.HiddenField goodsdetailsin;
		
		internal Galbenia.Windows.Controls.HiddenField goodsdetailsout;
		
		internal Galbenia.Windows.Controls.HiddenField nowcompletetotal;
		
		internal Galbenia.Windows.Controls.Label BillCode;
		
		internal Galbenia.Windows.Controls.Label BillName;
		
		internal Galbenia.Windows.Controls.Label EfullName;
		
		internal Galbenia.Windows.Controls.Label GoodsCompleteTotal;
		
		internal Galbenia.Windows.Controls.VPanel pMain;
		
		internal Galbenia.Windows.Controls.Label outtext;
		
		internal Galbenia.Windows.Controls.XWGrid gridout;
		
		internal Galbenia.Windows.Controls.Label intext;
		
		internal Galbenia.Windows.Controls.XWGrid gridin;
		
		internal Galbenia.Windows.Controls.Button btnAutoBalance;
		
		internal Galbenia.Windows.Controls.Button btnConfirm;
		
		[System.Diagnostics.DebuggerNonUserCode()]
		protected override void InitializeAction()
		{
			// Every lookup comes before the first subscription, since the handlers below are
			// attached through these fields.
			this.MoneyBillNumberId = this.GetControl<Galbenia.Windows.Controls.HiddenField>("MoneyBillNumberId");
			this.GoodsBillNumberId = this.GetControl<Galbenia.Windows.Controls.HiddenField>("GoodsBillNumberId");
			this.GoodsBillType = this.GetControl<Galbenia.Windows.Controls.HiddenField>("GoodsBillType");
			this.goodsdetailsin = this.GetControl<Galbenia.Windows.Controls.HiddenField>("goodsdetailsin");
			this.goodsdetailsout = this.GetControl<Galbenia.Windows.Controls.HiddenField>("goodsdetailsout");
			this.nowcompletetotal = this.GetControl<Galbenia.Windows.Controls.HiddenField>("nowcompletetotal");
			this.BillCode = this.GetControl<Galbenia.Windows.Controls.Label>("BillCode");
			this.BillName = this.GetControl<Galbenia.Windows.Controls.Label>("BillName");
			this.EfullName = this.GetControl<Galbenia.Windows.Controls.Label>("EfullName");
			this.GoodsCompleteTotal = this.GetControl<Galbenia.Windows.Controls.Label>("GoodsCompleteTotal");
			this.pMain = this.GetControl<Galbenia.Windows.Controls.VPanel>("pMain");
			this.outtext = this.GetControl<Galbenia.Windows.Controls.Label>("outtext");
			this.gridout = this.GetControl<Galbenia.Windows.Controls.XWGrid>("gridout");
			// Each grid has its own number column, fetched into a local because it is needed only
			// to hook its Change event.
			Galbenia.Windows.Controls.XWNumberColumn __卍gridout卍xWNumberColumn1 = this.GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍gridout卍xWNumberColumn1");
			this.intext = this.GetControl<Galbenia.Windows.Controls.Label>("intext");
			this.gridin = this.GetControl<Galbenia.Windows.Controls.XWGrid>("gridin");
			Galbenia.Windows.Controls.XWNumberColumn __卍gridin卍xWNumberColumn1 = this.GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍gridin卍xWNumberColumn1");
			this.btnAutoBalance = this.GetControl<Galbenia.Windows.Controls.Button>("btnAutoBalance");
			this.btnConfirm = this.GetControl<Galbenia.Windows.Controls.Button>("btnConfirm");
			BalanceDoubleGoodsBillAction action;;
		    // A cast to any other action type fails here, so this form and
		    // BalanceDoubleGoodsBillAction must be used together.
		    action = ((BalanceDoubleGoodsBillAction)(this.Action));
			this.Loaded += new System.EventHandler(action.doDataBind);
			// gridout and gridin share OnCellRendering and, further down, doCompleteQtyChange. One
			// edit to either handler therefore affects both grids in the same way.
			this.gridout.CellRendering += new System.EventHandler<Galbenia.Windows.Controls.DataGridCellRenderingEventArgs>(action.OnCellRendering);
			
			__卍gridout卍xWNumberColumn1.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.doCompleteQtyChange);
			this.gridin.CellRendering += new System.EventHandler<Galbenia.Windows.Controls.DataGridCellRenderingEventArgs>(action.OnCellRendering);
			
			__卍gridin卍xWNumberColumn1.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.doCompleteQtyChange);
			this.btnAutoBalance.Click += new System.EventHandler(action.doAutoBalance);
			// As with every += in this method, running it a second time would attach each handler
			// again.
			this.btnConfirm.Click += new System.EventHandler(action.doConfirm);
		}
    }
}
