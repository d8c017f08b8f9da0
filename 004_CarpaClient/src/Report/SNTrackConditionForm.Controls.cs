/*
 * Resolves a condition form's selectors, an XLH text editor, a date pair with a SaveData check box
 * and a radio list. It then routes two events to an SNTrackConditionAction: the form's Loaded
 * event to DoOnLoaded and the OK button's Click to DoOK.
 */
namespace CarpaClient.Report {
    
    
    /// <summary>
    /// SNTrackConditionForm 的 Controls Layer 。
    /// </summary>
    public class SNTrackConditionForm : Galbenia.Windows.Controls.Form {
        
        internal Galbenia.Windows.Controls.Label Lable;
        
        /// <summary>
        /// BaseTypePanel and DataPanel are VPanel containers, resolved by name like the editors.
        /// </summary>
        internal Galbenia.Windows.Controls.VPanel BaseTypePanel;
        
        internal GraspControls.GraspXWSelectorEdit Etype;
        
        internal GraspControls.GraspXWSelectorEdit Btype;
        
        internal GraspControls.GraspXWSelectorEdit Ktype;
        
        internal GraspControls.GraspXWSelectorEdit Ptype;
        
        /// <summary>
        /// XLH is a plain text editor with no handler here.
        /// </summary>
        internal GraspControls.GraspTextEdit XLH;
        
        internal Galbenia.Windows.Controls.VPanel DataPanel;
        
        internal GraspControls.GraspDateEdit BeginDate;
        
        internal GraspControls.GraspDateEdit EndDate;
        
        internal Galbenia.Windows.Controls.CheckBox SaveData;
        
        /// <summary>
        /// RbList, SaveData and each selector get no Change handler, so nothing runs here when they
        /// are edited.
        /// </summary>
        internal Galbenia.Windows.Controls.RadioButtonList RbList;

        /// <summary>
        /// 初始化 SNTrackConditionForm的 Action 。
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        protected override void InitializeAction() {
            this.Lable = this.GetControl<Galbenia.Windows.Controls.Label>("Lable");
            this.BaseTypePanel = this.GetControl<Galbenia.Windows.Controls.VPanel>("BaseTypePanel");
            this.Etype = this.GetControl<GraspControls.GraspXWSelectorEdit>("Etype");
            this.Btype = this.GetControl<GraspControls.GraspXWSelectorEdit>("Btype");
            this.Ktype = this.GetControl<GraspControls.GraspXWSelectorEdit>("Ktype");
            this.Ptype = this.GetControl<GraspControls.GraspXWSelectorEdit>("Ptype");
            this.XLH = this.GetControl<GraspControls.GraspTextEdit>("XLH");
            this.DataPanel = this.GetControl<Galbenia.Windows.Controls.VPanel>("DataPanel");
            this.BeginDate = this.GetControl<GraspControls.GraspDateEdit>("BeginDate");
            this.EndDate = this.GetControl<GraspControls.GraspDateEdit>("EndDate");
            this.SaveData = this.GetControl<Galbenia.Windows.Controls.CheckBox>("SaveData");
            this.RbList = this.GetControl<Galbenia.Windows.Controls.RadioButtonList>("RbList");
            // The OK button is held only in a local and is fetched solely to attach DoOK.
            GraspControls.GraspOkButton __graspOkButton1 = this.GetControl<GraspControls.GraspOkButton>("__graspOkButton1");
            SNTrackConditionAction action = ((SNTrackConditionAction)(this.Action));
            // This form subscribes to Loaded, while several other forms subscribe to Loading; the
            // two are separate events of the same base Form.
            this.Loaded += new System.EventHandler(action.DoOnLoaded);
            __graspOkButton1.Click += new System.EventHandler(action.DoOK);
        }
    }
}
