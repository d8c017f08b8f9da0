// written after WtBackBillAction: the action that WtSendBillForm wires and that stands in no file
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
    /// 委托代销发货单 (page ~/Vch/WtSendBill.gaml)
    /// </summary>
    public class WtSendBillAction : GoodsBillAction<WtSendBillForm, WtSendBillServiceProxy>
    {
        public WtSendBillAction(WtSendBillForm form)
            : base(form)
        {
        }

        public WtSendBillAction()
        {
        }

        protected override WtSendBillForm CreateForm()
        {
            return GamlReader.LoadForm<WtSendBillForm>("Vch/WtSendBill.gaml");
        }

        /// <summary>页面加载后通知服务 (RetailBillAction's doLoaded).</summary>
        public void doLoaded(object sender, EventArgs e)
        {
            Service.getLoadedData(() => { });
        }

        /// <summary>载入销售订单 (SaleBillAction's doLoadOrder, order type 300).</summary>
        public void doLoadOrder(object sender, EventArgs e)
        {
            LoadOrders("300", Service.LoadOrderBill);
        }

        /// <summary>导入 through the consignment dispatch's import template (DraftBillCxAction's, bill type 140).</summary>
        public void doImport(object sender, EventArgs e)
        {
            ImportTemplateRows("委托代销发货单导入模板.xml");
        }

        /// <summary>物流公司: the typed text is kept as the display value (doExpDataChange's rule).</summary>
        public void doTransportDataChange(object sender, EventArgs e)
        {
            SelectorEdit editor = (SelectorEdit)sender;
            (Form.DataSource as IHashObject)[editor.DisplayField] = editor.Text;
        }

        /// <summary>Enter in 物流公司: the carriers are searched (doCarriageUnitEnterPress).</summary>
        public void doTransportEnterPress(object sender, EnterPressEventArgs e)
        {
            doCarriageUnitEnterPress(sender, e);
        }

        /// <summary>物流公司选中: the bill is marked changed.</summary>
        public void doTransportSelected(object sender, SelectorSelectedEventArgs e)
        {
            doDataChange(sender, e);
        }
    }
}
