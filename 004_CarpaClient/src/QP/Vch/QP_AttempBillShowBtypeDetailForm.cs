/*
 * Stores the detail form's close button in a field and casts the form's Action, but attaches no
 * event handlers.
 */
using System;
using System.Windows;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Galbenia.Windows.Controls;
using Carpa.Silverlight;

namespace CarpaClient.QP.Vch
{
    public class QP_AttempBillShowBtypeDetailForm:Form
    {
        internal CloseButton btnClose;

        [System.Diagnostics.DebuggerNonUserCode]
        protected override void InitializeAction()
        {
            this.btnClose = this.GetControl<CloseButton>("btnClose");
            // The cast still throws InvalidCastException if the Action is not a
            // QP_AttempBillShowBtypeDetailAction.
            QP_AttempBillShowBtypeDetailAction action = (QP_AttempBillShowBtypeDetailAction)this.Action;
        }
    }
}
