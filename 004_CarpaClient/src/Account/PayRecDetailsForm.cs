/*
 * Attaches PayRecDetailsAction to the form. Labels, a text label and an RFGrid are fetched. The
 * form's Loading event, the grid's double-click and after-bind events, and two buttons are then
 * routed to the action.
 */
using System;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Controls.Primitives;
using CarpaClient;
using CarpaClient.Base;
using CarpaClient.Controls;
using CarpaClient.Utils;

namespace CarpaClient.Account
{
	public class PayRecDetailsForm : Form
	{
		internal Label Label;
		internal Label startdate;
		internal Label enddate;
		internal TextLabel stype;
		internal CarpaClient.Controls.RFGrid grid;

		[System.Diagnostics.DebuggerNonUserCode]
		protected override void InitializeAction()
		{
      		//指定部件
			Label = GetControl<Label>("Label");
			startdate = GetControl<Label>("startdate");
			enddate = GetControl<Label>("enddate");
			stype = GetControl<TextLabel>("stype");
			grid = GetControl<CarpaClient.Controls.RFGrid>("grid");
			Button __button1=GetControl<Button>("__button1");
			Button __button2=GetControl<Button>("__button2");

			//定义行为（设置事件处理函数）
			PayRecDetailsAction action=(PayRecDetailsAction)this.Action;
			this.Loading += new EventHandler(action.doFormLoading);
			// doDetail is bound twice, to a grid row double-click and to __button2, so both
			// gestures reach the same handler.
			this.grid.RowDoubleClick += new EventHandler(action.doDetail);
			this.grid.AfterDataBind += new EventHandler(action.doAfterDataBind);
			__button1.Click += new EventHandler(action.doSearch);
			__button2.Click += new EventHandler(action.doDetail);
		}
	}
}
