// Written after the bill action of its pair (AllotBillAction) on GoodsBillAction, with the handlers its form wires that GoodsBillAction does not hold.
using System;
using System.Collections;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaServer.Vch.Proxy;

namespace CarpaClient.Vch
{
    /// <summary>
    /// 变价调拨单 (menu LIMIT_PRICE_ALLOT_VCHTYPE, page ~/Vch/AllotPriceBill.gaml, bill type 21): a goods bill on GoodsBillAction, the price-changing twin of the allot bill (AllotBillAction).
    /// </summary>
    public class AllotPriceBillAction : CarpaClient.Vch.GoodsBillAction<AllotPriceBillForm, AllotPriceBillServiceProxy>
    {
        public AllotPriceBillAction(AllotPriceBillForm form) : base(form) { }

        public AllotPriceBillAction() { }

        protected override AllotPriceBillForm CreateForm()
        {
            return GamlReader.LoadForm<AllotPriceBillForm>("Vch/AllotPriceBill.gaml");
        }
    }
}
