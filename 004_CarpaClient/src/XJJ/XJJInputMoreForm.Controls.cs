/*
 * Binds the XJJInputMoreForm's controls to typed fields, looking each one up under a name string
 * equal to the field name, then casts the form's Action to XJJInputMoreAction. The fields include
 * begin/end pairs for numbers and dates, count and total editors, an XJtype selector and a
 * CustomFields panel. They also include a grid and the Delete, print, Confirm and Close buttons.
 */
namespace CarpaClient.XJJ {
    
    
    /// <summary>
    /// XJJInputMoreForm 的 Controls Layer 。
    /// </summary>
    public class XJJInputMoreForm : Galbenia.Windows.Controls.Form {
        
        /// <summary>
        /// limit and limittype are hidden fields, resolved like the visible controls.
        /// </summary>
        internal Galbenia.Windows.Controls.HiddenField limit;
        
        internal Galbenia.Windows.Controls.HiddenField limittype;
        
        internal Galbenia.Windows.Controls.Label head;
        
        /// <summary>
        /// NumberBegin and NumberEnd are GraspTextEdit controls, while XJJCount and XJTotal below
        /// are GraspNumberEdit controls.
        /// </summary>
        internal GraspControls.GraspTextEdit NumberBegin;
        
        internal GraspControls.GraspTextEdit NumberEnd;
        
        internal GraspControls.GraspNumberEdit XJJCount;
        
        internal GraspControls.GraspXWSelectorEdit XJtype;
        
        internal GraspControls.GraspNumberEdit XJTotal;
        
        internal GraspControls.GraspDateEdit DateBegin;
        
        internal GraspControls.GraspDateEdit DateEnd;
        
        /// <summary>
        /// CustomFields is a VPanel container, resolved like the editors.
        /// </summary>
        internal Galbenia.Windows.Controls.VPanel CustomFields;
        
        internal GraspControls.GraspGrid Grid;
        
        internal GraspControls.GraspButton Delete;
        
        internal GraspControls.GraspXWPrintButton XWPrint;
        
        /// <summary>
        /// PrintReport is the ReportAction fetched alongside the XWPrint button.
        /// </summary>
        internal Galbenia.Windows.Controls.ReportAction PrintReport;
        
        internal GraspControls.GraspButton Confirm;
        
        internal GraspControls.GraspCancelButton Close;

        /// <summary>
        /// 初始化 XJJInputMoreForm的 Action 。
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        protected override void InitializeAction() {
            // Every string passed to GetControl equals its field's name, so a rename must change
            // both.
            this.limit = this.GetControl<Galbenia.Windows.Controls.HiddenField>("limit");
            this.limittype = this.GetControl<Galbenia.Windows.Controls.HiddenField>("limittype");
            this.head = this.GetControl<Galbenia.Windows.Controls.Label>("head");
            this.NumberBegin = this.GetControl<GraspControls.GraspTextEdit>("NumberBegin");
            this.NumberEnd = this.GetControl<GraspControls.GraspTextEdit>("NumberEnd");
            this.XJJCount = this.GetControl<GraspControls.GraspNumberEdit>("XJJCount");
            this.XJtype = this.GetControl<GraspControls.GraspXWSelectorEdit>("XJtype");
            this.XJTotal = this.GetControl<GraspControls.GraspNumberEdit>("XJTotal");
            this.DateBegin = this.GetControl<GraspControls.GraspDateEdit>("DateBegin");
            this.DateEnd = this.GetControl<GraspControls.GraspDateEdit>("DateEnd");
            this.CustomFields = this.GetControl<Galbenia.Windows.Controls.VPanel>("CustomFields");
            this.Grid = this.GetControl<GraspControls.GraspGrid>("Grid");
            this.Delete = this.GetControl<GraspControls.GraspButton>("Delete");
            this.XWPrint = this.GetControl<GraspControls.GraspXWPrintButton>("XWPrint");
            this.PrintReport = this.GetControl<Galbenia.Windows.Controls.ReportAction>("PrintReport");
            this.Confirm = this.GetControl<GraspControls.GraspButton>("Confirm");
            this.Close = this.GetControl<GraspControls.GraspCancelButton>("Close");
            // The explicit cast throws InvalidCastException if Action is any other type.
            XJJInputMoreAction action = ((XJJInputMoreAction)(this.Action));
        }
    }
}
