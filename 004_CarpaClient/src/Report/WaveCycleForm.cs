/*
 * Binds the WaveCycleForm's drop-downs, date editor, number editor and panels, then routes four
 * events to a WaveCycleAction. WaveType's Change goes to DoChange, the Confirm button and the
 * first hotkey go to DoConfirm, and the second hotkey goes to DoAltC.
 */
namespace CarpaClient.Report {
    
    
    /// <summary>
    /// WaveCycleForm 的 Controls Layer 。
    /// </summary>
    public class WaveCycleForm : Galbenia.Windows.Controls.Form {
        
        /// <summary>
        /// WaveType is the only editor with a Change handler; CycleType, CycleNo, ChooseYear and
        /// ChooseMonth raise nothing here.
        /// </summary>
        internal Galbenia.Windows.Controls.DropDownEdit WaveType;
        
        internal Galbenia.Windows.Controls.VPanel Myself;
        
        internal GraspControls.GraspDateEdit BeginDate;
        
        internal Galbenia.Windows.Controls.DropDownEdit CycleType;
        
        internal Galbenia.Windows.Controls.NumberEdit CycleNo;
        
        internal Galbenia.Windows.Controls.HPanel ChooseTime;
        
        internal Galbenia.Windows.Controls.DropDownEdit ChooseYear;
        
        internal Galbenia.Windows.Controls.DropDownEdit ChooseMonth;
        
        internal Galbenia.Windows.Controls.Label Month;
        
        internal GraspControls.GraspButton Confirm;

        /// <summary>
        /// 初始化 WaveCycleForm的 Action 。
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        protected override void InitializeAction() {
            this.WaveType = this.GetControl<Galbenia.Windows.Controls.DropDownEdit>("WaveType");
            this.Myself = this.GetControl<Galbenia.Windows.Controls.VPanel>("Myself");
            this.BeginDate = this.GetControl<GraspControls.GraspDateEdit>("BeginDate");
            this.CycleType = this.GetControl<Galbenia.Windows.Controls.DropDownEdit>("CycleType");
            this.CycleNo = this.GetControl<Galbenia.Windows.Controls.NumberEdit>("CycleNo");
            this.ChooseTime = this.GetControl<Galbenia.Windows.Controls.HPanel>("ChooseTime");
            this.ChooseYear = this.GetControl<Galbenia.Windows.Controls.DropDownEdit>("ChooseYear");
            this.ChooseMonth = this.GetControl<Galbenia.Windows.Controls.DropDownEdit>("ChooseMonth");
            this.Month = this.GetControl<Galbenia.Windows.Controls.Label>("Month");
            this.Confirm = this.GetControl<GraspControls.GraspButton>("Confirm");
            // Both hotkeys stay in locals, so after this method they are reachable only through
            // their subscriptions.
            Galbenia.Windows.Controls.Hotkey __hotkey1 = this.GetControl<Galbenia.Windows.Controls.Hotkey>("__hotkey1");
            Galbenia.Windows.Controls.Hotkey __hotkey2 = this.GetControl<Galbenia.Windows.Controls.Hotkey>("__hotkey2");
            // The explicit cast throws InvalidCastException if Action is any other type, before
            // any handler is attached.
            WaveCycleAction action = ((WaveCycleAction)(this.Action));
            this.WaveType.Change += new System.EventHandler(action.DoChange);
            this.Confirm.Click += new System.EventHandler(action.DoConfirm);
            // __hotkey1 and Confirm share DoConfirm, so the keyboard and the button reach the same
            // code.
            __hotkey1.Execute += new System.EventHandler(action.DoConfirm);
            // __hotkey2 has its own handler, DoAltC, with no button counterpart in this method.
            __hotkey2.Execute += new System.EventHandler(action.DoAltC);
        }
    }
}
