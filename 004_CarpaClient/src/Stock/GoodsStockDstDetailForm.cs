/*
 * Binds the stock movement detail form to a GoodsStockDstDetailAction. It stores the branch,
 * stock, group and filter selectors, a price drop-down, a show-zero check box and the grid as
 * fields. Only two events are wired: the Kgroup selector button calls KGroupClick, and the stat
 * button calls ShowData.
 */
namespace CarpaClient.Stock {
    
    
    /// <summary>
    /// 收发存明细统计
    /// </summary>
    public class GoodsStockDstDetailForm : Galbenia.Windows.Controls.Form {
        
        internal Galbenia.Windows.Controls.XWSelectorEdit Branch;
        
        internal Galbenia.Windows.Controls.XWSelectorEdit mKtype;
        
        /// <summary>
        /// Kgroup is a plain SelectorEdit, not an XWSelectorEdit, and its ButtonClick is a
        /// non-generic EventHandler, wired to KGroupClick below.
        /// </summary>
        internal Galbenia.Windows.Controls.SelectorEdit Kgroup;
        
        internal Galbenia.Windows.Controls.XWSelectorEdit sPtype;
        
        internal Galbenia.Windows.Controls.XWSelectorEdit sCtype;
        
        internal Galbenia.Windows.Controls.XWSelectorEdit sWtype;
        
        internal Galbenia.Windows.Controls.DropDownEdit priceType;
        
        /// <summary>
        /// Showzero, priceType and the XW selectors get no handlers here; only the two wiring lines
        /// at the end call into the action.
        /// </summary>
        internal Galbenia.Windows.Controls.CheckBox Showzero;
        
        internal Galbenia.Windows.Controls.XWGrid grid;

        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void InitializeAction() {
            this.Branch = this.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("Branch");
            this.mKtype = this.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("mKtype");
            this.Kgroup = this.GetControl<Galbenia.Windows.Controls.SelectorEdit>("Kgroup");
            this.sPtype = this.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("sPtype");
            this.sCtype = this.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("sCtype");
            this.sWtype = this.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("sWtype");
            this.priceType = this.GetControl<Galbenia.Windows.Controls.DropDownEdit>("priceType");
            this.Showzero = this.GetControl<Galbenia.Windows.Controls.CheckBox>("Showzero");
            Galbenia.Windows.Controls.Button btnStat = this.GetControl<Galbenia.Windows.Controls.Button>("__button1");
            this.grid = this.GetControl<Galbenia.Windows.Controls.XWGrid>("grid");
            // The cast requires Action to be a GoodsStockDstDetailAction; any other type throws
            // InvalidCastException before either handler is attached.
            GoodsStockDstDetailAction action = ((GoodsStockDstDetailAction)(this.Action));
            this.Kgroup.ButtonClick += new System.EventHandler(action.KGroupClick);
            btnStat.Click += new System.EventHandler(action.ShowData);
        }
    }
}
