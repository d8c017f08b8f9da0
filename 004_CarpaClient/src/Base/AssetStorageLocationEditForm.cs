/*
 * Fetches a hidden id field, a location text edit and an OK button, and sends the button's click
 * to doOk on AssetStorageLocationEditAction. No other control has a handler here.
 */
namespace CarpaClient.Base {
    using System;
    using System.Diagnostics;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Ink;
    using System.Windows.Media.Animation;
    using Galbenia.Windows.Controls;
    using Button = Galbenia.Windows.Controls.Button;
    
    
    public partial class AssetStorageLocationEditForm : Form {
        
        internal HiddenField id;
        
        internal TextEdit Location;
        
        internal Button btnOk;
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void InitializeAction() {
            this.id = this.GetControl<Galbenia.Windows.Controls.HiddenField>("id");
            this.Location = this.GetControl<Galbenia.Windows.Controls.TextEdit>("Location");
            this.btnOk = this.GetControl<Galbenia.Windows.Controls.Button>("btnOk");
            AssetStorageLocationEditAction action = ((AssetStorageLocationEditAction)(this.Action));
            this.btnOk.Click += new System.EventHandler(action.doOk);
        }
    }
}
