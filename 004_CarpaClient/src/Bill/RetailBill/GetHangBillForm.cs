/*
 * Connects a two-grid form to a GetHangBillAction, routing load events, row selection in grid1,
 * Enter on a row in either grid and the OK button to the action's handlers.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Galbenia.Windows.Controls;
using GraspControls;

namespace CarpaClient.Bill.RetailBill
{
	public class GetHangBillForm : Form
	{
		[System.Diagnostics.DebuggerNonUserCode()]
		override protected void InitializeAction()
		{
			this.grid1 = this.GetControl<Galbenia.Windows.Controls.XWGrid>("grid1");
			this.grid2 = this.GetControl<GraspControls.GraspGrid>("grid2");
			this.btnOK = this.GetControl<GraspControls.GraspButton>("btnOK");
			GetHangBillAction action = (GetHangBillAction)this.Action;
			this.Loading += new System.EventHandler(action.FormLoading);
			this.Loaded += new System.EventHandler(action.FormLoaded);
			this.grid1.SelectionChanged += new System.EventHandler(action.DoRowClick);
			// DoOK is bound both as EventHandler<CancelEventArgs> and as EventHandler. One method
			// taking EventArgs can serve both through parameter contravariance, so Enter on a row
			// and a click on OK can run the same handler.
			this.grid1.RowEnterPress += new System.EventHandler<System.ComponentModel.CancelEventArgs>(action.DoOK);
			this.grid2.RowEnterPress += new System.EventHandler<System.ComponentModel.CancelEventArgs>(action.DoOK);
			this.btnOK.Click += new System.EventHandler(action.DoOK);
		}

		/// <summary>
		/// grid1 is an XWGrid and grid2 a GraspGrid; only grid1 has its selection changes wired.
		/// </summary>
		internal Galbenia.Windows.Controls.XWGrid grid1;
		internal GraspControls.GraspGrid grid2;
		internal GraspControls.GraspButton btnOK;
	}
}
