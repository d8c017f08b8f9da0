/*
 * Hooks the form's controls to CheckVoucherFlowNoAboutBreakingNoAction. Ten controls are fetched
 * into fields. A change of the Stype selector then runs DoChangeStype, and the Adjust and Confirm
 * buttons run doAdjust and doConfirm.
 */
using System;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Controls.Primitives;
using System.Windows;

namespace CarpaClient.Account
{
	public class CheckVoucherFlowNoAboutBreakingNoForm : Form
	{
		internal HPanel firstPanel;
		internal HPanel stypePanel;
		internal XWSelectorEdit Stype;
		internal TextEdit year;
		internal DropDownEdit edGroup;
		internal DropDownEdit dropFrom;
		internal HPanel secondPanel;
		internal XWGrid grid;
		internal Button Adjust;
		internal Button Confirm;

		[System.Diagnostics.DebuggerNonUserCode]
		protected override void InitializeAction()
		{
			//指定部件
			firstPanel = GetControl<HPanel>("firstPanel");
			stypePanel = GetControl<HPanel>("stypePanel");
			Stype = GetControl<XWSelectorEdit>("Stype");
			year = GetControl<TextEdit>("year");
			edGroup = GetControl<DropDownEdit>("edGroup");
			dropFrom = GetControl<DropDownEdit>("dropFrom");
			secondPanel = GetControl<HPanel>("secondPanel");
			grid = GetControl<XWGrid>("grid");
			Adjust = GetControl<Button>("Adjust");
			Confirm = GetControl<Button>("Confirm");

			//定义行为（设置事件处理函数）
			CheckVoucherFlowNoAboutBreakingNoAction action=(CheckVoucherFlowNoAboutBreakingNoAction)this.Action;
			// These subscriptions dereference fields, so they must stay after the GetControl
			// calls. If they came earlier, Stype, Adjust or Confirm would still be null and the +=
			// would throw NullReferenceException.
			this.Stype.Change += new EventHandler(action.DoChangeStype);
			this.Adjust.Click += new EventHandler(action.doAdjust);
			this.Confirm.Click += new EventHandler(action.doConfirm);
		}
	}
}
