/*
 * Connects the form to ArApAuditAccountDetail_ptypeAction. Controls are fetched by name. Then grid
 * reset, row hover, row double-click and the before and after data-bind events go to action
 * methods, as do a number column's double-click and four button clicks. The grid field is assigned
 * before its events are subscribed.
 */
using System;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Controls.Primitives;
using CarpaClient.Controls;

namespace CarpaClient.Account
{
	public class ArApAuditAccountDetail_ptypeForm : Form
	{
		internal Label startdate;
		internal Label enddate;
		internal XWGrid grid;
		internal Button HiddenReconciliation;
		internal Button ShowReconciliation;

		[System.Diagnostics.DebuggerNonUserCode]
		protected override void InitializeAction()
		{
			//指定部件
			startdate = GetControl<Label>("startdate");
			enddate = GetControl<Label>("enddate");
			grid = GetControl<XWGrid>("grid");
			// The number column is held only as a local, long enough to attach doReconciliation to
			// its DoubleClick.
			XWNumberColumn __卍grid卍xWNumberColumn1=GetControl<XWNumberColumn>("__卍grid卍xWNumberColumn1");
			Button __button1=GetControl<Button>("__button1");
			Button __button2=GetControl<Button>("__button2");
			HiddenReconciliation = GetControl<Button>("HiddenReconciliation");
			ShowReconciliation = GetControl<Button>("ShowReconciliation");

			//定义行为（设置事件处理函数）
			ArApAuditAccountDetail_ptypeAction action=(ArApAuditAccountDetail_ptypeAction)this.Action;
			this.grid.AfterReset += new EventHandler(action.doAfterRest);
			this.grid.RowMouseEnter += new EventHandler<DataGridRowMouseEnterEventArgs>(action.doRowMouseEnter);
			this.grid.RowDoubleClick += new EventHandler(action.doShowBill);
			this.grid.AfterDataBind += new EventHandler(action.DoAfterDataBind);
			this.grid.BeforeDataBind += new EventHandler(action.doBeforeDataBind);
			__卍grid卍xWNumberColumn1.DoubleClick += new EventHandler(action.doReconciliation);
			__button1.Click += new EventHandler(action.doSearch);
			__button2.Click += new EventHandler(action.doBill);
			// Both reconciliation buttons share DoReconciliation. C# names are case-sensitive, so
			// it is a different method from doReconciliation above. Any difference between the two
			// clicks has to come from the sender argument or from the action's own state.
			this.HiddenReconciliation.Click += new EventHandler(action.DoReconciliation);
			this.ShowReconciliation.Click += new EventHandler(action.DoReconciliation);
		}
	}
}
