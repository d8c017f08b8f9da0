/*
 * Wires a form with a selector named KtypeSelect, an end date, a mode drop-down and two buttons to
 * a CheckTypeAction. Changing CheckMode calls DoCheckModeChange, NewCheck calls DoNewCheckClick
 * and Ok calls DoOkClick.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Galbenia.Windows.Controls;
using GraspControls;

namespace CarpaClient.Report
{
	public class CheckTypeForm : Form
	{
		[System.Diagnostics.DebuggerNonUserCode()]
		override protected void InitializeAction()
		{
			this.PageTitle = this.GetControl<Galbenia.Windows.Controls.Label>("PageTitle");
			// KtypeSelect and EndDate get no handlers here, so the action reaches them only
			// through their fields.
			this.KtypeSelect = this.GetControl<GraspControls.GraspXWSelectorEdit>("KtypeSelect");
			this.EndDate = this.GetControl<GraspControls.GraspDateEdit>("EndDate");
			this.CheckMode = this.GetControl<Galbenia.Windows.Controls.DropDownEdit>("CheckMode");
			this.NewCheck = this.GetControl<GraspControls.GraspButton>("NewCheck");
			// Ok is a GraspOkButton and NewCheck a plain GraspButton, and each has its own click
			// handler.
			this.Ok = this.GetControl<GraspControls.GraspOkButton>("Ok");
			CheckTypeAction action = (CheckTypeAction)this.Action;
			this.CheckMode.Change += new System.EventHandler(action.DoCheckModeChange);
			this.NewCheck.Click += new System.EventHandler(action.DoNewCheckClick);
			this.Ok.Click += new System.EventHandler(action.DoOkClick);
		}

		internal Galbenia.Windows.Controls.Label PageTitle;
		internal GraspControls.GraspXWSelectorEdit KtypeSelect;
		internal GraspControls.GraspDateEdit EndDate;
		internal Galbenia.Windows.Controls.DropDownEdit CheckMode;
		internal GraspControls.GraspButton NewCheck;
		internal GraspControls.GraspOkButton Ok;
	}
}
