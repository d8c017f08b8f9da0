// Written after the bill action of its pair (SaleGoodsExchangeBillAction) on GoodsBillAction, with the handlers its form wires that GoodsBillAction does not hold.
using System;
using System.Collections;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaServer.Vch.Proxy;

namespace CarpaClient.Vch
{
    /// <summary>
    /// 生产拆装单 (menu LIMIT_PRODUCT, page ~/Vch/PacketBill.gaml, bill type 16): a goods bill on GoodsBillAction with an out grid (GridOut) and an in grid (GridIn), the twin of the exchange bills (SaleGoodsExchangeBillAction).
    /// </summary>
    public class PacketBillAction : CarpaClient.Vch.GoodsBillAction<PacketBillForm, PacketBillServiceProxy>
    {
        public PacketBillAction(PacketBillForm form) : base(form) { }

        public PacketBillAction() { }

        protected override PacketBillForm CreateForm()
        {
            return GamlReader.LoadForm<PacketBillForm>("Vch/PacketBill.gaml");
        }
    }
}
