/*
 * Links the VIP cost statistics screen to UQryVipCostStatAction: btnLoad calls btnLoadClick and
 * the unnamed __button1 calls doStat. The card number selector, sOtype and grid are only fetched
 * into fields.
 */
using System;
using Galbenia.Windows.Controls;

namespace CarpaClient.Vip
{
    public class UQryVipCostStatForm : Form
    {        
        internal XWSelectorEdit vipcardno;        
        internal Button btnLoad;        
        internal XWSelectorEdit sOtype;        
        internal XWGrid grid;

        [System.Diagnostics.DebuggerNonUserCode]
        protected override void InitializeAction()
        {
            this.vipcardno = base.GetControl<XWSelectorEdit>("vipcardno");
            this.btnLoad = base.GetControl<Button>("btnLoad");
            this.sOtype = base.GetControl<XWSelectorEdit>("sOtype");
            // Unlike btnLoad, __button1 is not kept in a field, so its Click subscription is the
            // only reference held to it.
            Button __button1 = base.GetControl<Button>("__button1");
            this.grid = base.GetControl<XWGrid>("grid");
            CarpaClient.Vip.UQryVipCostStatAction UQryVipCostStatAction = (CarpaClient.Vip.UQryVipCostStatAction) this.Action;
            this.btnLoad.Click += new EventHandler(UQryVipCostStatAction.btnLoadClick);
            __button1.Click += new EventHandler(UQryVipCostStatAction.doStat);
        }
    }
}
