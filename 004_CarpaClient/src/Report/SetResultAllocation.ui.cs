/*
 * Fetches a result form's controls by name: a hotkey, two hidden fields, three labels, a grid and
 * print and button controls. It then wires SetResultAllocationAction to the form's Loading and
 * Closing events, the KeyIns hotkey and an OK-style button.
 */
using System;

using Galbenia.Windows.Controls;
using Galbenia.Windows;
using GraspControls;
namespace CarpaClient.Report {
    public class SetResultAllocationForm : Form {
		internal Hotkey KeyIns;
		internal HiddenField limit;
		internal HiddenField limittype;
		internal GraspLabel Number;
		internal GraspLabel bfullname;
		internal GraspLabel efullname;
		internal GraspGrid Grid;
		internal GraspXWPrintButton Print;
		internal ReportAction PrintReport;
		internal GraspCancelButton Cancle;
		protected override void InitializeAction() {
			this.KeyIns = base.GetControl<Hotkey>("KeyIns");
			this.limit = base.GetControl<HiddenField>("limit");
			this.limittype = base.GetControl<HiddenField>("limittype");
			this.Number = base.GetControl<GraspLabel>("Number");
			this.bfullname = base.GetControl<GraspLabel>("bfullname");
			this.efullname = base.GetControl<GraspLabel>("efullname");
			this.Grid = base.GetControl<GraspGrid>("Grid");
			this.Print = base.GetControl<GraspXWPrintButton>("Print");
			this.PrintReport = base.GetControl<ReportAction>("PrintReport");
			// This button is held in a local while Cancle is a field. Only this button's Click
			// reaches DoOk, and Cancle gets no handler in this method.
			GraspButton __graspButton1 = base.GetControl<GraspButton>("__graspButton1");
			this.Cancle = base.GetControl<GraspCancelButton>("Cancle");
			SetResultAllocationAction action = (SetResultAllocationAction)this.Action;
			this.Loading += new EventHandler(action.DoFormLoading);
			// Closing passes CancelEventArgs, so DoFormCloseing can stop the close by setting
			// Cancel. The handler name must match the action's spelling exactly.
			this.Closing += new EventHandler<System.ComponentModel.CancelEventArgs>(action.DoFormCloseing);
			this.KeyIns.Execute += new EventHandler(action.DoKeyInsert);
			__graspButton1.Click += new EventHandler(action.DoOk);
		}
	}
}
