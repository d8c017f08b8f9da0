/*
 * Lets a row be picked from a grid. InitializeAction stores the hidden PriceType field and the
 * grid, then routes both a row double-click and the generated OK button to the same OnOkClick
 * handler. The grid's BeforeDataBind goes to DoBeforeDataBind.
 */
namespace CarpaClient.Vch {
    
    
    /// <summary>
    /// PriceTypeSelectForm
    /// </summary>
    public class PriceTypeSelectForm : global::Galbenia.Windows.Controls.Form {
        
        /// <summary>
        /// Control PriceType
        /// </summary>
        internal global::Galbenia.Windows.Controls.HiddenField PriceType;
        
        /// <summary>
        /// Control grid
        /// </summary>
        internal global::Galbenia.Windows.Controls.XWGrid grid;
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void InitializeAction() {
            //------------------------------------------------------------------
            //获取动作。动作名称取自页面中的动作编号。
            //------------------------------------------------------------------
            this.PriceType = this.GetControl<global::Galbenia.Windows.Controls.HiddenField>("PriceType");
            this.grid = this.GetControl<global::Galbenia.Windows.Controls.XWGrid>("grid");

            //------------------------------------------------------------------
            //关联动作与控件
            //------------------------------------------------------------------
            global::Galbenia.Windows.Controls.Button btnOk = this.GetControl<global::Galbenia.Windows.Controls.Button>("__button1");
			PriceTypeSelectAction action = (PriceTypeSelectAction) this.Action;
            // OnOkClick serves both RowDoubleClick and Click, so its signature must fit both
            // delegate types.
            this.grid.RowDoubleClick += action.OnOkClick;
            // BeforeDataBind is subscribed inside InitializeAction, so DoBeforeDataBind only runs
            // for binds that happen after this method has run.
            this.grid.BeforeDataBind += action.DoBeforeDataBind;
            btnOk.Click += action.OnOkClick;
        }
    }
}
