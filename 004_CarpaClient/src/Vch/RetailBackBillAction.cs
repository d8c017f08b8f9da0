// written after RetailBillAction: the action that RetailBackBillForm wires and that stands in no file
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
    /// 零售退货单 (page ~/Vch/RetailBackBill.gaml)
    /// </summary>
    public class RetailBackBillAction : GoodsBillAction<RetailBackBillForm, RetailBackBillServiceProxy>
    {
        public RetailBackBillAction(RetailBackBillForm form)
            : base(form)
        {
        }

        public RetailBackBillAction()
        {
        }

        protected override RetailBackBillForm CreateForm()
        {
            return GamlReader.LoadForm<RetailBackBillForm>("Vch/RetailBackBill.gaml");
        }

        /// <summary>页面加载后通知服务 (RetailBillAction's doLoaded).</summary>
        public void doLoaded(object sender, EventArgs e)
        {
            Service.getLoadedData(() => { });
        }

        public void doSaleBackKtypeChange(object sender, EventArgs e)
        {
            BackKtypeChange(sender, e, Service.GetKtypeInfo);
        }

        /// <summary>收款账户改变: the bill is marked changed, as RetailBillAction's doEUserChange does.</summary>
        public void doDataChangeNew(object sender, EventArgs e)
        {
            doDataChange(sender, e);
        }
    }
}
