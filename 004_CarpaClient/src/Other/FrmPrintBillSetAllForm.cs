/*
 * Binds a number editor and two password editors to fields and routes the OK button's click to
 * DoOKClick on a FrmPrintBillSetAllAction.
 */
using System;
using Galbenia.Windows.Controls;
using GraspControls;
using CarpaClient;

using Form = Galbenia.Windows.Controls.Form;

namespace CarpaClient.Other
{
    public class FrmPrintBillSetAllForm : Form
    {
        //初始化方法*
        [System.Diagnostics.DebuggerNonUserCode]
        protected override void InitializeAction()
        {
            /// Start-UIMapper Generate Code ID1171181359#
            MaxPrintNum = GetControl<NumberEdit>("MaxPrintNum");
            PassWordSet = GetControl<PasswordEdit>("PassWordSet");
            // Both password editors are only stored here; this method reads neither of them.
            PassWordOK = GetControl<PasswordEdit>("PassWordOK");
            // The OK button is kept in a local, so DoOKClick is the only code this form ties to
            // it.
            var __graspOkButton1 = GetControl<GraspControls.GraspOkButton>("__graspOkButton1");
            var formAction = (FrmPrintBillSetAllAction)Action;
            __graspOkButton1.Click += formAction.DoOKClick;
            /// -
        }
        /// Start-UIMapper Generate Code ID1171181359@
        internal NumberEdit MaxPrintNum;
        internal PasswordEdit PassWordSet;
        internal PasswordEdit PassWordOK;
        // End-UIMapper Generate Code ID1171181359
    }
}
