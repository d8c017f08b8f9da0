/*
 * Connects DtypeSalePlanForm to DtypeSalePlanAction: InitializeAction fetches a hidden timeid, the
 * grid, a print button, a ReportAction control named printgird and the add, planifuse, modify and
 * delete buttons, then routes grid double-click, grid selection change and the four buttons to the
 * action's handlers.
 */
using System;
using System.Windows;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Galbenia.Windows.Controls;

namespace CarpaClient.SalePlan
{
    public partial class DtypeSalePlanForm : Form
    {
        protected override void InitializeAction()
        {

            this.timeid = base.GetControl<HiddenField>("timeid");
            this.grid = base.GetControl<XWGrid>("grid");
            this.btnPrint = base.GetControl<XWPrintButton>("btnPrint");
            this.printgird = base.GetControl<ReportAction>("printgird");
            this.addPlan = base.GetControl<Button>("addPlan");
            this.planifuse = base.GetControl<Button>("planifuse");
            Button __button1 = base.GetControl<Button>("__button1");
            Button __button2 = base.GetControl<Button>("__button2");
            DtypeSalePlanAction _action = (DtypeSalePlanAction)this.Action;
            this.grid.RowDoubleClick += new EventHandler(_action.doRowDoubleClick);
            // Every selection change on the grid calls doChangeIfuseStatus, while clicks on
            // planifuse call doChangeIfuse.
            this.grid.SelectionChanged += new EventHandler(_action.doChangeIfuseStatus);
            this.addPlan.Click += new EventHandler(_action.doAddPlan);
            this.planifuse.Click += new EventHandler(_action.doChangeIfuse);
            __button1.Click += new EventHandler(_action.doModify);
            __button2.Click += new EventHandler(_action.doDelPlan);
        }
    }
}
