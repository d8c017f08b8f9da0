// Written after the bill action of its pair (SaleGoodsExchangeBillAction) on GoodsBillAction, with the handlers its form wires that GoodsBillAction does not hold.
using System;
using System.Collections;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaServer.Vch.Proxy;
using CarpaClient.Plug;
using Galbenia.Windows.Common;

namespace CarpaClient.Vch
{
    /// <summary>
    /// 生产拆装单 (menu LIMIT_PRODUCT, page ~/Vch/PacketBill.gaml, bill type 16): a goods bill on GoodsBillAction with an out grid (GridOut) and an in grid (GridIn), the twin of the exchange bills (SaleGoodsExchangeBillAction).
    /// Production templates are picked in ProduceModelSelectorAction and loaded by the proxy's LoadProduceModel.
    /// </summary>
    public class PacketBillAction : CarpaClient.Vch.GoodsBillAction<PacketBillForm, PacketBillServiceProxy>
    {
        public PacketBillAction(PacketBillForm form) : base(form) { }

        public PacketBillAction() { }

        protected override PacketBillForm CreateForm()
        {
            return GamlReader.LoadForm<PacketBillForm>("Vch/PacketBill.gaml");
        }

        /// <summary>
        /// 计算成本价：出库表格各行按出库仓库取成本单价与金额(GetCost)。
        /// </summary>
        public void doCaclPrice(object sender, EventArgs e)
        {
            IList details = Form.GridOut.SaveData();
            if (UIUtils.CheckAlert(details == null || details.Count == 0, "请选择商品！")) return;
            Service.GetCost(details, result =>
            {
                Form.GridOut.DataSource = result;
            });
        }

        /// <summary>
        /// 调入配方：在配方选择页选中配方与套数，组装或拆卸的明细由 LoadProduceModel 按出入库仓库取回，分入出库、入库表格。
        /// </summary>
        public void doLoadProduceModel(object sender, EventArgs e)
        {
            ProduceModelSelectorAction action = ObjectFactory.Create<ProduceModelSelectorAction>(typeof(ProduceModelSelectorAction));
            action.Form.Ok += (sender1, e1) =>
            {
                IHashObject para = action.ReturnRowData;
                if (para == null) return;
                para["instock"] = Form.StockIn.Value;
                para["outstock"] = Form.StockOut.Value;
                Service.LoadProduceModel(para, result =>
                {
                    Form.GridIn.DataSource = result["detailsin"] as IList;
                    Form.GridOut.DataSource = result["detailsout"] as IList;
                });
            };
            action.ExecuteModal();
        }

        /// <summary>
        /// 套打明细：按所在表格标明出库、入库(SaleGoodsExchangeBillAction.doInitReportDetailData)。
        /// </summary>
        public void doInitReportDetailData(object sender, ReportInitDetailDataEventArgs e)
        {
            e.Data["gridtype"] = (e.Grid == Form.GridOut ? "出库" : "入库");
        }

        /// <summary>
        /// 导入单据明细：加到正在录入的表格(出库或入库，未录入时为出库表格)。
        /// </summary>
        public void doImportBill(object sender, EventArgs e)
        {
            IHashObject para = new HashObject();
            para["stypeid"] = Form.Subsite.Value;
            ImportBillDetails(currentGrid == Form.GridIn ? (DataGrid)Form.GridIn : Form.GridOut, para);
        }

        /// <summary>
        /// 多条码打印：入库表格(组装、拆卸所得商品)的条码。
        /// </summary>
        public void doMulBarPrint(object sender, EventArgs e)
        {
            PrintBillBarcodes(Form.GridIn.SaveData(), Form.BillDate, Form.Subsite.Value, Form.Subsite.Text);
        }
    }
}
