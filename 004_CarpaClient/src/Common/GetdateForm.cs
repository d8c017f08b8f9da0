/*
 * Binds a start date editor, an end date editor and btnEnsure to GetdateAction. Only btnEnsure
 * gets a handler, doConfirm. The date editors get none here and are exposed only through their
 * internal fields.
 */
using System;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Controls.Primitives;


namespace CarpaClient.Common
{
	public class GetdateForm : Form
	{
		internal DateEdit startdate;
		internal DateEdit enddate;
		internal Button btnEnsure;

		[System.Diagnostics.DebuggerNonUserCode]
		protected override void InitializeAction()
		{
			//指定部件
			startdate = GetControl<DateEdit>("startdate");
			enddate = GetControl<DateEdit>("enddate");
			btnEnsure = GetControl<Button>("btnEnsure");

			//定义行为（设置事件处理函数）
			GetdateAction action=(GetdateAction)this.Action;
			this.btnEnsure.Click += new EventHandler(action.doConfirm);
		}
	}
}
