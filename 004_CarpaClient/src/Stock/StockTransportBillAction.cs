// Written after the bill action of its pair (StockPickBillAction) on GoodsBillAction, with the handlers its form wires that GoodsBillAction does not hold.
using System;
using System.Collections;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaServer.Vch.Proxy;

namespace CarpaClient.Stock
{
    /// <summary>
    /// 运输配送单 (menu LIMIT_STOCK_DISTRIBUTION_VCHTYPE, page ~/Stock/StockTransportBill.gaml, bill type 414): a goods bill on GoodsBillAction that loads pick bills (OutBillGrid) and their lines (Grid), the twin of the pick bill (StockPickBillAction).
    /// </summary>
    public class StockTransportBillAction : CarpaClient.Vch.GoodsBillAction<StockTransportBillForm, CarpaServer.Stock.Proxy.StockTransportBillServiceProxy>
    {
        public StockTransportBillAction(StockTransportBillForm form) : base(form) { }

        public StockTransportBillAction() { }

        protected override StockTransportBillForm CreateForm()
        {
            return GamlReader.LoadForm<StockTransportBillForm>("Stock/StockTransportBill.gaml");
        }
    }
}
