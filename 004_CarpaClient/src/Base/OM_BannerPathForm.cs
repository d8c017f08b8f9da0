/*
 * Fetches a path text edit, an OK button and a close button, and wires only the OK button's click
 * to a method on OM_BannerPathAction. The close button is stored with no handler here.
 */
using SelneFen.Base;
namespace CarpaClient.Base {
    using System;
    using System.Diagnostics;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Ink;
    using System.Windows.Media.Animation;
    using Galbenia.Windows.Controls;
    using Button = Galbenia.Windows.Controls.Button;
    
    
    public partial class OM_BannerPathForm : Form {
        
        internal TextEdit txtPath;
        
        internal Button btnOk;
        
        internal CloseButton closebtn;
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void InitializeAction() {
            this.txtPath = this.GetControl<Galbenia.Windows.Controls.TextEdit>("txtPath");
            this.btnOk = this.GetControl<Galbenia.Windows.Controls.Button>("btnOk");
            this.closebtn = this.GetControl<Galbenia.Windows.Controls.CloseButton>("closebtn");
            OM_BannerPathAction action = ((OM_BannerPathAction)(this.Action));
            // The action's method is also named btnOk, the same as the field; the right-hand side
            // is the action's method, not this control.
            this.btnOk.Click += new System.EventHandler(action.btnOk);
        }
    }
}
