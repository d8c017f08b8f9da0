/*
 * Binds the add form's merchant name text box and price level drop-down to fields. It sends clicks
 * on the form's one button to DoOk on the form's action, which must be an AddbtypeAction or the
 * cast throws.
 */
using System;
using System.Windows;
using Carpa.Silverlight;
using Galbenia.Windows.Controls;

namespace CarpaClient.Belvovel {
    public class AddbtypeForm : Form {

        internal TextEdit merchantname;
        internal DropDownEdit pricelevel;

        [System.Diagnostics.DebuggerNonUserCode]
        protected override void InitializeAction() {
            merchantname = GetControl<TextEdit>("merchantname");
            pricelevel = GetControl<DropDownEdit>("pricelevel");
            var __button1 = GetControl<Button>("__button1");
            
            AddbtypeAction action = (AddbtypeAction)this.Action;
            __button1.Click += new System.EventHandler(action.DoOk);
        }

    }
}
