/*
 * Runs a paged supplier report through the base class's report query wrapper, using fields the
 * user chose. Before each page of rows, the field lists are rebuilt from the comma-separated
 * ddistdetailfield value. Names containing qty become quantity fields, names containing total or
 * money become total fields, and btypeid is always the dimension. The summary totals only those
 * chosen columns that also appear in a fixed list, and returns an empty table when none do.
 */
namespace CarpaServer.Report
{
    using Galbenia.Web.Script;
    using Galbenia.XiWa.Script;
    using CarpaServer.DbPage;
    using System;
    using System.Data;

    [Serializable, DelayQuery]
    public class SupplierTimeAnalyseDataSource : SpDrpDbPagerDataSource, CarpaServer.SysUtils.IReportTemplate
    {
        #region IReportTemplate 成员

        public IHashObject ReportPowerList
        {
            get
            {
                //打印预览 UserLimit.GYSGHZSFX_DY
                //打印 UserLimit.GYSGHZSFX_DY
                //查看采购成本价 UserLimit.GYSGHZSFX_CBCK
                IHashObject reportPower = new HashObject();
                reportPower.Add("ReportPrintEnable", UserLimit.GYSGHZSFX_DY);
                reportPower.Add("GYSGHZSFX_CBCK", UserLimit.GYSGHZSFX_CBCK);

                return reportPower;
            }
        }

        #endregion


        public SupplierTimeAnalyseDataSource()
            : base(AppUtils.UserInfo.ConnectionString)
        {
        }

        public override object GetQueryParams()
        {
            return base.GetQueryParams();
        }

        protected override DataTable DoQuery(DbHelper dbHelper, int first, int count)
        {
            // The hash returned by QueryParams drives the field setup. GetSummary reads
            // ddistdetailfield from the same call.
            InitField(QueryParams(queryParams));
            using (DbHelper dbHelper1 = AppUtils.CreateDbHelper())
            {
                global::CarpaClient.SysUtils.ReportQueryWrapper reportQueryWrapper = GetReportQueryWrapper(true);
                // Converts the zero-based first and count into a one-based range: first 40 and
                // count 20 give records 41 to 60.
                reportQueryWrapper.AddDataRecodeRange(first + 1, first + count);
                return reportQueryWrapper.ExecuteDataProc(dbHelper1);
            }
        }

        protected override int GetItemsCount()
        {
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                global::CarpaClient.SysUtils.ReportQueryWrapper reportQueryWrapper = GetReportQueryWrapper(true);
                return reportQueryWrapper.ExecuteDataCountProc(dbHelper);
            }
        }

        protected override DataTable GetSummary()
        {
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                // Lowercasing the value and wrapping it in commas makes only whole names match.
                // For example, ",qty," is found in ",qty,total," but not in ",delayqty,".
                string strAvailableField = "," + QueryParams(queryParams).GetValue<string>("ddistdetailfield", "").ToLower() + ",";
                string[] ZHCountField = { "qty", "total", "toqty", "tototal", "delayqty", "delaytotal", "stopqty", "stoptotal", "completeqty", "completetotal", "paymoney", "nopaymoney" };//支持合计的字段
                string SummaryField = "";
                // The field order follows this fixed list, not the user's order. A choice of
                // "Total,Qty" gives "qty,total,".
                foreach (var field in ZHCountField)//检查用户选择的合计字段是否在指定的合计字段列表中
                {//如果存在则要求服务器合计
                    if (strAvailableField.Contains("," + field + ","))
                        SummaryField += field + ",";
                }
                if (string.IsNullOrEmpty(SummaryField))//没有要求合计的字段，则直接返回一个空的数据表
                    return new System.Data.DataTable();

                global::CarpaClient.SysUtils.ReportQueryWrapper reportQueryWrapper = GetReportQueryWrapper(true);
                // RemoveEmptyEntries drops the empty piece left after the trailing comma.
                reportQueryWrapper.AddSummaryParam(SummaryField.Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries));
                return reportQueryWrapper.ExecuteDataSummaryProc(dbHelper);
            }
        }

        //初始化字段
        private void InitField(IHashObject queryData)
        {
            //拆分条件
            ClearDimensionField();
            ClearAssistantKeyFields();
            ClearOtherFields();
            ClearQtyFields();
            ClearTotalFields();
            ClearMasterSortField();

            string distdeatil = queryData.GetValue<string>("ddistdetailfield", "");
            string[] strdetail = distdeatil.Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries);
            foreach (string item in strdetail)
            {
                // Matching is by substring and ignores case, and qty is checked first. So a name
                // containing both qty and total becomes a quantity field only, and a name with
                // none of the three words is skipped. Names are added in their original case.
                if (item.ToLower().IndexOf("qty") != -1)
                {
                    AddQtyField(item);
                    continue;
                }
                if (item.ToLower().IndexOf("total") != -1 || item.ToLower().IndexOf("money") != -1)
                {
                    AddTotalField(item);
                    continue;
                }
            }
            AddDimensionField("btypeid");
            SetDefaultSubTotalField("btypeid_busercode");
        }
    }
}
