/*
 * Looks up the window's grid and two buttons by name and keeps them in fields. It then routes
 * three events to the matching methods of the form's SelectVchPromoAction: the form's Loading
 * event, a row double-click on the grid, and a click on Selcet.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using Galbenia.Windows.Controls;
using GraspControls;

namespace CarpaClient.Bill.OtherBill {
	/// <summary>
	/// 专业订制Form窗体
	/// </summary>
	public class SelectVchPromoForm : Form {
		internal Galbenia.Windows.Controls.XWGrid Grid;
		internal GraspControls.GraspButton Selcet;
		internal GraspControls.GraspCancelButton Close;

		/// <summary>界面控件列初始化，不允许手动修改</summary>
		[System.Diagnostics.DebuggerNonUserCode()]
		protected override void InitializeAction()
		{
			this.Grid = base.GetControl<Galbenia.Windows.Controls.XWGrid>("Grid");
			this.Selcet = base.GetControl<GraspControls.GraspButton>("Selcet");
			this.Close = base.GetControl<GraspControls.GraspCancelButton>("Close");
			// The cast throws InvalidCastException unless Action is a SelectVchPromoAction.
			SelectVchPromoAction action = (SelectVchPromoAction)this.Action;
			this.Loading += action.DoFormLoading;
			this.Grid.RowDoubleClick += action.DoRowDoubleClick;
			this.Selcet.Click += action.DoSelcetClick;
		}
	}
}
