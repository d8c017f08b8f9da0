// Written after the bill action of its pair (AllotBillAction) on GoodsBillAction, with the handlers its form wires that GoodsBillAction does not hold (its page has no same-warehouse box; the hotkeys go to the GoodsBillAction pages of the same purpose, as SaleOrderBillAction's).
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

        /// <summary>
        /// 实时库存(AllotBillAction.doStockInTimeQty)
        /// </summary>
        public void doStockInTimeQty(object sender, EventArgs e)
        {
            if (Form.StockQtyInTime.IsVisible)
            {
                doStockQtyInTimeForDb(sender, e);
            }
        }

        /// <summary>
        /// 出货、入货仓库改变：表格各行改为新仓库，再按仓库重取单据编号(AllotBillAction.doKtypeChangeNew)。
        /// </summary>
        public void doKtypeChangeNew(object sender, EventArgs e)
        {
            ChangeGridKtype((SelectorEdit)sender);
            doKtypeChange(sender, e);
        }

        /// <summary>
        /// 表格出货仓库改变(AllotBillAction.doGridStypeStockChange)
        /// </summary>
        public void doGridStypeStockChange(object sender, ColumnChangeEventArgs e)
        {
            doGridStockChange(sender, e);
        }

        /// <summary>
        /// 表格入货仓库改变：入库货位取该仓库的默认货位(AllotBillAction.doGridInStockChange)。
        /// </summary>
        public void doGridInStockChange(object sender, ColumnChangeEventArgs e)
        {
            IHashObject rowData = Form.Grid.SelectedRowData;
            if (rowData == null) return;
            if (string.IsNullOrEmpty(Convert.ToString(e.Value)))
            {
                rowData["incargoid"] = 0;
                rowData["cargofullnamein"] = "";
            }
            else
            {
                IHashObject cargo = Service.GetRowInCargoSpace(e.Value.ToString());
                rowData["incargoid"] = cargo.GetValue<int>("cargoid", 0);
                rowData["cargofullnamein"] = cargo.GetValue<string>("fullname", "");
            }
            Form.Grid.ModifySelectedRowData(rowData);
        }

        /// <summary>
        /// 货位改变：通用货位栏随出库货位(AllotBillAction.DoCargoInfoChange)。
        /// </summary>
        public void DoCargoInfoChange(object sender, ColumnChangeEventArgs e)
        {
            doCargoInfoChange(sender, e);
            IHashObject rowData = Form.Grid.FindRowData(e.RowIndex);
            if (rowData == null) return;
            rowData["cargoid"] = rowData.GetValue<string>("outcargoid", null);
            rowData["cargofullname"] = rowData.GetValue<string>("cargofullnameout", null);
        }

        #region 快捷键

        /// <summary>
        /// 此快捷键各单据都不做事(AllotBillAction、SaleOrderBillAction、BuyBillAction.doBdMl)。
        /// </summary>
        public void doBdMl(object sender, EventArgs e)
        {
        }

        /// <summary>价格查看</summary>
        public void doJgck(object sender, EventArgs e)
        {
            doPmPriceInfo(sender, e);
        }

        /// <summary>商品详情</summary>
        public void doPjxq(object sender, EventArgs e)
        {
            DoPtypeDetailClick(sender, e);
        }

        /// <summary>条码核对</summary>
        public void doTmhd(object sender, EventArgs e)
        {
            DoContrastClick(sender, e);
        }

        /// <summary>库存分布</summary>
        public void doKcfb(object sender, EventArgs e)
        {
            doStockDistribute(sender, e);
        }

        /// <summary>虚拟库存询价</summary>
        public void doXnkcxj(object sender, EventArgs e)
        {
            doHistoryKcXj(sender, e);
        }

        /// <summary>历史销售情况</summary>
        public void doLsxsqk(object sender, EventArgs e)
        {
            doShowHisSaleInfo(sender, e);
        }

        /// <summary>历史报价</summary>
        public void doLsbj(object sender, EventArgs e)
        {
            doHistoryBj(sender, e);
        }

        #endregion

        /// <summary>
        /// 导入单据明细(AllotBillAction.doImportBill 的来源单据与分支机构)
        /// </summary>
        public void doImportBill(object sender, EventArgs e)
        {
            IHashObject para = new HashObject();
            para["stypeid"] = Form.Subsite.Value;
            para["db"] = "1";
            para["issale"] = "2";
            ImportBillDetails(Form.Grid, para);
        }

        /// <summary>
        /// 导入Excel明细(AllotBillAction.doImport；变价调拨单的单据类型与导入模板同 DeliveryBackBillAction.doImport)
        /// </summary>
        public void doImport(object sender, EventArgs e)
        {
            ImportAllotDetails("21", "变价调拨单.xml", string.Empty, doKtypeChangeNew);
        }
    }
}
