/*
 * Wires a grid form with add, modify, delete and one further command to a VipCardJfSetAction. Four
 * unnamed buttons map in order to doAdd, doMod, doDel and doGz, and a grid row double-click also
 * calls doMod.
 */
#pragma warning disable 1591

namespace CarpaClient.Nvip {
    
    
    /// <summary>
    /// VipCardJfSetForm
    /// </summary>
    public class VipCardJfSetForm : global::Galbenia.Windows.Controls.Form {
        
        internal global::Galbenia.Windows.Controls.XWGrid grid;
        
        internal global::Galbenia.Windows.Controls.XWPrintButton btnPrint;
        
        internal global::Galbenia.Windows.Controls.HSpacer printPannel;
        
        /// <summary>
        /// InitializeAction
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void InitializeAction() {
            this.grid = this.GetControl<global::Galbenia.Windows.Controls.XWGrid>("grid");
            // btnPrint and printPannel are looked up but get no handler here.
            this.btnPrint = this.GetControl<global::Galbenia.Windows.Controls.XWPrintButton>("btnPrint");
            this.printPannel = this.GetControl<global::Galbenia.Windows.Controls.HSpacer>("printPannel");
            // The link between each numbered button and its handler exists only in the
            // subscriptions below.
            global::Galbenia.Windows.Controls.Button @__button1 = this.GetControl<global::Galbenia.Windows.Controls.Button>("__button1");
            global::Galbenia.Windows.Controls.Button @__button2 = this.GetControl<global::Galbenia.Windows.Controls.Button>("__button2");
            global::Galbenia.Windows.Controls.Button @__button3 = this.GetControl<global::Galbenia.Windows.Controls.Button>("__button3");
            global::Galbenia.Windows.Controls.Button @__button4 = this.GetControl<global::Galbenia.Windows.Controls.Button>("__button4");
            VipCardJfSetAction @__binder = ((VipCardJfSetAction)(this.Action));
            // Double-clicking a row and clicking __button2 both call doMod, so the handler gets
            // either the grid or the button as sender.
            this.grid.RowDoubleClick += new global::System.EventHandler(@__binder.doMod);
            @__button1.Click += new global::System.EventHandler(@__binder.doAdd);
            @__button2.Click += new global::System.EventHandler(@__binder.doMod);
            @__button3.Click += new global::System.EventHandler(@__binder.doDel);
            @__button4.Click += new global::System.EventHandler(@__binder.doGz);
        }
    }
}
#pragma warning restore 1591
