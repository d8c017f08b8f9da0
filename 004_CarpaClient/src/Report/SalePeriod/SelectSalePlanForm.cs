/*
 * Fetches a grid, a button panel, an OK button, an unnamed button and an unnamed hotkey, and
 * routes them to SelectSalePlanAction. Loaded goes to DoFormLoad, the hotkey to DoALTC and the
 * unnamed button to DoCancel.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using Galbenia.Windows.Controls;
using GraspControls;

namespace CarpaClient.Report.SalePeriod {
	/// <summary>
	/// 专业订制Form窗体
	/// </summary>
	public class SelectSalePlanForm : Form {
		internal GraspControls.GraspGrid grid;
		internal Galbenia.Windows.Controls.HPanel btnPanel;
		internal GraspControls.GraspButton btnOK;

		/// <summary>界面控件列初始化，不允许手动修改</summary>
		[System.Diagnostics.DebuggerNonUserCode()]
		protected override void InitializeAction()
		{
			Galbenia.Windows.Controls.Hotkey __hotkey1 = base.GetControl<Galbenia.Windows.Controls.Hotkey>("__hotkey1");
			this.grid = base.GetControl<GraspControls.GraspGrid>("grid");
			this.btnPanel = base.GetControl<Galbenia.Windows.Controls.HPanel>("btnPanel");
			this.btnOK = base.GetControl<GraspControls.GraspButton>("btnOK");
			GraspControls.GraspButton graspButton1 = base.GetControl<GraspControls.GraspButton>("__graspButton1");
			SelectSalePlanAction action = (SelectSalePlanAction)this.Action;
			this.Loaded += action.DoFormLoad;
			__hotkey1.Execute += action.DoALTC;
			// Three paths reach DoOK: a row double-click, Enter on a row, and a click on btnOK.
			// Any change to DoOK therefore affects all three.
			this.grid.RowDoubleClick += action.DoOK;
			this.grid.RowEnterPress += action.DoOK;
			this.btnOK.Click += action.DoOK;
			graspButton1.Click += action.DoCancel;
		}
	}
}
