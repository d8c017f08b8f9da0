using System;
using Galbenia.Windows.Controls;
using GraspControls;
using CarpaClient;

using Form = Galbenia.Windows.Controls.Form;

namespace CarpaClient.Other.EShop
{
    public class EshopVersionForm : Form
    {
        //初始化方法*
        [System.Diagnostics.DebuggerNonUserCode]
        protected override void InitializeAction()
        {
            /// Start-UIMapper Generate Code ID1171350218#
            Close = GetControl<GraspCancelButton>("Close");
            // The action is cast, which still requires an EshopVersionAction, but no handler is
            // attached to it.
            var formAction = (EshopVersionAction)Action;
            /// -
        }
        /// Start-UIMapper Generate Code ID1171350218@
        internal GraspControls.GraspCancelButton Close;
        // End-UIMapper Generate Code ID1171350218
    }
}
