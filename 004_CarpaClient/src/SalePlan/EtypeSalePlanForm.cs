/*
 * Connects the sales plan form's grid and buttons to an EtypeSalePlanAction. Grid double-clicks
 * and selection changes go to the action. So do clicks on the add, enable-toggle, modify and
 * delete buttons. The print button and report action are only stored in fields here.
 */
using System;
using Galbenia.Windows.Controls;
using System.Windows;
using Carpa.Silverlight;
using Carpa.Silverlight.Framework;
using Galbenia.Windows.Controls.Primitives;
using CarpaClient.Controls;

namespace CarpaClient.SalePlan
{
	public class EtypeSalePlanForm : Form
	{
		#region designfields
		internal FXGrid grid;
		internal XWPrintButton btnPrint;
		internal ReportAction printgird;
		internal Button addPlan;
		internal Button planifuse;
		#endregion

		[System.Diagnostics.DebuggerNonUserCode]
		protected override void InitializeAction()
		{
			grid = GetControl<FXGrid>("grid");
			btnPrint = GetControl<XWPrintButton>("btnPrint");
			printgird = GetControl<ReportAction>("printgird");
			addPlan = GetControl<Button>("addPlan");
			planifuse = GetControl<Button>("planifuse");
			// These two generated-name buttons are held as locals, not fields. Only their click
			// wiring below refers to them.
			Button button1 = GetControl<Button>("__button1");
			Button button2 = GetControl<Button>("__button2");
			EtypeSalePlanAction action = (EtypeSalePlanAction)Action;
			grid.RowDoubleClick += action.doRowDoubleClick;
			// This runs on every selection change, so the action can update the planifuse button
			// state as the user moves through the grid.
			grid.SelectionChanged += action.doChangeIfuseStatus;
			addPlan.Click += action.doAddPlan;
			planifuse.Click += action.doChangeIfuse;
			button1.Click += action.doModify;
			button2.Click += action.doDelPlan;
		}
	}
}
