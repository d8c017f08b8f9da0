/*
 * Fetches a title label, a file picker and a split-mode drop-down. It then hooks the form's
 * Closing and Loading events and an unnamed OK button to FormClosing, FormLoading and DoOK on
 * ImportSnCodeAction.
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
	public class ImportSnCodeForm : Form {
		internal Galbenia.Windows.Controls.Label PageTitle;
		internal Galbenia.Windows.Controls.FileEdit ChoosePath;
		internal GraspControls.GraspDropDownEdit SplitMode;

		/// <summary>界面控件列初始化，不允许手动修改</summary>
		[System.Diagnostics.DebuggerNonUserCode()]
		protected override void InitializeAction()
		{
			this.PageTitle = base.GetControl<Galbenia.Windows.Controls.Label>("PageTitle");
			this.ChoosePath = base.GetControl<Galbenia.Windows.Controls.FileEdit>("ChoosePath");
			this.SplitMode = base.GetControl<GraspControls.GraspDropDownEdit>("SplitMode");
			GraspControls.GraspOkButton graspOkButton1 = base.GetControl<GraspControls.GraspOkButton>("__graspOkButton1");
			ImportSnCodeAction action = (ImportSnCodeAction)this.Action;
			// Closing is subscribed before Loading, but the order of subscription does not change
			// when either event fires.
			this.Closing += action.FormClosing;
			this.Loading += action.FormLoading;
			graspOkButton1.Click += action.DoOK;
		}
	}
}
