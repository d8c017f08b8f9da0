// written after the ask-price bills: the action that PriceQueryBillForm wires and that stands in no file
using System;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaServer.Vch.Proxy;
using Galbenia.Windows.Common;
using CarpaClient.Plug;
using SelneFen.Vch;

namespace CarpaClient.Vch
{
    /// <summary>
    /// 询价单 (page ~/Vch/PriceQueryBill.gaml)
    /// </summary>
    public class PriceQueryBillAction : GoodsBillAction<PriceQueryBillForm, PriceQueryBillServiceProxy>
    {
        public PriceQueryBillAction(PriceQueryBillForm form)
            : base(form)
        {
        }

        public PriceQueryBillAction()
        {
        }

        protected override PriceQueryBillForm CreateForm()
        {
            return GamlReader.LoadForm<PriceQueryBillForm>("Vch/PriceQueryBill.gaml");
        }

        /// <summary>载入询价单 (SaleOrderBillAction's doLoadOrder).</summary>
        public void doLoadOrder(object sender, EventArgs e)
        {
            LoadOwnBill(Service.LoadOrderBill);
        }
    }
}
