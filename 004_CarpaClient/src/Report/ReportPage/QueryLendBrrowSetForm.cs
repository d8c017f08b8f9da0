/*
 * Fetches the Choose radio button list and an OK button and sends the OK click to DoOK on a
 * QueryLendBrrowSetAction; the selection is kept in the Choose field.
 */
using System;
using Galbenia.Windows.Controls;
using GraspControls;
using CarpaClient;


namespace CarpaClient.Report.ReportPage
{
    public class QueryLendBrrowSetForm : Form
    {
        //初始化方法*
        [System.Diagnostics.DebuggerNonUserCode]
        protected override void InitializeAction()
        {
            /// Start-UIMapper Generate Code ID0438578515#
            Choose = GetControl<RadioButtonList>("Choose");
            var __okButton1 = GetControl<OkButton>("__okButton1");
            // A different action type makes this cast throw before DoOK is attached.
            var formAction = (QueryLendBrrowSetAction)Action;
            __okButton1.Click += formAction.DoOK;
            /// -
        }
        /// Start-UIMapper Generate Code ID0438578515@
        internal RadioButtonList Choose;
        // End-UIMapper Generate Code ID0438578515
    }
}
