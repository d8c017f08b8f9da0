/*
 * Batch list form for one item that binds by name its hidden fields, a title, text labels inside a
 * panel, a main grid, a row of action buttons, print controls, and confirm and cancel buttons. The
 * form's Loading event and each button's Click go to a CheckGoodsBatchAction, one handler per
 * action button. A hotkey fetched by its generated name into a local calls the same DoConfirmClick
 * as Confirm.
 */
using System.Windows;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Controls.Primitives;

namespace CarpaClient.Report
{
    public class CheckGoodsBatchForm : Form
    {
        internal HiddenField limit;
        internal HiddenField limittype;
        internal Label PageTitle;
        internal TextLabel Ptype;
        internal HPanel KBPanel;
        internal TextLabel Ktype;
        internal TextLabel SLtype;
        internal TextLabel Kwtype;
        internal GraspControls.GraspGrid MainGrid;
        internal GraspControls.GraspButton Selected;
        internal GraspControls.GraspButton Add;
        internal GraspControls.GraspButton Delete;
        internal GraspControls.GraspButton Modify;
        internal GraspControls.GraspButton AddBatch;
        internal GraspControls.GraspButton SnGoods;
        internal GraspControls.GraspButton ChangeSL;
        internal GraspControls.GraspXWPrintButton Print;
        internal ReportAction PrintReport;
        internal GraspControls.GraspButton Confirm;
        internal CancelButton Cancel;

        /// <summary>
        /// The debugger steps over this method. The bindings run first because each subscription
        /// dereferences a field assigned above.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode]
        protected override void InitializeAction()
        {
            limit = GetControl<HiddenField>("limit");
            limittype = GetControl<HiddenField>("limittype");
            PageTitle = GetControl<Label>("PageTitle");
            Ptype = GetControl<TextLabel>("Ptype");
            KBPanel = GetControl<HPanel>("KBPanel");
            Ktype = GetControl<TextLabel>("Ktype");
            SLtype = GetControl<TextLabel>("SLtype");
            Kwtype = GetControl<TextLabel>("Kwtype");
            MainGrid = GetControl<GraspControls.GraspGrid>("MainGrid");
            Selected = GetControl<GraspControls.GraspButton>("Selected");
            Add = GetControl<GraspControls.GraspButton>("Add");
            Delete = GetControl<GraspControls.GraspButton>("Delete");
            Modify = GetControl<GraspControls.GraspButton>("Modify");
            AddBatch = GetControl<GraspControls.GraspButton>("AddBatch");
            SnGoods = GetControl<GraspControls.GraspButton>("SnGoods");
            ChangeSL = GetControl<GraspControls.GraspButton>("ChangeSL");
            // Print and PrintReport get no handler in this method.
            Print = GetControl<GraspControls.GraspXWPrintButton>("Print");
            PrintReport = GetControl<ReportAction>("PrintReport");
            Confirm = GetControl<GraspControls.GraspButton>("Confirm");
            Cancel = GetControl<CancelButton>("Cancel");
            Hotkey confirmHotkey = GetControl<Hotkey>("__hotkey1");

            CheckGoodsBatchAction action = (CheckGoodsBatchAction)Action;
            // Loading is used here, not Loaded as in the edit forms, so DoLoading runs at the
            // form's Loading stage.
            Loading += action.DoLoading;
            // Each of the seven action buttons maps to its own handler, and MainGrid itself gets
            // no handler here.
            Selected.Click += action.DoSelect;
            Add.Click += action.DoAdd;
            Delete.Click += action.DoDelete;
            Modify.Click += action.DoModify;
            AddBatch.Click += action.DoAddBatch;
            SnGoods.Click += action.DoSnGoods;
            ChangeSL.Click += action.DoChangeSL;
            // Confirm and the hotkey call DoConfirmClick, and Cancel is subscribed to that handler
            // as well.
            Confirm.Click += action.DoConfirmClick;
            Cancel.Click += action.DoConfirmClick;
            confirmHotkey.Execute += action.DoConfirmClick;
        }

        public CheckGoodsBatchForm()
        {
        }
    }
}
