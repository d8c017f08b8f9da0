// written after SaleBillAction and BuyBackBillAction: the action that SaleBackBillForm wires and that stands in no file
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
    /// 销售退货单 (page ~/Vch/SaleBackBill.gaml)
    /// </summary>
    public class SaleBackBillAction : GoodsBillAction<SaleBackBillForm, SaleBackBillServiceProxy>
    {
        public SaleBackBillAction(SaleBackBillForm form)
            : base(form)
        {
        }

        public SaleBackBillAction()
        {
        }

        protected override SaleBackBillForm CreateForm()
        {
            return GamlReader.LoadForm<SaleBackBillForm>("Vch/SaleBackBill.gaml");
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

        /// <summary>导入 through the sale return's import template (DraftBillCxAction's, bill type 45).</summary>
        public void doImport(object sender, EventArgs e)
        {
            ImportTemplateRows("销售退货单导入模板.xml");
        }

        /// <summary>期初未结算销售退货单导入 (BuyBackBillAction's ImportData).</summary>
        public void ImportData(object sender, EventArgs e)
        {
            SendImportTemplate(Service.IfValidateAccount(), "期初未结算销售退货单导入模板.xml");
        }
    }
}
