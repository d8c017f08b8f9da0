/*
 * Wires a plan-editing form and sends its events to SalePlanEditAction. Text and selector edits, a
 * grid, a delete button, a menu button with two items, and a print button are all bound by name.
 * Loading goes to DoFormLoading. The Department selector reports both a selection and a loss of
 * focus. MainGrid's SelectionBeforeChanged goes to DoSelectionBeforeChanged. Both menu items share
 * DoPlanAllotClick, and BtnOk goes to DoOK.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Galbenia.Windows.Controls;
using GraspControls;
using CarpaClient.Report.SalePeriod;

namespace CarpaClient.Report.SalePeriod
{
    public class SalePlanEditForm : Form
    {
        internal Galbenia.Windows.Controls.HiddenField limit;
        internal Galbenia.Windows.Controls.HiddenField limittype;
        internal Galbenia.Windows.Controls.Label lblTitle;
        internal GraspControls.GraspTextEdit PlanName;
        internal GraspControls.GraspTextEdit PlanPeriodGroup;
        internal GraspControls.GraspButton BtnSelectPlanPeriodGroup;
        internal GraspControls.GraspXWSelectorEdit Etype;
        internal GraspControls.GraspDropDownEdit CurrencyUnit;
        internal GraspControls.GraspXWSelectorEdit Department;
        internal GraspControls.GraspTextEdit Comment;
        internal GraspControls.GraspGrid MainGrid;
        internal GraspControls.GraspButton kwDelete;
        internal GraspControls.GraspXWMenuButton PlanAllot;
        /// <summary>
        /// PlanAllotMenu is kept apart from PlanAllot, and the two menu items inside it are fetched
        /// separately below.
        /// </summary>
        internal Galbenia.Windows.Controls.PopupMenu PlanAllotMenu;
        internal GraspControls.GraspXWPrintButton Print;
        internal Galbenia.Windows.Controls.ReportAction PrintReport;
        internal GraspControls.GraspButton BtnOk;

        [System.Diagnostics.DebuggerNonUserCode]
        protected override void InitializeAction()
        {
            this.limit = base.GetControl<Galbenia.Windows.Controls.HiddenField>("limit");this.limittype = base.GetControl<Galbenia.Windows.Controls.HiddenField>("limittype");this.lblTitle = base.GetControl<Galbenia.Windows.Controls.Label>("lblTitle");this.PlanName = base.GetControl<GraspControls.GraspTextEdit>("PlanName");this.PlanPeriodGroup = base.GetControl<GraspControls.GraspTextEdit>("PlanPeriodGroup");this.BtnSelectPlanPeriodGroup = base.GetControl<GraspControls.GraspButton>("BtnSelectPlanPeriodGroup");this.Etype = base.GetControl<GraspControls.GraspXWSelectorEdit>("Etype");this.CurrencyUnit = base.GetControl<GraspControls.GraspDropDownEdit>("CurrencyUnit");this.Department = base.GetControl<GraspControls.GraspXWSelectorEdit>("Department");this.Comment = base.GetControl<GraspControls.GraspTextEdit>("Comment");this.MainGrid = base.GetControl<GraspControls.GraspGrid>("MainGrid");this.kwDelete = base.GetControl<GraspControls.GraspButton>("kwDelete");this.PlanAllot = base.GetControl<GraspControls.GraspXWMenuButton>("PlanAllot");this.PlanAllotMenu = base.GetControl<Galbenia.Windows.Controls.PopupMenu>("PlanAllotMenu");
            // The menu items are looked up between the menu and the print controls. Both are
            // locals, used only to hook DoPlanAllotClick.
            GraspControls.GraspMenuItem __graspMenuItem1 = base.GetControl<GraspControls.GraspMenuItem>("__graspMenuItem1");
            GraspControls.GraspMenuItem __graspMenuItem2 = base.GetControl<GraspControls.GraspMenuItem>("__graspMenuItem2");
            this.Print = base.GetControl<GraspControls.GraspXWPrintButton>("Print");this.PrintReport = base.GetControl<Galbenia.Windows.Controls.ReportAction>("PrintReport");this.BtnOk = base.GetControl<GraspControls.GraspButton>("BtnOk");
            SalePlanEditAction action = (SalePlanEditAction)this.Action;
            this.Loading += new EventHandler(action.DoFormLoading);
            this.BtnSelectPlanPeriodGroup.Click += new EventHandler(action.DoSelectPlanPeriodGroup);
            // Department raises two events to the action: SelectorSelected with its
            // SelectorSelectedEventArgs, and LostFocus. The action therefore hears both when a
            // value is picked and when focus leaves the edit.
            this.Department.SelectorSelected += new EventHandler<SelectorSelectedEventArgs>(action.dtypeTcSelectorSelected);
            this.Department.LostFocus += new EventHandler(action.DoLostFocus);
            // MainGrid hooks only SelectionBeforeChanged, which goes to a handler separate from
            // kwDelete's.
            this.MainGrid.SelectionBeforeChanged += new EventHandler(action.DoSelectionBeforeChanged);
            this.kwDelete.Click += new EventHandler(action.DoKWDelClick);
            // Both allotment menu items share DoPlanAllotClick, so if the two items should act
            // differently, the handler must tell them apart by its sender.
            __graspMenuItem1.Click += new EventHandler(action.DoPlanAllotClick);
            __graspMenuItem2.Click += new EventHandler(action.DoPlanAllotClick);
            this.BtnOk.Click += new EventHandler(action.DoOK);
        }
    }
}
