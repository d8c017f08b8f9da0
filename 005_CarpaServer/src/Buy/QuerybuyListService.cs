/*
 * Serves the purchase statistics list page. Initialize fills the page Context with a title,
 * permission-based flags, two operation-type lists, the unit mode and a data source built from the
 * page parameters. When that data source runs DoQuery, it hands its DbHelper to
 * QuerybuyListDataSourceHelper, which maps the page parameters onto the FZQueryBuyList procedure
 * and returns the resulting table. Two web methods let the client run a stored procedure on demand
 * and get that procedure's return value back as an integer status.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using Galbenia.XiWa.Script;
using CarpaServer.SysUtils;
using CarpaServer;
using CarpaServer.vch;

namespace CarpaServer.Buy
{
    public class QuerybuyListService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();

            base.Context["title"] = "商品采购统计--列表";
            base.Context["AssisttypeList"] = AppUtils.GetAssisttype();//辅助属性
            base.Context["obj"] = base.PageParams;
            // The data source keeps the page parameters now and queries only when DoQuery is
            // called. Those parameters must carry every key QuerybuyListDataSourceHelper reads
            // with the indexer, such as ptypeid, StartDate, Enddate, otypeid1 to otypeid8 and
            // otypeParentId1 to otypeParentId8.
            base.Context["QuerybuyListDataSource"] = new QuerybuyListDataSource(this.PageParams);
            base.Context["enablePrint"] = UserLimit.SPCGTJ_DY;
            // When the permission flag is false the page gets "****" as the replacement text,
            // otherwise an empty string. The next entry applies the same rule to retail values
            // under UserLimit.SJQX_LSJ.
            base.Context["ReplaceText"] = UserLimit.SPCGTJ_CBCK ? "" : "****";
            base.Context["ShowRetail"] = UserLimit.SJQX_LSJ ? "" : "****";
            //退货操作类型
            base.Context["Opid2"] = VchServiceUtils_Config.GetOperationInfos(34, AppUtils.UserInfo.BranchID);
            //入库操作类型
            base.Context["Opid3"] = VchServiceUtils_Config.GetOperationInfos(6, AppUtils.UserInfo.BranchID);
            // Evaluated on every page load, which costs one database query.
            base.Context["IsMutiUnitMode"] = IsMutiUnitMode();
        }
        //判断是否是多单位模式
       private bool IsMutiUnitMode()
        {
           // Reads the goodsInputStyle row of SysData as an integer. Only a value of exactly 1
           // counts as multi-unit mode, so 0, 2 or any other integer yields false.
           using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                //判断是否是多单位模式
                string sql = "SELECT SubValue FROM dbo.SysData WHERE SubName = 'goodsInputStyle'";
                return dbHelper.ExecuteIntSQL(sql) == 1;
            }
        }
        /// <summary>
        /// 判断是否到数据库中去取图，由于缓存的关系，有些时候数据库中的图有了但最开始是没有的那么在缓存中有，取就会出错-1
        /// </summary>
        /// <param name="Mode"></param>
        /// <param name="Typeid"></param>
        [WebMethod]
        public int CheckGetData(String Mode, String Typeid)
        {
            int retVal = 0;
            // Only the mode and the product ID come from the caller. Every other ID is sent as an
            // empty string, and ifjs is fixed at 1.
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                dbHelper.AddParameter("cMode", Mode);
                dbHelper.AddParameter("atypeid", "");
                dbHelper.AddParameter("ptypeid", Typeid);
                dbHelper.AddParameter("btypeid", "");
                dbHelper.AddParameter("etypeid", "");
                dbHelper.AddParameter("ktypeid", "");
                dbHelper.AddParameter("BranchId", "");
                dbHelper.AddParameter("ifjs", 1);//多价的话为1，其它没有不需要发送
                dbHelper.AddParameter("PriceStyle", "");//多价的话不是1也不是2那么将第一种作为参考的价格
                // The procedure's return value goes to the client unchanged, so its meaning as a
                // status is defined by FZGetDrawBarMonth.
                retVal = dbHelper.ExecuteReturnValueProcedure("FZDJTJGetDrawBarMonth");
                return retVal;
            }
        }
        /// <summary>
        /// 判断前台是否出错（注意要求的是进价到数据库中取，调用的是FZGetMinPrice）
        /// </summary>
        /// <param name="QueryPara"></param>
        [WebMethod]
        public int CheckMixPrice(IHashObject QueryPara)
        {
            int rV = 0;
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                try
                {
                    // The procedure runs inside a transaction so that its work can be rolled back
                    // before a non-zero status or a failure reaches the client.
                    dbHelper.BeginTransaction();
                    // Any exception while reading these keys or running the procedure lands in the
                    // catch, which rolls back and returns -1. The client therefore cannot tell
                    // such a failure from a procedure that itself returned -1.
                    dbHelper.AddParameter("cMode", QueryPara["cModeID"].ToString());
                    dbHelper.AddParameter("szPtypeId", QueryPara["ptypeid"].ToString());
                    dbHelper.AddParameter("StartDate", QueryPara["StartDate"].ToString());
                    dbHelper.AddParameter("EndDate", QueryPara["Enddate"].ToString());
                    dbHelper.AddParameter("OperatorId", AppUtils.UserInfo.UserID);
                    rV = dbHelper.ExecuteReturnValueProcedure("FZGetMinPrice");
                    // Only a non-zero status triggers the rollback. The status itself, zero or
                    // not, is what the client receives.
                    if (rV != 0)
                    {
                        dbHelper.RollbackTransaction();
                        return rV;
                    }
                    return rV;

                }
                catch
                {
                    dbHelper.RollbackTransaction();
                    return -1;
                }
            }
        }
    }
    /// <summary>
    /// Holds the page parameters it was built with. Each query creates a fresh helper on the
    /// DbHelper that the base class passes in.
    /// </summary>
    [Serializable]
    [DelayQuery]
    public class QuerybuyListDataSource : XWDbPagerDataSource
    {
        public QuerybuyListDataSource(IHashObject pageParams)
            : base(AppUtils.UserInfo.ConnectionString)
        {
            this.queryParams = pageParams;
        }
        protected override DataTable DoQuery(DbHelper dbHelper)
        {
            QuerybuyListDataSourceHelper helper = new QuerybuyListDataSourceHelper(dbHelper);
            return helper.DoQuery(queryParams);
        }
        public override void AddSummaryItems(SummaryItemCollection items)
        {
            // Registers these column names as summary items of the paged result.
            items.Add("qty");
            items.Add("Total");
            items.Add("Taxtotal");
            items.Add("Tax_total");
            items.Add("RetailTotal");
            items.Add("unit2qty");
        }
    }
    /// <summary>
    /// 数据库存取助手类
    /// </summary>
    public class QuerybuyListDataSourceHelper
    {
        /// <summary>
        /// Borrowed from the caller. The helper only adds parameters to it and executes on it, and
        /// never disposes it, so the caller owns its lifetime.
        /// </summary>
        private DbHelper dbHelper;
        public QuerybuyListDataSourceHelper(DbHelper dbHelper)
        {
            this.dbHelper = dbHelper;
        }
        /// <summary>
        /// 采购数据查询
        /// </summary>
        public DataTable DoQuery(IHashObject queryParams)
        {
            // All parameters are added to the DbHelper before the single ExecuteProcedure call at
            // the end.
            dbHelper.AddParameter("szPtypeId", queryParams["ptypeid"].ToString());//商品
            dbHelper.AddParameter("szBeginData", queryParams["StartDate"].ToString());//开始时间
            dbHelper.AddParameter("szEndData", queryParams["Enddate"].ToString());//结束时间
            // An empty custom attribute filter is sent as -1, and any other value is passed
            // through as the original object. For example, otypeid1 "" becomes attrib1 = -1, while
            // "12" stays "12".
            dbHelper.AddParameter("attrib1", queryParams["otypeid1"].ToString() == "" ? -1 : queryParams["otypeid1"]);//自定义属性
            dbHelper.AddParameter("attrib2", queryParams["otypeid2"].ToString() == "" ? -1 : queryParams["otypeid2"]);
            dbHelper.AddParameter("attrib3", queryParams["otypeid3"].ToString() == "" ? -1 : queryParams["otypeid3"]);
            dbHelper.AddParameter("attrib4", queryParams["otypeid4"].ToString() == "" ? -1 : queryParams["otypeid4"]);
            dbHelper.AddParameter("attrib5", queryParams["otypeid5"].ToString() == "" ? -1 : queryParams["otypeid5"]);
            dbHelper.AddParameter("attrib6", queryParams["otypeid6"].ToString() == "" ? -1 : queryParams["otypeid6"]);
            dbHelper.AddParameter("attrib7", queryParams["otypeid7"].ToString() == "" ? -1 : queryParams["otypeid7"]);
            dbHelper.AddParameter("attrib8", queryParams["otypeid8"].ToString() == "" ? -1 : queryParams["otypeid8"]);
            // The assist type IDs use a different sentinel: "0" becomes -1, but an empty string is
            // passed through unchanged.
            dbHelper.AddParameter("Assist1TypeID", queryParams["otypeParentId1"].ToString() == "0" ? -1 : queryParams["otypeParentId1"]);//辅助属性类型ID
            dbHelper.AddParameter("Assist2TypeID", queryParams["otypeParentId2"].ToString() == "0" ? -1 : queryParams["otypeParentId2"]);
            dbHelper.AddParameter("Assist3TypeID", queryParams["otypeParentId3"].ToString() == "0" ? -1 : queryParams["otypeParentId3"]);
            dbHelper.AddParameter("Assist4TypeID", queryParams["otypeParentId4"].ToString() == "0" ? -1 : queryParams["otypeParentId4"]);
            dbHelper.AddParameter("Assist5TypeID", queryParams["otypeParentId5"].ToString() == "0" ? -1 : queryParams["otypeParentId5"]);
            dbHelper.AddParameter("Assist6TypeID", queryParams["otypeParentId6"].ToString() == "0" ? -1 : queryParams["otypeParentId6"]);
            dbHelper.AddParameter("Assist7TypeID", queryParams["otypeParentId7"].ToString() == "0" ? -1 : queryParams["otypeParentId7"]);
            dbHelper.AddParameter("Assist8TypeID", queryParams["otypeParentId8"].ToString() == "0" ? -1 : queryParams["otypeParentId8"]);
            dbHelper.AddParameter("btypeid", queryParams["btypeid"].ToString());
            // Only pricetype is read through GetValue with a default of "". Every other key here
            // is read with the indexer and ToString.
            dbHelper.AddParameter("pricetype", queryParams.GetValue<string>("pricetype", ""));//价格
            dbHelper.AddParameter("szBranchId", queryParams["ctypeid"].ToString());
            dbHelper.AddParameter("szKtypeId", queryParams["ktypeid"].ToString());//仓库类型ID
            dbHelper.AddParameter("szEtypeId", queryParams["etypeid"].ToString());//职员
            // The current user ID is sent as text here, while CheckMixPrice passes UserID as is.
            dbHelper.AddParameter("OperatorId", AppUtils.UserInfo.UserID.ToString());
            dbHelper.AddParameter("OpId2", queryParams["Opid2"]);//退货操作类型
            dbHelper.AddParameter("OpId3", queryParams["Opid3"]);//入库操作类型
            DataTable dt = dbHelper.ExecuteProcedure("FZQueryBuyList");
            return dt;
        }
    }
}
