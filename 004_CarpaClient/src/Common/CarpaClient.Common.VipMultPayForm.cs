/*
 * Fetches a grid, a card button, a button panel, an OK button, an unnamed button and an F2 hotkey,
 * and sends their events to a VipMultPayAction. Form setup goes through the Loading event to
 * DoFormLoading. btnVipCard and the KeyF2 hotkey share DoVipCard, so the key and the button do the
 * same thing. The unnamed button is held only in a local and runs DoCancel.
 */
using System;

namespace CarpaClient.Common {
    
    
    public class VipMultPayForm : Galbenia.Windows.Controls.Form {
        
        internal GraspControls.GraspGrid Grid;
        
        internal GraspControls.GraspButton btnVipCard;
        
        internal Galbenia.Windows.Controls.HPanel btnPanel;
        
        internal GraspControls.GraspButton btnOK;
        
        internal Galbenia.Windows.Controls.Hotkey KeyF2;
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void InitializeAction() {
            this.Grid = this.GetControl<GraspControls.GraspGrid>("Grid");
            this.btnVipCard = this.GetControl<GraspControls.GraspButton>("btnVipCard");
            this.btnPanel = this.GetControl<Galbenia.Windows.Controls.HPanel>("btnPanel");
            this.btnOK = this.GetControl<GraspControls.GraspButton>("btnOK");
            // This button is not kept in a field, so the form holds it only through the DoCancel
            // subscription.
            GraspControls.GraspButton __graspButton1 = this.GetControl<GraspControls.GraspButton>("__graspButton1");
            this.KeyF2 = this.GetControl<Galbenia.Windows.Controls.Hotkey>("KeyF2");
            CarpaClient.Common.VipMultPayAction attachedAction = ((CarpaClient.Common.VipMultPayAction)(this.Action));
            // This form subscribes to Loading rather than Loaded, unlike some other forms in this
            // set.
            this.Loading += new System.EventHandler(attachedAction.DoFormLoading);
            this.btnVipCard.Click += new System.EventHandler(attachedAction.DoVipCard);
            this.btnOK.Click += new System.EventHandler(attachedAction.DoOK);
            __graspButton1.Click += new System.EventHandler(attachedAction.DoCancel);
            // Sharing DoVipCard with btnVipCard means any change to that handler affects both the
            // button and the hotkey.
            this.KeyF2.Execute += new System.EventHandler(attachedAction.DoVipCard);
        }
    }
}
