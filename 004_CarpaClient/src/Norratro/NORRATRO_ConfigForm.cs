/*
 * Binds a two-selector settings form to its action object: the form looks up each named control
 * once during initialization, keeps the two selectors and their panels as fields, and routes the
 * confirm button's click to the action's doConfirm handler.
 */
namespace CarpaClient.Norratro {
    using System;
    using System.Windows;
    using System.Windows.Ink;
    using System.Windows.Media.Animation;
    using CarpaClient.Controls;
    using Galbenia.Windows.Controls;
    using CarpaClient.Stock;
    
    
    /// <summary>
    /// Settings form with two selectors and a confirm button. All logic is in
    /// NORRATRO_ConfigAction.
    /// </summary>
    public class NORRATRO_ConfigForm : Galbenia.Windows.Controls.Form {
        
        internal Galbenia.Windows.Controls.HPanel dealbpanel;
        
        internal Galbenia.Windows.Controls.XWSelectorEdit btypeid;
        
        internal Galbenia.Windows.Controls.HPanel dealepanel;
        
        internal Galbenia.Windows.Controls.XWSelectorEdit etypeid;
        
        internal Galbenia.Windows.Controls.Button doConfirm;


        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void InitializeAction() {
            // Each name passed to GetControl must match a control name in the form's layout.
            this.dealbpanel = base.GetControl<Galbenia.Windows.Controls.HPanel>("dealbpanel");
            this.btypeid = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("btypeid");
            this.dealepanel = base.GetControl<Galbenia.Windows.Controls.HPanel>("dealepanel");
            this.etypeid = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("etypeid");
            this.doConfirm = base.GetControl<Galbenia.Windows.Controls.Button>("doConfirm");
            // The cast assumes the form's Action is a NORRATRO_ConfigAction; any other type throws
            // InvalidCastException here, before the click handler is attached.
            NORRATRO_ConfigAction act = ((NORRATRO_ConfigAction)(this.Action));
            this.doConfirm.Click += new System.EventHandler(act.doConfirm);
        }
    }
}
