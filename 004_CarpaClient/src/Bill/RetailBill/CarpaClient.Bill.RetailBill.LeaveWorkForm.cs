/*
 * Holds a form of seventeen looked-up controls, mostly TextLabel displays, along with a grid, a
 * button panel and two buttons. InitializeAction stores each control in an internal field and then
 * wires only the two buttons to a LeaveWorkAction. btnOK runs doOK and BtnClose runs DoClose. No
 * form-level event such as Loading or Loaded is subscribed here. Whatever fills the labels and
 * grid therefore has to reach them through these fields.
 */
using System;

namespace CarpaClient.Bill.RetailBill {
    
    
    public class LeaveWorkForm : Galbenia.Windows.Controls.Form {
        
        /// <summary>
        /// Cashier is a plain Label, while the twelve fields after it are all TextLabel controls.
        /// </summary>
        internal Galbenia.Windows.Controls.Label Cashier;
        
        internal Galbenia.Windows.Controls.TextLabel MenName;
        
        internal Galbenia.Windows.Controls.TextLabel PosName;
        
        internal Galbenia.Windows.Controls.TextLabel StartTime;
        
        internal Galbenia.Windows.Controls.TextLabel EndTime;
        
        internal Galbenia.Windows.Controls.TextLabel BoxTotal;
        
        internal Galbenia.Windows.Controls.TextLabel RealCount;
        
        internal Galbenia.Windows.Controls.TextLabel RealTotal;
        
        internal Galbenia.Windows.Controls.TextLabel PreferenTotal;
        
        internal Galbenia.Windows.Controls.TextLabel RetailCount;
        
        internal Galbenia.Windows.Controls.TextLabel RetailTotal;
        
        internal Galbenia.Windows.Controls.TextLabel RetailBackCount;
        
        internal Galbenia.Windows.Controls.TextLabel RetailBackTotal;
        
        internal GraspControls.GraspGrid grid;
        
        internal Galbenia.Windows.Controls.HPanel btnPanel;
        
        internal GraspControls.GraspButton btnOK;
        
        internal GraspControls.GraspCancelButton BtnClose;
        
        /// <summary>
        /// Every field is assigned before any handler is attached. Subscribing to an event on a
        /// field that is still null would throw NullReferenceException.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void InitializeAction() {
            this.Cashier = this.GetControl<Galbenia.Windows.Controls.Label>("Cashier");
            this.MenName = this.GetControl<Galbenia.Windows.Controls.TextLabel>("MenName");
            this.PosName = this.GetControl<Galbenia.Windows.Controls.TextLabel>("PosName");
            this.StartTime = this.GetControl<Galbenia.Windows.Controls.TextLabel>("StartTime");
            this.EndTime = this.GetControl<Galbenia.Windows.Controls.TextLabel>("EndTime");
            this.BoxTotal = this.GetControl<Galbenia.Windows.Controls.TextLabel>("BoxTotal");
            this.RealCount = this.GetControl<Galbenia.Windows.Controls.TextLabel>("RealCount");
            this.RealTotal = this.GetControl<Galbenia.Windows.Controls.TextLabel>("RealTotal");
            this.PreferenTotal = this.GetControl<Galbenia.Windows.Controls.TextLabel>("PreferenTotal");
            this.RetailCount = this.GetControl<Galbenia.Windows.Controls.TextLabel>("RetailCount");
            this.RetailTotal = this.GetControl<Galbenia.Windows.Controls.TextLabel>("RetailTotal");
            this.RetailBackCount = this.GetControl<Galbenia.Windows.Controls.TextLabel>("RetailBackCount");
            this.RetailBackTotal = this.GetControl<Galbenia.Windows.Controls.TextLabel>("RetailBackTotal");
            this.grid = this.GetControl<GraspControls.GraspGrid>("grid");
            this.btnPanel = this.GetControl<Galbenia.Windows.Controls.HPanel>("btnPanel");
            this.btnOK = this.GetControl<GraspControls.GraspButton>("btnOK");
            this.BtnClose = this.GetControl<GraspControls.GraspCancelButton>("BtnClose");
            // The action type lives in the SelneFen.Bill.RetailBill namespace, not this form's own
            // namespace. The cast throws InvalidCastException if Action is anything else.
            SelneFen.Bill.RetailBill.LeaveWorkAction attachedAction = ((SelneFen.Bill.RetailBill.LeaveWorkAction)(this.Action));
            // Each delegate captures the action instance present at this moment, so replacing
            // Action later does not move these handlers. The names differ in casing, doOK against
            // DoClose, and must be kept exactly as written.
            this.btnOK.Click += new System.EventHandler(attachedAction.doOK);
            this.BtnClose.Click += new System.EventHandler(attachedAction.DoClose);
        }
    }
}
