/*
 * Connects a form's date range, selectors, option list, grid and buttons to a
 * QueryVirtualGoodsAction. Clicks go to ShowData, ShowList, ShowDetail and DraftConfig, and the
 * mKtype button goes to doKtypeClick. InitializeAction must fetch every control before the cast
 * and the subscriptions, because each handler is attached to an object that GetControl has
 * returned.
 */
#pragma warning disable 1591

namespace CarpaClient.Stock {
    
    
    /// <summary>
    /// QueryVirtualGoodsForm
    /// </summary>
    public class QueryVirtualGoodsForm : Galbenia.Windows.Controls.Form {
        
        #region 自动生成的代码

        
        internal Galbenia.Windows.Controls.DateEdit startdate;
        
        internal Galbenia.Windows.Controls.DateEdit enddate;
        
        internal Galbenia.Windows.Controls.XWSelectorEdit sPtype;
        
        internal Galbenia.Windows.Controls.XWSelectorEdit Branch;
        
        /// <summary>
        /// mKtype is a plain SelectorEdit, unlike sPtype and Branch, and it is the only selector
        /// with a subscribed event.
        /// </summary>
        internal Galbenia.Windows.Controls.SelectorEdit mKtype;
        
        internal Galbenia.Windows.Controls.DropDownEdit ConfigOption;
        
        /// <summary>
        /// Unlike the three unnamed buttons, dataBtn is kept in a field, so other code in the
        /// assembly can reach it. Its Click runs ShowData.
        /// </summary>
        internal Galbenia.Windows.Controls.Button dataBtn;
        
        internal Galbenia.Windows.Controls.XWGrid grid;
        /// <summary>
        /// The debugger steps over this method because of this attribute.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void InitializeAction() {
            this.startdate = base.GetControl<Galbenia.Windows.Controls.DateEdit>("startdate");
            this.enddate = base.GetControl<Galbenia.Windows.Controls.DateEdit>("enddate");
            this.sPtype = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("sPtype");
            this.Branch = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("Branch");
            this.mKtype = base.GetControl<Galbenia.Windows.Controls.SelectorEdit>("mKtype");
            this.ConfigOption = base.GetControl<Galbenia.Windows.Controls.DropDownEdit>("ConfigOption");
            this.dataBtn = base.GetControl<Galbenia.Windows.Controls.Button>("dataBtn");
            this.grid = base.GetControl<Galbenia.Windows.Controls.XWGrid>("grid");
            Galbenia.Windows.Controls.Button __button1 = base.GetControl<Galbenia.Windows.Controls.Button>("__button1");
            Galbenia.Windows.Controls.Button __button2 = base.GetControl<Galbenia.Windows.Controls.Button>("__button2");
            Galbenia.Windows.Controls.Button __button3 = base.GetControl<Galbenia.Windows.Controls.Button>("__button3");
            // If the form's Action is not a QueryVirtualGoodsAction, the cast throws
            // InvalidCastException before any handler is attached.
            QueryVirtualGoodsAction Action = ((QueryVirtualGoodsAction)(this.Action));
            this.mKtype.ButtonClick += new System.EventHandler(Action.doKtypeClick);
            this.dataBtn.Click += new System.EventHandler(Action.ShowData);
            // __button1, __button2 and __button3 call ShowList, ShowDetail and DraftConfig, in
            // that order. None of these buttons is stored after this method returns.
            __button1.Click += new System.EventHandler(Action.ShowList);
            __button2.Click += new System.EventHandler(Action.ShowDetail);
            __button3.Click += new System.EventHandler(Action.DraftConfig);
        }

        #endregion
    }
}
