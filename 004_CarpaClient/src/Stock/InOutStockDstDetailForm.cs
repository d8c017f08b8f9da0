/*
 * Binds the controls of a stock in/out detail query form to typed fields and wires one handler on
 * an InOutStockDstDetailAction. InitializeAction looks up eight numbered hidden fields and eight
 * numbered selectors, both running from 1 to 8. It also fetches the date range, the Branch,
 * mKtype, sPtype, sCtype and sWtype selectors, the ShowNoInOut check box and the grid. Only the
 * first button gets a handler: its Click runs ShowData. Nothing in this form reads or writes any
 * control value; every such use has to go through the action holding these fields.
 */
namespace CarpaClient.Stock {
    using System;
    using Carpa.Silverlight;
    using Galbenia.Windows.Controls;
    
    
    public class InOutStockDstDetailForm : Galbenia.Windows.Controls.Form {
        
        /// <summary>
        /// The hidden fields otypeParentId1 to otypeParentId8 have no event attached and are never
        /// read or written in this form. They count up in step with sOtype1 to sOtype8, so adding a
        /// ninth pair means adding a field and a lookup for each.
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
        
        internal Galbenia.Windows.Controls.XWSelectorEdit mKtype;
        
        internal Galbenia.Windows.Controls.XWSelectorEdit sPtype;
        
        internal Galbenia.Windows.Controls.XWSelectorEdit sCtype;
        
        internal Galbenia.Windows.Controls.XWSelectorEdit sWtype;
        
        /// <summary>
        /// None of the eight sOtype selectors has a Change handler, so picking a value in one alone
        /// triggers no query.
        /// </summary>
        internal Galbenia.Windows.Controls.XWSelectorEdit sOtype1;
        
        internal Galbenia.Windows.Controls.XWSelectorEdit sOtype2;
        
        internal Galbenia.Windows.Controls.XWSelectorEdit sOtype3;
        
        internal Galbenia.Windows.Controls.XWSelectorEdit sOtype4;
        
        internal Galbenia.Windows.Controls.XWSelectorEdit sOtype5;
        
        internal Galbenia.Windows.Controls.XWSelectorEdit sOtype6;
        
        internal Galbenia.Windows.Controls.XWSelectorEdit sOtype7;
        
        internal Galbenia.Windows.Controls.XWSelectorEdit sOtype8;
        
        /// <summary>
        /// ShowNoInOut has no handler here; toggling it has no effect from this form until ShowData
        /// runs.
        /// </summary>
        internal Galbenia.Windows.Controls.CheckBox ShowNoInOut;
        
        internal Galbenia.Windows.Controls.XWGrid grid;
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void InitializeAction() {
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
            this.mKtype = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("mKtype");
            this.sPtype = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("sPtype");
            this.sCtype = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("sCtype");
            this.sWtype = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("sWtype");
            this.sOtype1 = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("sOtype1");
            this.sOtype2 = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("sOtype2");
            this.sOtype3 = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("sOtype3");
            this.sOtype4 = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("sOtype4");
            this.sOtype5 = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("sOtype5");
            this.sOtype6 = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("sOtype6");
            this.sOtype7 = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("sOtype7");
            this.sOtype8 = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("sOtype8");
            this.ShowNoInOut = base.GetControl<Galbenia.Windows.Controls.CheckBox>("ShowNoInOut");
            // The query button is held only in a local variable, and its Click subscription is its
            // only link after this method returns.
            Galbenia.Windows.Controls.Button __button1 = base.GetControl<Galbenia.Windows.Controls.Button>("__button1");
            this.grid = base.GetControl<Galbenia.Windows.Controls.XWGrid>("grid");
            // The cast throws InvalidCastException if Action is not an InOutStockDstDetailAction.
            InOutStockDstDetailAction act = ((InOutStockDstDetailAction)(this.Action));
            __button1.Click += new System.EventHandler(act.ShowData);
        }
    }
}
