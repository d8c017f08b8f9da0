/*
 * Fetches the card setting controls by name and makes btnOk call
 * VipMakeCardSetOneAction.doConfirm, which is the only event bound on this screen.
 */
using System;
using Galbenia.Windows.Controls;

namespace CarpaClient.Vip
{
    public class VipMakeCardSetOneForm : Form
    {        
        internal XWSelectorEdit VipType;        
        internal DropDownEdit state;        
        internal TextEdit discount;        
        internal Button btnOk;

        [System.Diagnostics.DebuggerNonUserCode]
        protected override void InitializeAction()
        {
            this.VipType = base.GetControl<XWSelectorEdit>("VipType");
            this.state = base.GetControl<DropDownEdit>("state");
            this.discount = base.GetControl<TextEdit>("discount");
            this.btnOk = base.GetControl<Button>("btnOk");
            // If this.Action is not a VipMakeCardSetOneAction, the cast throws and btnOk is left
            // without a handler.
            CarpaClient.Vip.VipMakeCardSetOneAction VipMakeCardSetOneAction = (CarpaClient.Vip.VipMakeCardSetOneAction) this.Action;
            this.btnOk.Click += new EventHandler(VipMakeCardSetOneAction.doConfirm);
        }
    }
}
