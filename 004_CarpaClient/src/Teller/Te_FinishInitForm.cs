/*
 * Presents the explain and stypeexplain panels, an stype selector, a state label and a finish
 * radio-button list. InitializeAction wires only the generated __button1, to Te_FinishInitAction's
 * DoOk. The selector and the radio list get no handlers, so choosing an option there triggers
 * nothing through this method's subscriptions.
 */
namespace CarpaClient.Teller {
    
    
    /// <summary>
    /// Te_FinishInitForm
    /// </summary>
    public class Te_FinishInitForm : global::Galbenia.Windows.Controls.Form {
        
        /// <summary>
        /// Control explain
        /// </summary>
        internal global::Galbenia.Windows.Controls.VPanel explain;
        
        /// <summary>
        /// Control stypeexplain
        /// </summary>
        internal global::Galbenia.Windows.Controls.VPanel stypeexplain;
        
        /// <summary>
        /// Control stype
        /// </summary>
        internal global::Galbenia.Windows.Controls.XWSelectorEdit stype;
        
        /// <summary>
        /// Control state
        /// </summary>
        internal global::Galbenia.Windows.Controls.Label state;
        
        /// <summary>
        /// Control finish
        /// </summary>
        internal global::Galbenia.Windows.Controls.RadioButtonList finish;
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void InitializeAction() {
            //------------------------------------------------------------------
            //获取动作。动作名称取自页面中的动作编号。
            //------------------------------------------------------------------
            this.explain = this.GetControl<global::Galbenia.Windows.Controls.VPanel>("explain");
            // explain and stypeexplain are both VPanels; both are fetched, but no event is
            // attached to either.
            this.stypeexplain = this.GetControl<global::Galbenia.Windows.Controls.VPanel>("stypeexplain");
            this.stype = this.GetControl<global::Galbenia.Windows.Controls.XWSelectorEdit>("stype");
            this.state = this.GetControl<global::Galbenia.Windows.Controls.Label>("state");
            // finish is a RadioButtonList, so one control holds the whole choice, and no
            // per-button handlers are needed.
            this.finish = this.GetControl<global::Galbenia.Windows.Controls.RadioButtonList>("finish");

            //------------------------------------------------------------------
            //关联动作与控件
            //------------------------------------------------------------------
            global::Galbenia.Windows.Controls.Button btnOk = this.GetControl<global::Galbenia.Windows.Controls.Button>("__button1");
			Te_FinishInitAction action = (Te_FinishInitAction) this.Action;
            // The cast above throws if the action is of another type, and in that case this
            // subscription is never made.
            btnOk.Click += action.DoOk;
        }
    }
}
