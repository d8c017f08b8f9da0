/*
 * Wires a configuration form with a billType check-box list and one OK button whose click calls
 * SerialNumBillConfigAction.doConfirm. The list is only stored as a field here, with no handler of
 * its own.
 */
using System;
using Galbenia.Windows.Controls;
using System.Windows;           
using Carpa.Silverlight.Framework;    
using System.Windows.Controls;
using System.Windows.Browser;
using Button = Galbenia.Windows.Controls.Button;

namespace CarpaClient.Sale
{
    public class SerialNumBillConfigForm :Form
    {        
        internal  CheckBoxList billType;
        internal  Button btnOK;
 
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        protected override void InitializeAction()
        {
            this.billType = base.GetControl<CheckBoxList>("billType");
            this.btnOK = base.GetControl<Button>("btnOK");
            SerialNumBillConfigAction action=(SerialNumBillConfigAction)this.Action;
        
            this.btnOK.Click += new EventHandler(action.doConfirm);
        }
    }
}
