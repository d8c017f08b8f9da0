/*
 * Fetches one hidden field and sixteen check boxes by name into internal fields, then attaches one
 * unnamed button's click to the confirm handler of InOutStockTotalConfigAction. Because the fields
 * are internal, code in the same assembly, such as the action class, can read these controls. This
 * method attaches no handlers to the check boxes, so their states take effect only where other
 * code reads them.
 */
namespace CarpaClient.Repair
{
    using System;
    using Galbenia.Windows.Controls;
    using Galbenia.Windows.Controls.Primitives;
    
    
    public class InOutStockTotalConfigForm : Form
    {
        
        /// <summary>
        /// Hidden field looked up under the name nFlag; nothing in this method reads or writes its
        /// value.
        /// </summary>
        internal HiddenField nFlag;
        
        internal CheckBox xsth;
        
        internal CheckBox by;
        
        internal CheckBox czrk;
        
        internal CheckBox bjdbrk;
        
        internal CheckBox cg;
        
        internal CheckBox wxdbrk;
        
        internal CheckBox tjrk;
        
        internal CheckBox cgth;
        
        internal CheckBox tjdbck;
        
        internal CheckBox bs;
        
        internal CheckBox czck;
        
        internal CheckBox bjdbck;
        
        internal CheckBox xs;
        
        internal CheckBox wxdbck;
        
        internal CheckBox tjck;
        
        internal CheckBox xswbdsp;
        
        /// <summary>
        /// Each GetControl string must exactly match the name of a control on the form. The
        /// attribute makes the debugger step over this body.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void InitializeAction()
        {
            this.nFlag = base.GetControl<Galbenia.Windows.Controls.HiddenField>("nFlag");
            this.xsth = base.GetControl<Galbenia.Windows.Controls.CheckBox>("xsth");
            this.by = base.GetControl<Galbenia.Windows.Controls.CheckBox>("by");
            this.czrk = base.GetControl<Galbenia.Windows.Controls.CheckBox>("czrk");
            this.bjdbrk = base.GetControl<Galbenia.Windows.Controls.CheckBox>("bjdbrk");
            this.cg = base.GetControl<Galbenia.Windows.Controls.CheckBox>("cg");
            this.wxdbrk = base.GetControl<Galbenia.Windows.Controls.CheckBox>("wxdbrk");
            this.tjrk = base.GetControl<Galbenia.Windows.Controls.CheckBox>("tjrk");
            this.cgth = base.GetControl<Galbenia.Windows.Controls.CheckBox>("cgth");
            this.tjdbck = base.GetControl<Galbenia.Windows.Controls.CheckBox>("tjdbck");
            this.bs = base.GetControl<Galbenia.Windows.Controls.CheckBox>("bs");
            this.czck = base.GetControl<Galbenia.Windows.Controls.CheckBox>("czck");
            this.bjdbck = base.GetControl<Galbenia.Windows.Controls.CheckBox>("bjdbck");
            this.xs = base.GetControl<Galbenia.Windows.Controls.CheckBox>("xs");
            this.wxdbck = base.GetControl<Galbenia.Windows.Controls.CheckBox>("wxdbck");
            this.tjck = base.GetControl<Galbenia.Windows.Controls.CheckBox>("tjck");
            this.xswbdsp = base.GetControl<Galbenia.Windows.Controls.CheckBox>("xswbdsp");
            // The button is held only in a local variable, so it cannot be reached through a field
            // of the form; its click handler stays attached anyway.
            Galbenia.Windows.Controls.Button __BUTTON1 = base.GetControl<Galbenia.Windows.Controls.Button>("__button1");
            // The cast throws InvalidCastException unless the form's Action is an
            // InOutStockTotalConfigAction, so pairing this form with that action is a
            // precondition.
            InOutStockTotalConfigAction userAction = ((InOutStockTotalConfigAction)(this.Action));
            __BUTTON1.Click += new System.EventHandler(userAction.doConfirm);
        }
    }
}
