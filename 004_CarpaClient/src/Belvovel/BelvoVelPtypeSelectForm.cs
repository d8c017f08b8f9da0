/*
 * Looks up a form's named controls, stores them in typed fields and sends its one button's Click
 * to doConfirm on the form's action object. All lookups run before the action cast and the
 * subscription.
 */
namespace CarpaClient.Belvovel {
    using System;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Ink;
    using System.Windows.Media.Animation;
    using Galbenia.Windows.Controls;
    using System.Windows.Browser;
    
    
    public class BelvoVelPtypeSelectForm : Form {
        
        /// <summary>
        /// OnLineID, merchantname, merchantid and OnLineFullname get no handlers in
        /// InitializeAction. They are internal, so other types in the assembly can read or set
        /// them.
        /// </summary>
        internal Galbenia.Windows.Controls.HiddenField OnLineID;
        
        internal Galbenia.Windows.Controls.HiddenField merchantname;
        
        internal Galbenia.Windows.Controls.HiddenField merchantid;
        
        internal Galbenia.Windows.Controls.TextEdit OnLineFullname;
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void InitializeAction() {
            this.OnLineID = base.GetControl<Galbenia.Windows.Controls.HiddenField>("OnLineID");
            this.merchantname = base.GetControl<Galbenia.Windows.Controls.HiddenField>("merchantname");
            this.merchantid = base.GetControl<Galbenia.Windows.Controls.HiddenField>("merchantid");
            this.OnLineFullname = base.GetControl<Galbenia.Windows.Controls.TextEdit>("OnLineFullname");
            // This class keeps no field for the button, so the Click subscription below is the
            // only link this class makes to it.
            Galbenia.Windows.Controls.Button _button1 = base.GetControl<Galbenia.Windows.Controls.Button>("__button1");
            // This cast fails with InvalidCastException unless the screen's action is a
            // BelvoVelPtypeSelectAction.
            CarpaClient.Belvovel.BelvoVelPtypeSelectAction @this = ((CarpaClient.Belvovel.BelvoVelPtypeSelectAction)(this.Action));
            _button1.Click += new System.EventHandler(@this.doConfirm);
        }
    }
}
