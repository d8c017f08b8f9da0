/*
 * Connects a form's date range, selectors, hidden parent-id fields, option controls and a
 * DressGrid to a QueryVirtualGoodsDetailAction. InitializeAction looks up each control by name
 * into internal fields, casts the form's Action, and then subscribes five handlers. These are
 * ButtonClick on mKtype, Change on the total checkbox and the display-mode radio list, and Click
 * on two unnamed buttons that call ShowData and DraftConfig. The fields stay null until this
 * method has run.
 */
#pragma warning disable 1591

namespace CarpaClient.Stock {
    
    
    /// <summary>
    /// QueryVirtualGoodsDetailForm
    /// </summary>
    public class QueryVirtualGoodsDetailForm : Galbenia.Windows.Controls.Form {
        
        #region 自动生成的代码

        
        /// <summary>
        /// The eight hidden fields share their numbering with sOtype1 through sOtype8. They are
        /// fetched by name, but no handler is attached to any of them here.
        /// </summary>
        internal Galbenia.Windows.Controls.HiddenField otypeParentId1;
        
        internal Galbenia.Windows.Controls.HiddenField otypeParentId2;
        
        internal Galbenia.Windows.Controls.HiddenField otypeParentId3;
        
        internal Galbenia.Windows.Controls.HiddenField otypeParentId4;
        
        internal Galbenia.Windows.Controls.HiddenField otypeParentId5;
        
        internal Galbenia.Windows.Controls.HiddenField otypeParentId6;
        
        internal Galbenia.Windows.Controls.HiddenField otypeParentId7;
        
        internal Galbenia.Windows.Controls.HiddenField otypeParentId8;
        
        internal Galbenia.Windows.Controls.DateEdit startdate;
        
        internal Galbenia.Windows.Controls.DateEdit enddate;
        
        internal Galbenia.Windows.Controls.XWSelectorEdit Branch;
        
        /// <summary>
        /// mKtype is a plain SelectorEdit, unlike the other selectors, which are XWSelectorEdit.
        /// Its ButtonClick is the only selector event this form subscribes to.
        /// </summary>
        internal Galbenia.Windows.Controls.SelectorEdit mKtype;
        
        internal Galbenia.Windows.Controls.XWSelectorEdit sPtype;
        
        internal Galbenia.Windows.Controls.XWSelectorEdit sCtype;
        
        internal Galbenia.Windows.Controls.XWSelectorEdit sWtype;
        
        /// <summary>
        /// sOtype1 through sOtype8 are all fetched, but none has a handler attached in this class.
        /// </summary>
        internal Galbenia.Windows.Controls.XWSelectorEdit sOtype1;
        
        internal Galbenia.Windows.Controls.XWSelectorEdit sOtype2;
        
        internal Galbenia.Windows.Controls.XWSelectorEdit sOtype3;
        
        internal Galbenia.Windows.Controls.XWSelectorEdit sOtype4;
        
        internal Galbenia.Windows.Controls.XWSelectorEdit sOtype5;
        
        /// <summary>
        /// DressGridShowTotal sits between sOtype5 and sOtype6 in both the field list and the fetch
        /// order. Its Change event runs DoDressGridShowTotal.
        /// </summary>
        internal Galbenia.Windows.Controls.CheckBox DressGridShowTotal;
        
        internal Galbenia.Windows.Controls.XWSelectorEdit sOtype6;
        
        internal Galbenia.Windows.Controls.XWSelectorEdit sOtype7;
        
        internal Galbenia.Windows.Controls.XWSelectorEdit sOtype8;
        
        internal Galbenia.Windows.Controls.DropDownEdit ConfigOption;
        
        /// <summary>
        /// rblDisplayMode's Change event runs DoChangeDisplayMode, so each selection change in the
        /// radio list reaches the action once.
        /// </summary>
        internal Galbenia.Windows.Controls.RadioButtonList rblDisplayMode;
        
