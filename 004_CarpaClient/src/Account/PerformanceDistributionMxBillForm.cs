/*
 * Binds the form's named controls to fields and sends their events to a
 * PerformanceDistributionMxBillAction. InitializeAction first fetches each control with
 * GetControl, using a string name. It then casts the form's Action to that action type and
 * subscribes its methods to events on the form, the grid, the grid's columns, the two radio
 * buttons and the two buttons. All of the behaviour lives in the action. Each field is found by
 * the string literal passed to GetControl, so renaming a field does not change which control it
 * receives.
 */
using System;
using System.Windows.Browser;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Controls.Primitives;

namespace CarpaClient.Account
{
    public class PerformanceDistributionMxBillForm : Galbenia.Windows.Controls.Form
    {
		/// <summary>
		/// This field is separate from the TotalMoney label below. C# is case-sensitive, so the two
		/// fields and their lookup strings differ only in letter case.
		/// </summary>
		internal Galbenia.Windows.Controls.HiddenField totalmoney;
		
		internal Galbenia.Windows.Controls.HiddenField flag;
		
		internal Galbenia.Windows.Controls.TextLabel TotalMoney;
		
		internal Galbenia.Windows.Controls.XWGrid grid;
		
		internal Galbenia.Windows.Controls.HPanel Rads;
		
		internal Galbenia.Windows.Controls.RadioButton IsAll;
		
		internal Galbenia.Windows.Controls.RadioButton IsPtype;
		
		internal Galbenia.Windows.Controls.Button btnModify;
		
		internal Galbenia.Windows.Controls.Button btnOk;
		
		/// <summary>
		/// With Just My Code turned on, the debugger steps over this method; the work done on each
		/// event runs in the action's methods.
		/// </summary>
		[System.Diagnostics.DebuggerNonUserCode()]
		protected override void InitializeAction()
		{
			// Every control is fetched before any handler is attached, because the subscriptions
			// below go through these fields and would throw on a field that is still null.
			this.totalmoney = this.GetControl<Galbenia.Windows.Controls.HiddenField>("totalmoney");
			this.flag = this.GetControl<Galbenia.Windows.Controls.HiddenField>("flag");
			this.TotalMoney = this.GetControl<Galbenia.Windows.Controls.TextLabel>("TotalMoney");
			this.grid = this.GetControl<Galbenia.Windows.Controls.XWGrid>("grid");
			// The grid's columns stay in locals. They are used only to attach column-level
			// handlers and are not kept on the form.
			Galbenia.Windows.Controls.XWSelectorColumn __卍grid卍xWSelectorColumn1 = this.GetControl<Galbenia.Windows.Controls.XWSelectorColumn>("__卍grid卍xWSelectorColumn1");
			Galbenia.Windows.Controls.XWSelectorColumn __卍grid卍xWSelectorColumn2 = this.GetControl<Galbenia.Windows.Controls.XWSelectorColumn>("__卍grid卍xWSelectorColumn2");
			Galbenia.Windows.Controls.XWNumberColumn __卍grid卍xWNumberColumn1 = this.GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍grid卍xWNumberColumn1");
			Galbenia.Windows.Controls.XWNumberColumn __卍grid卍xWNumberColumn2 = this.GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍grid卍xWNumberColumn2");
			Galbenia.Windows.Controls.XWNumberColumn __卍grid卍xWNumberColumn3 = this.GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍grid卍xWNumberColumn3");
			Galbenia.Windows.Controls.RowDeleteColumn __卍grid卍rowDeleteColumn1 = this.GetControl<Galbenia.Windows.Controls.RowDeleteColumn>("__卍grid卍rowDeleteColumn1");
			this.Rads = this.GetControl<Galbenia.Windows.Controls.HPanel>("Rads");
			this.IsAll = this.GetControl<Galbenia.Windows.Controls.RadioButton>("IsAll");
			this.IsPtype = this.GetControl<Galbenia.Windows.Controls.RadioButton>("IsPtype");
			this.btnModify = this.GetControl<Galbenia.Windows.Controls.Button>("btnModify");
			this.btnOk = this.GetControl<Galbenia.Windows.Controls.Button>("btnOk");
			PerformanceDistributionMxBillAction action;;
		    // The cast fails unless Action is a PerformanceDistributionMxBillAction, so this form
		    // works only with that action type.
		    action = ((PerformanceDistributionMxBillAction)(this.Action));
			this.Loaded += new System.EventHandler(action.doFormLoaded);
			// The handler receives CancelEventArgs, whose Cancel flag gives it a way to keep the
			// form open.
			this.Closing += new System.EventHandler<System.ComponentModel.CancelEventArgs>(action.doFormCloseNew);
			this.grid.CellBeginEdit += new System.EventHandler<Galbenia.Windows.Controls.DataGridCellBeginEditEventArgs>(action.doCellBeginEdit);
			this.grid.NewRecord += new System.EventHandler<Galbenia.Windows.Controls.DataGridNewRecordEventArgs>(action.doNewRecord);
			// This handler also takes CancelEventArgs, which lets rowDelected veto removal of the
			// selected row. The delete column's Click, further down, goes to a different handler,
			// onRowDelete.
			this.grid.SelectedRowDeleting += new System.EventHandler<System.ComponentModel.CancelEventArgs>(action.rowDelected);
			this.grid.Change += new System.EventHandler(action.doDataChange);
			this.grid.AfterReset += new System.EventHandler(action.doAfterRest);
			
			// Both selector columns share doEtypeSelected and doEtypechange, so any edit to those
			// two handlers changes how both columns behave.
			__卍grid卍xWSelectorColumn1.SelectorNotify += new System.EventHandler(action.doEtypeSelected);
			__卍grid卍xWSelectorColumn1.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.doEtypechange);
			
			__卍grid卍xWSelectorColumn2.SelectorNotify += new System.EventHandler(action.doEtypeSelected);
			__卍grid卍xWSelectorColumn2.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.doEtypechange);
			__卍grid卍xWNumberColumn1.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.doTaxChange);
			__卍grid卍xWNumberColumn2.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.doProTotalChange);
			// Unlike the other columns, this one is hooked only for its display text, through
			// doNoCostDisplayText, and not for edits.
			__卍grid卍xWNumberColumn3.GetDisplayText += new System.EventHandler<Galbenia.Windows.Controls.ColumnGetDisplayTextEventArgs>(action.doNoCostDisplayText);
			__卍grid卍rowDeleteColumn1.Click += new System.EventHandler<Galbenia.Windows.Controls.RowDeleteColumnClickEventArgs>(action.onRowDelete);
			this.IsAll.Change += new System.EventHandler(action.doRadChange);
			this.IsPtype.Change += new System.EventHandler(action.doRadChange);
			this.btnModify.Click += new System.EventHandler(action.doModify);
			// Each += adds another subscription, so calling InitializeAction twice would make
			// every handler run twice per event.
			this.btnOk.Click += new System.EventHandler(action.doVaildata);
		}
    }
}
