/*
 * Binds a grid, a panel and three buttons by control name and routes two clicks to the action:
 * querycondition to doselect and btnDisplayZero to doDisplayZero.
 */
#pragma warning disable 1591

namespace CarpaClient.Base {
    
    
    public class StockGoodsNumberForm : Galbenia.Windows.Controls.Form {
        
        internal Galbenia.Windows.Controls.XWGrid grid;
        
        internal Galbenia.Windows.Controls.HPanel goodsnumber;
        
        internal Galbenia.Windows.Controls.Button querycondition;
        
        internal Galbenia.Windows.Controls.Button btnDisplayZero;
        
        /// <summary>
        /// btnClose is a CloseButton and gets no handler here.
        /// </summary>
        internal Galbenia.Windows.Controls.CloseButton btnClose;
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void InitializeAction() {
            this.grid = this.GetControl<Galbenia.Windows.Controls.XWGrid>("grid");
            this.goodsnumber = this.GetControl<Galbenia.Windows.Controls.HPanel>("goodsnumber");
            this.querycondition = this.GetControl<Galbenia.Windows.Controls.Button>("querycondition");
            this.btnDisplayZero = this.GetControl<Galbenia.Windows.Controls.Button>("btnDisplayZero");
            this.btnClose = this.GetControl<Galbenia.Windows.Controls.CloseButton>("btnClose");
            CarpaClient.Base.StockGoodsNumberAction action = ((CarpaClient.Base.StockGoodsNumberAction)(this.Action));
            // querycondition is a Button field despite its name; its Click goes to doselect, all
            // lower case, which must match the action method's spelling exactly.
            this.querycondition.Click += new System.EventHandler(action.doselect);
            this.btnDisplayZero.Click += new System.EventHandler(action.doDisplayZero);
        }
    }
}

#pragma warning restore 1591
