/*
 * Fetches the two labels and the single button by name and routes the button's click to DoOK on a
 * DealFlowNoFDlyNdxAction.
 */
using System;
using Galbenia.Windows.Controls;
using GraspControls;
using CarpaClient;


namespace CarpaClient.Other
{
    /// <summary>
    /// dealflow销售统计，按订单排序界面
    /// </summary>
    public class DealFlowNoFDlyNdxForm : Form
    {
        //初始化方法*
        [System.Diagnostics.DebuggerNonUserCode]
        protected override void InitializeAction()
        {
            /// Start-UIMapper Generate Code ID1171350233#
            PageTitle = GetControl<Galbenia.Windows.Controls.Label>("PageTitle");
            Period = GetControl<Galbenia.Windows.Controls.Label>("Period");
            // The button stays a local variable, so no field refers to it after this method
            // returns.
            var __graspButton1 = GetControl<GraspButton>("__graspButton1");
            // A different action type makes this cast throw before DoOK is attached.
            var formAction = (DealFlowNoFDlyNdxAction)Action;
            __graspButton1.Click += formAction.DoOK;
            /// -
        }
        /// Start-UIMapper Generate Code ID1171350233@
        internal Galbenia.Windows.Controls.Label PageTitle;
        internal Galbenia.Windows.Controls.Label Period;
        // End-UIMapper Generate Code ID1171350233
    }
}
