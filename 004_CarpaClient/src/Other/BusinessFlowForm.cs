/*
 * Sets up the business flow dialog by binding named controls to fields and routing their events to
 * a BusinessFlowAction. Besides a bill type list, two audit check boxes and the Emodify drop-down,
 * it holds two flow panels. FlowType1 has five EModeLabel edits, and labels 2 to 5 each pair with
 * an employee edit and a button. FlowType2 holds the GridFlow grid. Two of the grid's columns are
 * looked up only so double-click handlers can be attached; they are not kept in fields.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using CarpaClient.Common;
using Galbenia.Windows.Controls;
using CarpaServer.Proxy;
using GraspControls;

namespace CarpaClient.Other
{
	public class BusinessFlowForm: Form
	{
		/// <summary>
		/// Internal fields let other classes in the assembly reach these controls after
		/// InitializeAction has assigned them; until then they are null.
		/// </summary>
		internal ButtonEdit BtnLocated;
		internal Galbenia.Windows.Controls.ListBox BillType;
		internal DropDownEdit Emodify;
		internal Galbenia.Windows.Controls.CheckBox ckHightAudit;
		internal Galbenia.Windows.Controls.CheckBox ckAudit;
		internal VPanel EmodifyVpanel;
		internal VPanel FlowType1;
		internal TextEdit EModeLabel1;
		internal TextEdit EModeLabel2;
		internal TextEdit EModeEmployee2;
		internal GraspButton EModeBtn2;
		internal TextEdit EModeLabel3;
		internal TextEdit EModeEmployee3;
		internal GraspButton EModeBtn3;
		internal TextEdit EModeLabel4;
		internal TextEdit EModeEmployee4;
		internal GraspButton EModeBtn4;
		internal TextEdit EModeLabel5;
		internal TextEdit EModeEmployee5;
		internal GraspButton EModeBtn5;
		internal VPanel FlowType2;
		internal XWGrid GridFlow;
		internal RadioButtonList RadAuditType;
		internal GraspButton Help;
		internal GraspButton Ok;

		protected override void InitializeAction()
		{
			BtnLocated = GetControl<ButtonEdit>("BtnLocated");
			BillType = GetControl<Galbenia.Windows.Controls.ListBox>("BillType");
			Emodify = GetControl<DropDownEdit>("Emodify");
			ckHightAudit = GetControl<Galbenia.Windows.Controls.CheckBox>("ckHightAudit");
			ckAudit = GetControl<Galbenia.Windows.Controls.CheckBox>("ckAudit");
			EmodifyVpanel = GetControl<VPanel>("EmodifyVpanel");
			FlowType1 = GetControl<VPanel>("FlowType1");
			EModeLabel1 = GetControl<TextEdit>("EModeLabel1");
			EModeLabel2 = GetControl<TextEdit>("EModeLabel2");
			EModeEmployee2 = GetControl<TextEdit>("EModeEmployee2");
			EModeBtn2 = GetControl<GraspButton>("EModeBtn2");
			EModeLabel3 = GetControl<TextEdit>("EModeLabel3");
			EModeEmployee3 = GetControl<TextEdit>("EModeEmployee3");
			EModeBtn3 = GetControl<GraspButton>("EModeBtn3");
			EModeLabel4 = GetControl<TextEdit>("EModeLabel4");
			EModeEmployee4 = GetControl<TextEdit>("EModeEmployee4");
			EModeBtn4 = GetControl<GraspButton>("EModeBtn4");
			EModeLabel5 = GetControl<TextEdit>("EModeLabel5");
			EModeEmployee5 = GetControl<TextEdit>("EModeEmployee5");
			EModeBtn5 = GetControl<GraspButton>("EModeBtn5");
			FlowType2 = GetControl<VPanel>("FlowType2");
			GridFlow = GetControl<XWGrid>("GridFlow");
			// The columns are fetched by the grid-qualified names the markup gives them. They live
			// only in locals because nothing after the two DoubleClick subscriptions below uses
			// them.
			TextColumn personColumn = GetControl<TextColumn>("__卍GridFlow卍textColumn1");
			TextColumn conditionColumn = GetControl<TextColumn>("__卍GridFlow卍textColumn2");
			RadAuditType = GetControl<RadioButtonList>("RadAuditType");
			Help = GetControl<GraspButton>("Help");
			Ok = GetControl<GraspButton>("Ok");

			// If Action holds an object of another type, this cast throws InvalidCastException
			// before any handler is attached.
			BusinessFlowAction action = (BusinessFlowAction)Action;
			// Closing is the form's own event, so the action hears when this dialog closes as well
			// as events from its controls.
			Closing += action.DoFormClosing;
			BtnLocated.ButtonClick += action.DoFindClick;
			BillType.Change += action.DoBillTypeChange;
			Emodify.Change += action.DoEmodifyChange;
			ckHightAudit.Click += action.DoCkHightAudit;
			ckAudit.Click += action.DoCkAudit;
			// One shared DoEModeLabelChange handler is attached to all five label edits, while
			// buttons 2 to 5 each have their own click handler. EModeLabel1 has no employee edit
			// or button paired with it.
			EModeLabel1.Change += action.DoEModeLabelChange;
			EModeLabel2.Change += action.DoEModeLabelChange;
			EModeBtn2.Click += action.DoEModeBtn2Click;
			EModeLabel3.Change += action.DoEModeLabelChange;
			EModeBtn3.Click += action.DoEModeBtn3Click;
			EModeLabel4.Change += action.DoEModeLabelChange;
			EModeBtn4.Click += action.DoEModeBtn4Click;
			EModeLabel5.Change += action.DoEModeLabelChange;
			EModeBtn5.Click += action.DoEModeBtn5Click;
			personColumn.DoubleClick += action.DoPersonDoubleClick;
			conditionColumn.DoubleClick += action.DoConditionDoubleClick;
			RadAuditType.Change += action.DoRadType;
			Help.Click += action.DoHelpClick;
			Ok.Click += action.DoOkClick;
		}
	}
}
