/*
 * Resolves the parameter form's tab control, tab page, grid and two buttons by name, then
 * subscribes a single handler: Ok's Click goes to MRPSetParamsAction.DoOkClick.
 */
namespace CarpaClient.Other {
    
    
    /// <summary>
    /// MRPSetParamsForm 的 Controls Layer 。
    /// </summary>
    public class MRPSetParamsForm : Galbenia.Windows.Controls.Form {
        
        internal Galbenia.Windows.Controls.PageControl PageTab;
        
        internal Galbenia.Windows.Controls.TabPage TabStock;
        
        internal Galbenia.Windows.Controls.XWGrid ParamGrid;
        
        internal GraspControls.GraspButton Ok;
        
        internal GraspControls.GraspCancelButton Cancel;

        /// <summary>
        /// 初始化 MRPSetParamsForm的 Action 。
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        protected override void InitializeAction() {
            this.PageTab = this.GetControl<Galbenia.Windows.Controls.PageControl>("PageTab");
            this.TabStock = this.GetControl<Galbenia.Windows.Controls.TabPage>("TabStock");
            this.ParamGrid = this.GetControl<Galbenia.Windows.Controls.XWGrid>("ParamGrid");
            this.Ok = this.GetControl<GraspControls.GraspButton>("Ok");
            // Cancel is resolved but gets no handler in this method.
            this.Cancel = this.GetControl<GraspControls.GraspCancelButton>("Cancel");
            // The explicit cast throws InvalidCastException if Action is any other type, before
            // DoOkClick is attached.
            MRPSetParamsAction action = ((MRPSetParamsAction)(this.Action));
            this.Ok.Click += new System.EventHandler(action.DoOkClick);
        }
    }
}
