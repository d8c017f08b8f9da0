using System;

using CarpaServer.Stock.Proxy;
using Galbenia.Windows.Gaml;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Carpa.Collections;

namespace CarpaClient.Stock
{
    /// <summary>
    /// 实物库存明细表：实物库存的分布/线性表打开（FactStocksListAction、FactStocksLineAction 的明细），
    /// 写法同存货进销存明细表 StockStatusDetailAction
    /// </summary>
    public class FactStocksDetailAction : ReportBasePager<FactStocksDetailForm, FactStocksDetailServiceProxy>
    {
        public override void Initialize()
        {
            CsShowIndex = true;
            CsShowDetail = true;

            base.Initialize();

            Form.stocklb.Text = PageParams.GetValue<string>("ktypeid", "") == "" ? "全部仓库" : PageParams.GetValue<string>("ktypename", "");

            foreach (string field in new string[] { "costprice", "ncosttotal", "lefttotal" })
            {
                Column column = Form.grid.FindColumn(field);
                if (column != null)
                    column.ReplaceText = Limit.LIMIT_CHECKCOSTPRICE ? "" : "****";
            }
            Column recprice = Form.grid.FindColumn("recprice");
            if (recprice != null)
                recprice.ReplaceText = Limit.LIMIT_CHECKRECPRICE ? "" : "****";
            Column stypeid = Form.grid.FindColumn("stypeid");
            if (stypeid != null && !SysData.IfSType)
                stypeid.IsVisible = false;
        }

        public override bool ExportLimit()
        {
            return Limit.LIMIT_GOODS_SEARCH_DETAIL_EXPORT;
        }

        public override bool PrintLimit()
        {
            return Limit.LIMIT_GOODS_SEARCH_DETAIL_PRINT;
        }

        /// <summary>
        /// 设置表格排序（同 StockStatusDetailAction.doSort）
        /// </summary>
        public void doSort(object sender, EventArgs e)
        {
            string displayItems = "按日期排序,按单据编号排序,按单据类型排序,按单据真实过账顺序排序";
            string items = "ByDate_a,ByBillNo_a,ByBillType_a,ByBillID_a";
            string itemsDesc = "ByDate_d,ByBillNo_d,ByBillType_d,ByBillID_d";
            string itemsType = "0,1,2,3";

            string checkboxLabel = "选中即按升序排列";
            string checkboxValue = "1";
            string checkboxLabel0 = "显示红冲单据";
            string checkboxValue0 = "0";

            new SortMoreTraveler(displayItems, items, itemsDesc, itemsType, checkboxLabel, checkboxValue, checkboxLabel0, checkboxValue0).Sort(Form.grid);
        }

        public void doShowBill(object sender, EventArgs e)
        {
            var row = Form.grid.SelectedRowData;
            if (row == null) return;
            if (Convert.ToString(row["btypeid"]) == "****")
                UIUtils.CheckError(true, "您没有本单据中往来单位的多级权限范围，不允许打开查看！");
            new ShowBillTraveler(EShowBillModel.AuditBill).ShowBill(Form.grid, 0);
        }

        public void doRowMouseEnter(object sender, DataGridRowMouseEnterEventArgs e)
        {
            new SetTipDetailTraveler().Set(sender, e);
        }

        public void doRowRendering(object sender, DataGridRowRenderingEventArgs e)
        {
            new ShowRowRenderingTraveler().ShowRowRendering(sender, e);
        }

        /// <summary>
        /// 表格的布局配置（同 StockStatusDetailAction 的非虚拟库存）
        /// </summary>
        public void DoLoading(object sender, EventArgs e)
        {
            Form.grid.ConfigID = 1;
        }

        public FactStocksDetailAction(FactStocksDetailForm form)
            : base(form)
        { }

        public FactStocksDetailAction()
        { }

        protected override FactStocksDetailForm CreateForm()
        {
            return GamlReader.LoadForm<FactStocksDetailForm>("Stock/FactStocksDetail.gaml");
        }
    }
}