        /// <summary>
        /// The grid field is typed as CarpaClient.Controls.DressGrid rather than XWGrid, and
        /// GetControl is called with that same type.
        /// </summary>
        internal CarpaClient.Controls.DressGrid grid;
        /// <summary>
        /// The debugger steps over this method because of this attribute, so breakpoints belong in
        /// the action handlers.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void InitializeAction() {
            // The lookup order matches the field order, and each string equals its field's name,
            // so the two must always be renamed together.
            this.otypeParentId1 = base.GetControl<Galbenia.Windows.Controls.HiddenField>("otypeParentId1");
            this.otypeParentId2 = base.GetControl<Galbenia.Windows.Controls.HiddenField>("otypeParentId2");
            this.otypeParentId3 = base.GetControl<Galbenia.Windows.Controls.HiddenField>("otypeParentId3");
            this.otypeParentId4 = base.GetControl<Galbenia.Windows.Controls.HiddenField>("otypeParentId4");
            this.otypeParentId5 = base.GetControl<Galbenia.Windows.Controls.HiddenField>("otypeParentId5");
            this.otypeParentId6 = base.GetControl<Galbenia.Windows.Controls.HiddenField>("otypeParentId6");
            this.otypeParentId7 = base.GetControl<Galbenia.Windows.Controls.HiddenField>("otypeParentId7");
            this.otypeParentId8 = base.GetControl<Galbenia.Windows.Controls.HiddenField>("otypeParentId8");
            this.startdate = base.GetControl<Galbenia.Windows.Controls.DateEdit>("startdate");
            this.enddate = base.GetControl<Galbenia.Windows.Controls.DateEdit>("enddate");
            this.Branch = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("Branch");
            this.mKtype = base.GetControl<Galbenia.Windows.Controls.SelectorEdit>("mKtype");
            this.sPtype = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("sPtype");
            this.sCtype = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("sCtype");
            this.sWtype = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("sWtype");
            this.sOtype1 = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("sOtype1");
            this.sOtype2 = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("sOtype2");
            this.sOtype3 = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("sOtype3");
            this.sOtype4 = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("sOtype4");
            this.sOtype5 = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("sOtype5");
            this.DressGridShowTotal = base.GetControl<Galbenia.Windows.Controls.CheckBox>("DressGridShowTotal");
            this.sOtype6 = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("sOtype6");
            this.sOtype7 = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("sOtype7");
            this.sOtype8 = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("sOtype8");
            this.ConfigOption = base.GetControl<Galbenia.Windows.Controls.DropDownEdit>("ConfigOption");
            this.rblDisplayMode = base.GetControl<Galbenia.Windows.Controls.RadioButtonList>("rblDisplayMode");
            // __button1 and __button2 are held only as locals, so after this method returns only
            // their Click subscriptions link them to the action.
            Galbenia.Windows.Controls.Button __button1 = base.GetControl<Galbenia.Windows.Controls.Button>("__button1");
            this.grid = base.GetControl<CarpaClient.Controls.DressGrid>("grid");
            Galbenia.Windows.Controls.Button __button2 = base.GetControl<Galbenia.Windows.Controls.Button>("__button2");
            // If the form's Action is not a QueryVirtualGoodsDetailAction, the cast throws
            // InvalidCastException before any subscription is made.
            QueryVirtualGoodsDetailAction Action = ((QueryVirtualGoodsDetailAction)(this.Action));
            // doKtypeClick is wired to ButtonClick, the selector's button event, rather than to a
            // value change.
            this.mKtype.ButtonClick += new System.EventHandler(Action.doKtypeClick);
            this.DressGridShowTotal.Change += new System.EventHandler(Action.DoDressGridShowTotal);
            this.rblDisplayMode.Change += new System.EventHandler(Action.DoChangeDisplayMode);
            // ShowData runs for each click of __button1, and DraftConfig runs for each click of
            // __button2; both receive the clicked button as sender.
            __button1.Click += new System.EventHandler(Action.ShowData);
            __button2.Click += new System.EventHandler(Action.DraftConfig);
        }

        #endregion
    }
}
