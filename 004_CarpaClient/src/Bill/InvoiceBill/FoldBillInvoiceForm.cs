/*
 * Wires a bill form with a bill grid and a details grid to a FoldBillInvoiceAction. Each named
 * control is fetched through GetControl, and the action's methods are subscribed to the form load
 * events, grid events and five buttons. Selecting a row in GridBill goes to DoRowClick, while
 * GridDetails reacts only to double-clicks.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Galbenia.Windows.Controls;
using GraspControls;

namespace CarpaClient.Bill.InvoiceBill
{
	public class FoldBillInvoiceForm : Form
	{
		[System.Diagnostics.DebuggerNonUserCode()]
		override protected void InitializeAction()
		{
			this.MarkTitle = this.GetControl<Galbenia.Windows.Controls.Label>("MarkTitle");
			this.GridBill = this.GetControl<GraspControls.GraspGrid>("GridBill");
			this.GridDetails = this.GetControl<GraspControls.GraspGrid>("GridDetails");
			GraspControls.GraspButton __graspButton1 = this.GetControl<GraspControls.GraspButton>("__graspButton1");
			GraspControls.GraspButton __graspButton2 = this.GetControl<GraspControls.GraspButton>("__graspButton2");
			GraspControls.GraspButton __graspButton3 = this.GetControl<GraspControls.GraspButton>("__graspButton3");
			this.QRCodeScan = this.GetControl<GraspControls.GraspButton>("QRCodeScan");
			this.BtnOK = this.GetControl<GraspControls.GraspButton>("BtnOK");
			// The cast throws if Action is not a FoldBillInvoiceAction, which leaves every control
			// unwired.
			FoldBillInvoiceAction action = (FoldBillInvoiceAction)this.Action;
			// Loaded and Loading each get their own handler; the order of subscription here does
			// not set the order in which the form raises them.
			this.Loaded += new System.EventHandler(action.FoldBillInvoicemLoaded);
			this.Loading += new System.EventHandler(action.FoldBillInvoicemLoading);
			this.GridBill.SelectionChanged += new System.EventHandler(action.DoRowClick);
			this.GridBill.RowDoubleClick += new System.EventHandler(action.DoRowDoubleClick);
			this.GridDetails.RowDoubleClick += new System.EventHandler(action.DoDetailsDoubleClick);
			__graspButton1.Click += new System.EventHandler(action.DoSearch);
			__graspButton2.Click += new System.EventHandler(action.DoAllSelect);
			__graspButton3.Click += new System.EventHandler(action.DoCancelSelect);
			this.QRCodeScan.Click += new System.EventHandler(action.DoScan);
			this.BtnOK.Click += new System.EventHandler(action.DoOK);
		}

		/// <summary>
		/// These are internal so the action can reach these controls; the three unnamed buttons
		/// have no field.
		/// </summary>
		internal Galbenia.Windows.Controls.Label MarkTitle;
		internal GraspControls.GraspGrid GridBill;
		internal GraspControls.GraspGrid GridDetails;
		internal GraspControls.GraspButton QRCodeScan;
		internal GraspControls.GraspButton BtnOK;
	}
}
