/*
 * Binds the ptype selector and an unnamed OkButton. The click goes to
 * OM_PtypeClassManageSeletorAction.doConfirm.
 */
using System.Windows;
using System.Windows.Ink;
using Carpa.Silverlight;
using CarpaClient;
using Galbenia.Windows.Controls;

namespace CarpaClient.Base
{
    public class OM_PtypeClassManageSeletorForm : Form
    {
        internal XWSelectorEdit ptype;

        [System.Diagnostics.DebuggerNonUserCode]
        protected override void InitializeAction()
        {
            this.ptype = base.GetControl<XWSelectorEdit>("ptype");
            // The OK button is looked up as "__okButton1" and kept local. Only its Click is
            // needed.
            OkButton okButton1 = base.GetControl<OkButton>("__okButton1");
            OM_PtypeClassManageSeletorAction action = (OM_PtypeClassManageSeletorAction)base.Action;
            okButton1.Click += new System.EventHandler(action.doConfirm);
        }
    }
}
