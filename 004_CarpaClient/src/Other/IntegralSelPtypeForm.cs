/*
 * Looks up a hotkey, a header label, a grid, a print button, a report action, and Confirm and Exit
 * buttons, storing each in a field. It then connects three events to IntegralSelPtypeAction: the
 * form's Loading event to DoFormLoading, Print's click to DoPrintClick and Confirm's click to
 * DoConfirmClick.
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
	public class IntegralSelPtypeForm : Form {
		internal Galbenia.Windows.Controls.Hotkey KeyIns;
		internal Galbenia.Windows.Controls.Label Head;
		internal GraspControls.GraspGrid IntegralSelPtypeGrid;
		internal GraspControls.GraspXWPrintButton Print;
		internal Galbenia.Windows.Controls.ReportAction PrintReport;
		internal GraspControls.GraspButton Confirm;
		internal GraspControls.GraspCancelButton Exit;

		/// <summary>界面控件列初始化，不允许手动修改</summary>
		[System.Diagnostics.DebuggerNonUserCode()]
		protected override void InitializeAction()
		{
			this.KeyIns = base.GetControl<Galbenia.Windows.Controls.Hotkey>("KeyIns");
			this.Head = base.GetControl<Galbenia.Windows.Controls.Label>("Head");
			this.IntegralSelPtypeGrid = base.GetControl<GraspControls.GraspGrid>("IntegralSelPtypeGrid");
			this.Print = base.GetControl<GraspControls.GraspXWPrintButton>("Print");
			this.PrintReport = base.GetControl<Galbenia.Windows.Controls.ReportAction>("PrintReport");
			this.Confirm = base.GetControl<GraspControls.GraspButton>("Confirm");
			this.Exit = base.GetControl<GraspControls.GraspCancelButton>("Exit");
			IntegralSelPtypeAction action = (IntegralSelPtypeAction)this.Action;
			this.Loading += action.DoFormLoading;
			// Print's Click goes to DoPrintClick on the action; this method does not connect the
			// Print button to PrintReport directly.
			this.Print.Click += action.DoPrintClick;
			this.Confirm.Click += action.DoConfirmClick;
		}
	}
}
