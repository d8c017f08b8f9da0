// Written after the bill action of its pair (SaleInvoiceBillAction) on GoodsBillAction, with the handlers its form wires that GoodsBillAction does not hold.
using System;
using System.Collections;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaServer.Vch.Proxy;

namespace CarpaClient.Vch
{
    /// <summary>
    /// 维修销售发票 (menu LIMIT_QP_INVOICE_SALEBILL, page ~/Vch/WxSaleInvoiceBill.gaml, bill type 207): a goods bill on GoodsBillAction, the repair twin of the sale invoice bill.
    /// </summary>
    public class WxSaleInvoiceBillAction : CarpaClient.Vch.GoodsBillAction<WxSaleInvoiceBillForm, WxSaleInvoiceBillServiceProxy>
    {
        public WxSaleInvoiceBillAction(WxSaleInvoiceBillForm form) : base(form) { }

        public WxSaleInvoiceBillAction() { }

        protected override WxSaleInvoiceBillForm CreateForm()
        {
            return GamlReader.LoadForm<WxSaleInvoiceBillForm>("Vch/WxSaleInvoiceBill.gaml");
        }
    }
}
