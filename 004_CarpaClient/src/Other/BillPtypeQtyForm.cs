/*
 * Fetches a grid, one expression text column inside it and an OK button. It then routes the form's
 * Loaded event, the grid's AfterDataBind, the column's EnterPress and Change, and the button's
 * Click to BillPtypeQtyAction.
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
	public class BillPtypeQtyForm : Form {
		internal Galbenia.Windows.Controls.XWGrid Grid;
		internal GraspControls.GraspButton btnOK;

		/// <summary>界面控件列初始化，不允许手动修改</summary>
		[System.Diagnostics.DebuggerNonUserCode()]
		protected override void InitializeAction()
		{
			this.Grid = base.GetControl<Galbenia.Windows.Controls.XWGrid>("Grid");
			GraspControls.GraspExpressionTextColumn __Grid_graspExpressionTextColumn1 = base.GetControl<GraspControls.GraspExpressionTextColumn>("__卍Grid卍graspExpressionTextColumn1");
			this.btnOK = base.GetControl<GraspControls.GraspButton>("btnOK");
			BillPtypeQtyAction action = (BillPtypeQtyAction)this.Action;
			// The handler is the action method named Loaded, not the form's own event subscribing
			// to itself.
			this.Loaded += action.Loaded;
			this.Grid.AfterDataBind += action.DoAfterDataBind;
			__Grid_graspExpressionTextColumn1.EnterPress += action.DoEnterPress;
			__Grid_graspExpressionTextColumn1.Change += action.DoQtyChanged;
			this.btnOK.Click += action.DoOk;
		}
	}
}
