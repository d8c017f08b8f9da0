/*
 * Binds a title label, a bill grid, a details grid and four buttons, and routes their events to a
 * FoldBillSettleAction. InitializeAction looks up the controls, casts Action, and then subscribes
 * Loading, three events on GridBill, two on GridDetails and one click per button. The GridBill
 * handler wired to selection changes is named DoRowClick, so it runs whenever the selection
 * changes, not only on a click.
 */
using System;
using Galbenia.Windows.Controls;
using GraspControls;
using CarpaClient;


namespace CarpaClient.Vch
{
    public class FoldBillSettleForm : Form
    {
        //初始化方法*
        [System.Diagnostics.DebuggerNonUserCode]
        protected override void InitializeAction()
        {
            /// Start-UIMapper Generate Code ID0515237700#
            MarkTitle = GetControl<Galbenia.Windows.Controls.Label>("MarkTitle");
            GridBill = GetControl<GraspGrid>("GridBill");
            GridDetails = GetControl<GraspGrid>("GridDetails");
            // These three buttons stay locals; only their handlers DoSearch, DoAllSelect and
            // DoCancelSelect tie them to the action.
            var __graspButton1 = GetControl<GraspButton>("__graspButton1");
            var __graspButton2 = GetControl<GraspButton>("__graspButton2");
            var __graspButton3 = GetControl<GraspButton>("__graspButton3");
            BtnOK = GetControl<GraspButton>("BtnOK");
            var formAction = (FoldBillSettleAction)Action;
            this.Loading += formAction.FormLoading;
            this.GridBill.SelectionChanged += formAction.DoRowClick;
            // Enter and a double click on a GridBill row go to separate handlers, DoBillEnterPress
            // and DoRowDoubleClick, so the two gestures can act differently.
            this.GridBill.RowEnterPress += formAction.DoBillEnterPress;
            this.GridBill.RowDoubleClick += formAction.DoRowDoubleClick;
            // GridDetails has no selection handler; only a double click or Enter on one of its
            // rows reaches the action.
            this.GridDetails.RowDoubleClick += formAction.DoDetailsDoubleClick;
            this.GridDetails.RowEnterPress += formAction.DoDetailsEnterPress;
            __graspButton1.Click += formAction.DoSearch;
            __graspButton2.Click += formAction.DoAllSelect;
            __graspButton3.Click += formAction.DoCancelSelect;
            this.BtnOK.Click += formAction.DoOK;
            /// -
        }
        /// Start-UIMapper Generate Code ID0515237700@
        internal Galbenia.Windows.Controls.Label MarkTitle;
        internal GraspControls.GraspGrid GridBill;
        internal GraspControls.GraspGrid GridDetails;
        internal GraspControls.GraspButton BtnOK;
        // End-UIMapper Generate Code ID0515237700
    }
}
