/*
 * Wires a plan list form so that its FXGrid and four buttons call into a StypeSalePlanAction. The
 * grid sends its row double click and selection change, and the buttons send add, planifuse,
 * modify and delete clicks, each to its own handler.
 */
using System;
using Galbenia.Windows.Controls;
using CarpaClient.Controls;

namespace CarpaClient.SalePlan
{	
	public class StypeSalePlanForm : Form
	{
        internal FXGrid grid;
        internal XWPrintButton btnPrint;
        internal ReportAction printgird;
        internal Button planifuse;
        internal Button planDel;

        [System.Diagnostics.DebuggerNonUserCode]
        protected override void InitializeAction()
        {
            grid = GetControl<FXGrid>("grid");
            btnPrint = GetControl<XWPrintButton>("btnPrint");
            printgird = GetControl<ReportAction>("printgird");
            // The add and modify buttons are unnamed and kept only as locals, unlike planifuse and
            // planDel, which also get fields.
            Button addButton = GetControl<Button>("__button1");
            planifuse = GetControl<Button>("planifuse");
            Button modifyButton = GetControl<Button>("__button2");
            planDel = GetControl<Button>("planDel");

            StypeSalePlanAction action = (StypeSalePlanAction)this.Action;
            grid.RowDoubleClick += action.doRowDoubleClick;
            grid.SelectionChanged += action.doChangeIfuseStatus;
            addButton.Click += action.doAddPlan;
            planifuse.Click += action.doChangeIfuse;
            modifyButton.Click += action.doModify;
            planDel.Click += action.doDelPlan;
        }
	}	
}
