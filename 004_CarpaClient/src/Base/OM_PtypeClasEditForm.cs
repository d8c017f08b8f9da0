/*
 * Binds the code and name editors of the product-class edit form. The OK button's click is sent to
 * OM_PtypeClasEditAction.doOk.
 */
using System.Windows;
using System.Windows.Ink;
using Carpa.Silverlight;
using CarpaClient;
using Galbenia.Windows.Controls;

namespace CarpaClient.Base
{
    public class OM_PtypeClasEditForm : Form
    {
        internal TextEdit edUserCode;
        internal TextEdit edFullName;
        internal Button btnOk;
        internal HSpacer hsp;

        [System.Diagnostics.DebuggerNonUserCode]
        protected override void InitializeAction()
        {
            this.edUserCode = base.GetControl<TextEdit>("edUserCode");
            this.edFullName = base.GetControl<TextEdit>("edFullName");
            this.btnOk = base.GetControl<Button>("btnOk");
            // The spacer hsp is bound only so the action can reach it. It has no events.
            this.hsp = base.GetControl<HSpacer>("hsp");
            OM_PtypeClasEditAction action = (OM_PtypeClasEditAction)base.Action;
            // btnOk is the only subscribed control.
            this.btnOk.Click += new System.EventHandler(action.doOk);
        }
    }
}
