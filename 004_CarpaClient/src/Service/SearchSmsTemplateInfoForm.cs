/*
 * Binds a grid form to SearchSmsTemplateInfoAction, routing row double-click to doRowDoubleClick
 * and __button1 to doSelect.
 */
#pragma warning disable 1591

namespace CarpaClient.Service {
    
    
    /// <summary>
    /// SearchSmsTemplateInfoForm
    /// </summary>
    public class SearchSmsTemplateInfoForm : global::Galbenia.Windows.Controls.Form {
        
        internal global::Galbenia.Windows.Controls.XWGrid grid;
        
        internal global::Galbenia.Windows.Controls.CloseButton btnClose;
        
        /// <summary>
        /// InitializeAction
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void InitializeAction() {
            this.grid = this.GetControl<global::Galbenia.Windows.Controls.XWGrid>("grid");
            global::Galbenia.Windows.Controls.Button @__button1 = this.GetControl<global::Galbenia.Windows.Controls.Button>("__button1");
            // btnClose is a CloseButton and receives no handler here.
            this.btnClose = this.GetControl<global::Galbenia.Windows.Controls.CloseButton>("btnClose");
            // The cast throws if Action is not a SearchSmsTemplateInfoAction.
            SearchSmsTemplateInfoAction @__binder = ((SearchSmsTemplateInfoAction)(this.Action));
            // Double-click and the button use separate handlers, doRowDoubleClick and doSelect,
            // rather than one shared handler.
            this.grid.RowDoubleClick += new global::System.EventHandler(@__binder.doRowDoubleClick);
            @__button1.Click += new global::System.EventHandler(@__binder.doSelect);
        }
    }
}
#pragma warning restore 1591
