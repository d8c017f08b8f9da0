/*
 * Prepares a query page and the data behind it. Initialize copies ids and names from the page
 * parameters into info, substituting "" when a key is missing or null, and defaults the dates
 * through AppUtils. It also loads the two dropdown sources, stores a data source holding the same
 * PageParams, and sets the masking text and print flag from UserLimit. On each query the data
 * source hands its DbHelper to a helper, which binds arguments to FZBtypeSaleAnalyseList_BS and
 * folds the supply amounts into qty and Total.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using System.Data;
using Galbenia.XiWa.Script;

namespace CarpaServer.SaleSystem
{
    public class UBtypeSaleAnalyseForLineService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();

            //设置默认参数---启用日期 当前日期
            string startdate = PageParams.ContainsKey("startdate") && PageParams["startdate"] != null ? PageParams["startdate"].ToString() : AppUtils.CheckMonthProcDate();
            // As with startdate, a missing or null enddate falls back to AppUtils, here through
            // GetCruDate.
            string enddate = PageParams.ContainsKey("enddate") && PageParams["enddate"] != null ? PageParams["enddate"].ToString() : AppUtils.GetCruDate();

            var info = new HashObject();

            // Each of these values is stored as a string, so info holds no null for these keys.
            info["ptypeid"] = PageParams.ContainsKey("ptypeid") && PageParams["ptypeid"] != null ? PageParams["ptypeid"].ToString() : "";
            info["pfullname"] = PageParams.ContainsKey("pfullname") && PageParams["pfullname"] != null ? PageParams["pfullname"].ToString() : "";
			
            info["etypeid"] = PageParams.ContainsKey("etypeid") && PageParams["etypeid"] != null ? PageParams["etypeid"].ToString() : "";
            info["efullname"] = PageParams.ContainsKey("efullname") && PageParams["efullname"] != null ? PageParams["efullname"].ToString() : "";
            info["ctypeid"] = PageParams.ContainsKey("ctypeid") && PageParams["ctypeid"] != null ? PageParams["ctypeid"].ToString() : "";
            info["cfullname"] = PageParams.ContainsKey("cfullname") && PageParams["cfullname"] != null ? PageParams["cfullname"].ToString() : "";
            info["ktypeid"] = PageParams.ContainsKey("ktypeid") && PageParams["ktypeid"] != null ? PageParams["ktypeid"].ToString() : "";
            info["kfullname"] = PageParams.ContainsKey("kfullname") && PageParams["kfullname"] != null ? PageParams["kfullname"].ToString() : "";
            info["btypeid"] = PageParams.ContainsKey("btypeid") && PageParams["btypeid"] != null ? PageParams["btypeid"].ToString() : "";
            info["bfullname"] = PageParams.ContainsKey("bfullname") && PageParams["bfullname"] != null ? PageParams["bfullname"].ToString() : "";
            info["dtypeid"] = PageParams.ContainsKey("dtypeid") && PageParams["dtypeid"] != null ? PageParams["dtypeid"].ToString() : "";
            info["dfullname"] = PageParams.ContainsKey("dfullname") && PageParams["dfullname"] != null ? PageParams["dfullname"].ToString() : "";

            info["startdate"] = startdate;
            info["enddate"] = enddate;

            info["optypeid"] = PageParams.ContainsKey("optypeid") && PageParams["optypeid"] != null ? PageParams["optypeid"].ToString() : "";
            info["opid"] = PageParams.ContainsKey("opid") && PageParams["opid"] != null ? PageParams["opid"].ToString() : "";
            Context["ddlOpTypeSource"] = SalePageHelper.GetOpTypeBy13();
            // optypeid and ctypeid were stored as strings just above, so these ToString calls
            // cannot hit null.
            Context["ddlOpSource"] = SalePageHelper.GetOperationListByOp(info["optypeid"].ToString(), info["ctypeid"].ToString());
            Context["info"] = info;
            // The data source receives PageParams itself, not info, so the date defaults and ""
            // substitutions above never reach queryParams.
            Context["UBtypeSaleAnalyseForLineDataSource"] = new UBtypeSaleAnalyseForLineDataSource(this.PageParams);
            //***价格,成本权限****
            Context["ReplaceText"] = UserLimit.KHXSFX_CBCK ? "" : "****";
            //打印权限
            Context["enablePrint"] = UserLimit.KHXSFX_DY;
        }

        [WebMethod]
        public IList GetOperationList(string opType, string branchId)
        {
            // Makes the same call Initialize uses, with branchId taking the place of ctypeid.
            return SalePageHelper.GetOperationListByOp(opType, branchId);
        }

    }

    [DelayQuery]
    [Serializable]
    public class UBtypeSaleAnalyseForLineDataSource : XWDbPagerDataSource
    {
        public UBtypeSaleAnalyseForLineDataSource(IHashObject pageParams)
            : base(AppUtils.UserInfo.ConnectionString)
        {
            // queryParams is the object whose keys the helper reads when DoQuery runs.
            queryParams = pageParams;
        }

        protected override DataTable DoQuery(DbHelper dbHelper)
        {
            // A new helper is built for each query and shares the DbHelper supplied by the base
            // class.
            UBtypeSaleAnalyseForLineDataSourceHelper helper = new UBtypeSaleAnalyseForLineDataSourceHelper(dbHelper);
            return helper.DoQuery(queryParams);
        }
        /// <summary>
        /// The qty and Total columns summed here already include the supply amounts added by
        /// FormatData.
        /// </summary>
        public override void AddSummaryItems(SummaryItemCollection items)
        {
            items.Add("qty");
            items.Add("Total");
            items.Add("BSumQty");
            items.Add("BSumTotal");
            items.Add("Sqty");
            items.Add("STotal");
            items.Add("CostTotal");
            items.Add("Profittotal");
        }
    }

    public class UBtypeSaleAnalyseForLineDataSourceHelper
    {
        /// <summary>
        /// The helper only borrows this DbHelper and never disposes it.
        /// </summary>
        private DbHelper dbHelper;
        public UBtypeSaleAnalyseForLineDataSourceHelper(DbHelper dbHelper)
        {
            this.dbHelper = dbHelper;
        }
        public DataTable DoQuery(IHashObject queryParams)
        {
            dbHelper.AddParameter("@szPtypeId", queryParams["ptypeid"]);
            dbHelper.AddParameter("@szKtypeid", queryParams["ktypeid"]);
            dbHelper.AddParameter("@szBtypeid", queryParams["btypeid"]);
            dbHelper.AddParameter("@szBeginData", queryParams["startdate"]);
            dbHelper.AddParameter("@szEndData", queryParams["enddate"]);
            // The attrib, Assist and ifstop arguments are fixed values and do not come from the
            // page.
            dbHelper.AddParameter("@attrib1", -1);
            dbHelper.AddParameter("@attrib2", -1);
            dbHelper.AddParameter("@attrib3", -1);
            dbHelper.AddParameter("@attrib4", -1);
            dbHelper.AddParameter("@Assist1TypeID", 1);
            dbHelper.AddParameter("@Assist2TypeID", 2);
            dbHelper.AddParameter("@Assist3TypeID", 3);
            dbHelper.AddParameter("@Assist4TypeID", 4);
            dbHelper.AddParameter("@ifstop", 0);
            dbHelper.AddParameter("@Etypeid", queryParams["etypeid"]);
            dbHelper.AddParameter("@Dtypeid", queryParams["dtypeid"]);
            // The branch argument is taken from ctypeid.
            dbHelper.AddParameter("@branchid", queryParams["ctypeid"]);
            dbHelper.AddParameter("@OperatorId", AppUtils.UserInfo.UserID.ToString());
            // An empty or missing opid is sent as "0"; for example "" becomes "0" while "7" stays
            // "7".
            dbHelper.AddParameter("@OpID", string.IsNullOrEmpty(queryParams.GetValue<string>("opid")) ? "0" : queryParams.GetValue<string>("opid", "0"));
            // The procedure's table is returned only after FormatData has adjusted it.
            DataTable table=dbHelper.ExecuteProcedure("FZBtypeSaleAnalyseList_BS");
            return FormatData(table);
        }
        private DataTable FormatData(DataTable table)
        {

            // A DBNull in any of the four columns makes Convert.ToDecimal throw
            // InvalidCastException, which stops the whole query.
            foreach (DataRow row in table.Rows)
            {
                // For example, qty 5 with SupplyQty 2 becomes 7, while SupplyQty and SupplyTotal
                // stay unchanged in the row.
                row["qty"] = Convert.ToDecimal(row["qty"]) + Convert.ToDecimal(row["SupplyQty"]);
                row["Total"] = Convert.ToDecimal(row["Total"]) + Convert.ToDecimal(row["SupplyTotal"]);
            }
            return table;
        }
    }
}
