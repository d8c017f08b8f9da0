/*
 * Connects a form of date and time edits, two drop-downs, a memo, panels and spacers to a
 * BillDownAction. Every control except one button is stored in an internal field. The only event
 * wired is that button's Click, which calls DoOK; the other controls have no handlers here and are
 * reachable through their fields.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Galbenia.Windows.Controls;
using GraspControls;

namespace CarpaClient.Other.SelveLio
{
	public class BillDownForm : Form
	{
		[System.Diagnostics.DebuggerNonUserCode()]
		override protected void InitializeAction()
		{
			this.TitleLable = this.GetControl<Galbenia.Windows.Controls.Label>("TitleLable");
			this.FirstSpace = this.GetControl<Galbenia.Windows.Controls.VSpacer>("FirstSpace");
			this.BaseTypePanel = this.GetControl<Galbenia.Windows.Controls.VPanel>("BaseTypePanel");
			this.BeginDate = this.GetControl<GraspControls.GraspDateEdit>("BeginDate");
			this.BeginTime = this.GetControl<Galbenia.Windows.Controls.TimeEdit>("BeginTime");
			this.EndDate = this.GetControl<GraspControls.GraspDateEdit>("EndDate");
			this.EndTime = this.GetControl<Galbenia.Windows.Controls.TimeEdit>("EndTime");
			this.cmbx1 = this.GetControl<GraspControls.GraspDropDownEdit>("cmbx1");
			this.cmbx2 = this.GetControl<GraspControls.GraspDropDownEdit>("cmbx2");
			this.DataPanel = this.GetControl<Galbenia.Windows.Controls.VPanel>("DataPanel");
			this.Mmo1 = this.GetControl<GraspControls.GraspMemoEdit>("Mmo1");
			this.SecondSpace = this.GetControl<Galbenia.Windows.Controls.VSpacer>("SecondSpace");
			// The button is kept only as a local, so the DoOK subscription is its sole link to the
			// action.
			GraspControls.GraspButton __graspButton1 = this.GetControl<GraspControls.GraspButton>("__graspButton1");
			BillDownAction action = (BillDownAction)this.Action;
			__graspButton1.Click += new System.EventHandler(action.DoOK);
		}

		/// <summary>
		/// BeginDate and BeginTime, and likewise EndDate and EndTime, are separate controls, so
		/// each date and its time are held in two fields.
		/// </summary>
		internal Galbenia.Windows.Controls.Label TitleLable;
		internal Galbenia.Windows.Controls.VSpacer FirstSpace;
		internal Galbenia.Windows.Controls.VPanel BaseTypePanel;
		internal GraspControls.GraspDateEdit BeginDate;
		internal Galbenia.Windows.Controls.TimeEdit BeginTime;
		internal GraspControls.GraspDateEdit EndDate;
		internal Galbenia.Windows.Controls.TimeEdit EndTime;
		internal GraspControls.GraspDropDownEdit cmbx1;
		internal GraspControls.GraspDropDownEdit cmbx2;
		internal Galbenia.Windows.Controls.VPanel DataPanel;
		internal GraspControls.GraspMemoEdit Mmo1;
		internal Galbenia.Windows.Controls.VSpacer SecondSpace;
	}
}
