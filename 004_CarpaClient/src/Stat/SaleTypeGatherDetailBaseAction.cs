namespace CarpaClient.Stat
{
    using System;
    using System.Collections;
    using Galbenia.Windows.Controls;
    using Carpa.Collections;
    using Galbenia.Windows.Gaml;
    using CarpaServer.Stat.Proxy;
    using SelneFen.Stat;

    /// <summary>
    /// 销售汇总明细表: the sales twin of StatTypeGatherDetailBaseAction (its branch for input types
    /// other than "G"/"J"), which the sales statistics line and list pages open with their query
    /// (SaleTypeGatherDetailBaseService).
    /// </summary>
    public class SaleTypeGatherDetailBaseAction : ReportBasePager<SaleTypeGatherDetailBaseForm, SaleTypeGatherDetailBaseServiceProxy>
    {
        private Stat statClient;

        public SaleTypeGatherDetailBaseAction(SaleTypeGatherDetailBaseForm form) : base(form)
        {
        }

        public SaleTypeGatherDetailBaseAction() : base()
        {
        }

        protected override SaleTypeGatherDetailBaseForm CreateForm()
        {
            return GamlReader.LoadForm<SaleTypeGatherDetailBaseForm>("Stat/SaleTypeGatherDetailBase.gaml");
        }

        public override void Initialize()
        {
            base.Initialize();
            statClient = new Stat();
            Form.inputType.Value = PageParams.GetValue<string>("inputType", "");
            Form.Title = "销售汇总明细表";
            Form.lblReport.Text = "销售汇总明细表";
            Form.tReport.ReportName = "销售汇总明细表";
            Form.lblData.Text = "(" + PageParams.GetValue<string>("startDate") + "至" + PageParams.GetValue<string>("endDate") + ")";
            Form.btnRed.Text = PageParams.GetValue<string>("chkRed", "") == "0" ? "显示红冲单据" : "不显示红冲单据";
            // As the twin: the bill-type set follows PageParams "billType", "G"/"J" the purchase set.
            Form.billType.Value = PageParams.GetValue<string>("billType", "") == "G" || PageParams.GetValue<string>("billType", "") == "J" ? "34,6,145,161" : "11,141,45,305,160";
            Column stype = Form.grid.FindColumn("StypeID");
            if (stype != null)
                stype.IsVisible = SysData.IfSType;
            // As the twin: cost and margin columns are masked without cost-price permission.
            foreach (string column in new string[] { "costprice", "sumcosttotal", "maoli", "maolilu" })
            {
                Column gridColumn = Form.grid.FindColumn(column);
                if (gridColumn != null)
                    gridColumn.ReplaceText = Limit.LIMIT_CHECKCOSTPRICE ? "" : "****";
            }
            // The columns the server shows or hides by the operator's sale-order rights.
            foreach (string column in new string[] { "sum_qty", "price", "saletotal", "salediscounttotal", "saleprice", "salediscountprice", "sum_total", "sum_taxtotal", "taxge", "costprice", "sum_costTotal", "sum_maoli", "sum_maolilu", "pricetotal", "advantagetotal", "sharefee" })
            {
                Column gridColumn = Form.grid.FindColumn(column);
                if (gridColumn != null && ServerContext[column + "Visible"] != null)
                    gridColumn.IsVisible = Convert.ToBoolean(ServerContext[column + "Visible"]);
            }
        }

        public override bool ExportLimit()
        {
            return Limit.LIMIT_GOODS_SALE_STAT_EXPORT;
        }

        public override bool PrintLimit()
        {
            return Limit.LIMIT_GOODS_SALE_STAT_PRINT;
        }

        /// <summary>
        /// Once the page's rows and summary are in, numbers the rows with an empty bname1 from the
        /// page's first item index on (the bill rows); the other rows get a blank number.
        /// </summary>
        public void doSummaryLoaded(object sender, EventArgs e)
        {
            DataGrid grid = (DataGrid)sender;
            int no = grid.Pager.PageItemIndex + 1;
            IList list = grid.DataSource;
            if (list == null)
                return;
            foreach (IHashObject hash in list)
            {
                if (string.IsNullOrEmpty(hash["bname1"] as string))
                {
                    hash["newRowNo"] = no.ToString();
                    no++;
                }
                else
                {
                    hash["newRowNo"] = string.Empty;
                }
            }
        }

        public void doShowBill(object sender, EventArgs e)
        {
            IHashObject objData = Form.grid.SelectedRowData;
            if (objData == null) return;
            if (objData.GetValue<int>("billtype") != 0)
                new ShowBillTraveler(EShowBillModel.AuditBill).ShowBill(Form.grid, 0);
            else
                Galbenia.Windows.Common.MessageBox.Show("请选择具体单据!");
        }

        public void doRowRendering(object sender, DataGridRowRenderingEventArgs e)
        {
            new ShowRowRenderingTraveler().ShowRowRendering(sender, e);
        }

        public void doRowMouseEnter(object sender, DataGridRowMouseEnterEventArgs e)
        {
            AppUtils.SetGatherTip(sender, e);
        }

        /// <summary>As the twin: the print takes no master data beyond the grid's.</summary>
        public void doGetReportMasterData(object sender, ReportGetMasterDataEventArgs e)
        {
        }

        public void doRed(object sender, EventArgs e)
        {
            IHashObject refreshParams = new HashObject();
            if (Form.grid.Pager.QueryParams.GetValue<int>("chkRed") == 1)
            {
                Form.btnRed.Text = "显示红冲单据";
                refreshParams["chkRed"] = 0;
            }
            else
            {
                Form.btnRed.Text = "不显示红冲单据";
                refreshParams["chkRed"] = 1;
            }
            Form.grid.Pager.Refresh(refreshParams);
        }

        public void doBillType(object sender, EventArgs e)
        {
            statClient.doBillType(Form);
        }

        public void doFilter(object sender, EventArgs e)
        {
            // As the twin: "J" filters by supplier (gtype), "G" and the rest by product.
            string inputType = Form.PageParams.GetValue<string>("inputType").ToUpper();
            string v = "ptype";
            switch (inputType)
            {
                case "B":
                    v = "btype";
                    break;
                case "E":
                    v = "employee";
                    break;
                case "K":
                    v = "stock";
                    break;
                case "J":
                    v = "gtype";
                    break;
                case "A":
                    v = "AreaType";
                    break;
            }
            new FilterTraveler(v).FilterGather(Form.grid);
        }

        public void doOrder(object sender, EventArgs e)
        {
            string orderBy = "按日期排序,按单据编号排序,按单据类型排序,按单据真实过账顺序排序";
            string fldsA = "ByDate_a,ByBillNo_a,ByBillType_a,ByBillID_a";
            string fldsD = "ByDate_d,ByBillNo_d,ByBillType_d,ByBillID_d";
            string states = "0,1,2,3";
            new SortMoreTraveler(orderBy, fldsA, fldsD, states, "选中即按升序排列", "1", "", "1").Sort(Form.grid);
        }
    }
}
