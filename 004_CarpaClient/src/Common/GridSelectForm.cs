/*
 * Fetches the RadioButtonList named gridSelect into a field and wires the window's one button to
 * DoOK on the form's GridSelectAction.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using Galbenia.Windows.Controls;
using GraspControls;

namespace CarpaClient.Common {
	/// <summary>
	/// 专业订制Form窗体
	/// </summary>
	public class GridSelectForm : Form {
		internal Galbenia.Windows.Controls.RadioButtonList gridSelect;

		/// <summary>界面控件列初始化，不允许手动修改</summary>
		[System.Diagnostics.DebuggerNonUserCode()]
		protected override void InitializeAction()
		{
			this.gridSelect = base.GetControl<Galbenia.Windows.Controls.RadioButtonList>("gridSelect");
			// This button is held only in a local, so it is reachable only here, but its Click
			// subscription stays attached after the method returns.
			GraspControls.GraspButton graspButton1 = base.GetControl<GraspControls.GraspButton>("__graspButton1");
			GridSelectAction action = (GridSelectAction)this.Action;
			graspButton1.Click += action.DoOK;
		}
	}
}
