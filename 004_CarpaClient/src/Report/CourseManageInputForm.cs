/*
 * Resolves a title label, two date editors and a SaveData check box, then wires the one button's
 * Click to CourseManageInputAction.DoOk.
 */
namespace CarpaClient.Report {
    
    
    /// <summary>
    /// CourseManageInputForm 的 Controls Layer 。
    /// </summary>
    public class CourseManageInputForm : Galbenia.Windows.Controls.Form {
        
        internal Galbenia.Windows.Controls.Label Title;
        
        internal GraspControls.GraspDateEdit BeginDate;
        
        internal GraspControls.GraspDateEdit EndDate;
        
        internal Galbenia.Windows.Controls.CheckBox SaveData;

        /// <summary>
        /// 初始化 CourseManageInputForm的 Action 。
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        protected override void InitializeAction() {
            this.Title = this.GetControl<Galbenia.Windows.Controls.Label>("Title");
            this.BeginDate = this.GetControl<GraspControls.GraspDateEdit>("BeginDate");
            this.EndDate = this.GetControl<GraspControls.GraspDateEdit>("EndDate");
            this.SaveData = this.GetControl<Galbenia.Windows.Controls.CheckBox>("SaveData");
            // The button has no field; it is fetched by the name __graspButton1 only to attach
            // DoOk, so nothing else in this class can reach it.
            GraspControls.GraspButton __graspButton1 = this.GetControl<GraspControls.GraspButton>("__graspButton1");
            // The cast throws InvalidCastException if Action is not a CourseManageInputAction.
            CourseManageInputAction action = ((CourseManageInputAction)(this.Action));
            __graspButton1.Click += new System.EventHandler(action.DoOk);
        }
    }
}
