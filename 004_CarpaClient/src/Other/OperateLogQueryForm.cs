/*
 * Holds the inputs of a query window in fields: three GraspTextEdit boxes, an OperatorName box,
 * and BeginDate and EndDate. The OK button's Click goes to DoOkClick on OperateLogQueryAction.
 * None of the inputs gets a handler here, so nothing in this method reacts to an edit before OK is
 * pressed.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using Galbenia.Windows.Controls;
using GraspControls;

namespace CarpaClient.Other {
	/// <summary>
	/// 专业订制Form窗体
	/// </summary>
	public class OperateLogQueryForm : Form {
		internal GraspControls.GraspTextEdit OperateModule;
		internal GraspControls.GraspTextEdit BusinessAct;
		internal GraspControls.GraspTextEdit IpAddress;
		internal Galbenia.Windows.Controls.TextEdit OperatorName;
		internal GraspControls.GraspDateEdit BeginDate;
		internal GraspControls.GraspDateEdit EndDate;
		internal GraspControls.GraspOkButton OK;

		/// <summary>界面控件列初始化，不允许手动修改</summary>
		[System.Diagnostics.DebuggerNonUserCode()]
		protected override void InitializeAction()
		{
			this.OperateModule = base.GetControl<GraspControls.GraspTextEdit>("OperateModule");
			this.BusinessAct = base.GetControl<GraspControls.GraspTextEdit>("BusinessAct");
			this.IpAddress = base.GetControl<GraspControls.GraspTextEdit>("IpAddress");
			// OperatorName is a plain Galbenia TextEdit, unlike the three Grasp text boxes above
			// it.
			this.OperatorName = base.GetControl<Galbenia.Windows.Controls.TextEdit>("OperatorName");
			this.BeginDate = base.GetControl<GraspControls.GraspDateEdit>("BeginDate");
			this.EndDate = base.GetControl<GraspControls.GraspDateEdit>("EndDate");
			this.OK = base.GetControl<GraspControls.GraspOkButton>("OK");
			OperateLogQueryAction action = (OperateLogQueryAction)this.Action;
			this.OK.Click += action.DoOkClick;
		}
	}
}
