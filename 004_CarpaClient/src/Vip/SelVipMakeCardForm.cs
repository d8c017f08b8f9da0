/*
 * Binds three hidden fields and a grid of a VIP card-making selection form. Both a grid row
 * double-click and the first button's click go to the same doSEL handler on a
 * SelVipMakeCardAction, so either gesture runs identical code.
 */
namespace CarpaClient.Vip {
    using System;
    using Carpa.Silverlight;
    using Galbenia.Windows.Controls;
    
    
    public class SelVipMakeCardForm : Galbenia.Windows.Controls.Form {
        
        /// <summary>
        /// cardid, cardno and vipobj have no events attached and are not read or written in this
        /// form.
        /// </summary>
        internal Galbenia.Windows.Controls.HiddenField cardid;
        
        internal Galbenia.Windows.Controls.HiddenField cardno;
        
        internal Galbenia.Windows.Controls.HiddenField vipobj;
        
        internal Galbenia.Windows.Controls.XWGrid grid;
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void InitializeAction() {
            this.cardid = base.GetControl<Galbenia.Windows.Controls.HiddenField>("cardid");
            this.cardno = base.GetControl<Galbenia.Windows.Controls.HiddenField>("cardno");
            this.vipobj = base.GetControl<Galbenia.Windows.Controls.HiddenField>("vipobj");
            this.grid = base.GetControl<Galbenia.Windows.Controls.XWGrid>("grid");
            // The button is fetched after the grid, but order does not matter here because every
            // subscription comes after all lookups.
            Galbenia.Windows.Controls.Button __button1 = base.GetControl<Galbenia.Windows.Controls.Button>("__button1");
            SelVipMakeCardAction act = ((SelVipMakeCardAction)(this.Action));
            this.grid.RowDoubleClick += new System.EventHandler(act.doSEL);
            __button1.Click += new System.EventHandler(act.doSEL);
        }
    }
}
