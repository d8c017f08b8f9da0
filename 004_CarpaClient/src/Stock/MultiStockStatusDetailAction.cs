using System;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaServer.Stock.Proxy;

namespace CarpaClient.Stock
{
    /// <summary>
    /// 多仓库库存状况明细: the detail report MultiStockStatusLineAction and MultiStockStatusListAction
    /// drill into (DetailTraveler by typeid); as the stock status detail (StockStatusDetailAction) it
    /// opens the selected row's bill, shows the row's tips and sorts by date, code, type or posting.
    /// </summary>
    public class MultiStockStatusDetailAction : ReportBasePager<MultiStockStatusDetailForm, MultiStockStatusDetailServiceProxy>
    {
        public override void Initialize()
        {
            CsShowIndex = true;
            CsShowDetail = true;
            base.Initialize();
            Form.startdateLb.Text = PageParams.GetValue<string>("startdate", "");
            Form.enddateLb.Text = PageParams.GetValue<string>("enddate", "");
            Form.curTotalLb.ReplaceText = Limit.LIMIT_CHECKCOSTPRICE ? "" : "****";
        }

        public override bool ExportLimit()
        {
            return Limit.LIMIT_MUTI_GOODS_SEAL_EXPORT;
        }

        public override bool PrintLimit()
        {
            return Limit.LIMIT_MUTI_GOODS_SEAL_PRINT;
        }

        public void doSort(object sender, EventArgs e)
        {
            new SortMoreTraveler("按日期排序,按单据编号排序,按单据类型排序,按单据真实过账顺序排序", "ByDate_a,ByBillNo_a,ByBillType_a,ByBillID_a",
                "ByDate_d,ByBillNo_d,ByBillType_d,ByBillID_d", "0,1,2,3", "选中即按升序排列", "1", "显示红冲单据", "0").Sort(Form.grid);
        }

        public void doShowBill(object sender, EventArgs e)
        {
            var row = Form.grid.SelectedRowData;
            if (row == null) return;
            if (row.GetValue<string>("btypeid", "") == "****")
                UIUtils.CheckError(true, "您没有本单据中往来单位的多级权限范围，不允许打开查看！");
            new ShowBillTraveler(EShowBillModel.AuditBill).ShowBill(Form.grid, 0);
        }

        public void doRowMouseEnter(object sender, DataGridRowMouseEnterEventArgs e)
        {
            new SetTipDetailTraveler().Set(sender, e);
        }

        public MultiStockStatusDetailAction(MultiStockStatusDetailForm form)
            : base(form)
        { }

        public MultiStockStatusDetailAction()
        { }

        protected override MultiStockStatusDetailForm CreateForm()
        {
            return GamlReader.LoadForm<MultiStockStatusDetailForm>("Stock/MultiStockStatusDetail.gaml");
        }
    }
}
