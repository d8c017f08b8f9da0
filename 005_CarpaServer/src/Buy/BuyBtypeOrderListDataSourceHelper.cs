/*
 * Fills the parameters of a DbHelper from the page's query values and runs the stored procedure
 * FNOrderBtype_BS, returning its table as the supplier order list. The helper opens no connection
 * of its own: the caller passes in the DbHelper and keeps it. Some parameters are fixed here
 * rather than taken from the page: bill type 7, empty second warehouse and branch codes, and flag
 * 0.
 */
using System.Data;

using Galbenia.Web.Script;

namespace CarpaServer.Buy
{
    public class BuyBtypeOrderListDataSourceHelper
    {
        private DbHelper dbHelper;
        public BuyBtypeOrderListDataSourceHelper(DbHelper dbHelper)
        {
            this.dbHelper = dbHelper;
        }

        public DataTable DoQuery(IHashObject queryParams)
        {
            // A missing, null or empty ochildfullname is replaced with "全部" in queryParams itself,
            // so the change stays in the caller's hash object and is what @CustValue1 receives.
            if (!queryParams.ContainsKey("ochildfullname"))
            {
                queryParams["ochildfullname"] = "全部";
            }
            else
            {
                if (queryParams["ochildfullname"] == null||queryParams["ochildfullname"].ToString() == "")
                {
                    queryParams["ochildfullname"] = "全部";
                }
            } 
            dbHelper.AddParameter("@szvchtype", 7);                                               //单据类型
            dbHelper.AddParameter("@szBeginDate", queryParams["startdate"]);                    //开始时间  
            dbHelper.AddParameter("@szEndDate", queryParams["enddate"]);                   //结束时间
            dbHelper.AddParameter("@szToBeginDate", queryParams["jhstartdate"]);   //开始时间计划时间
            dbHelper.AddParameter("@szToEndDate", queryParams["jhenddate"]);    //结束时间计划时间
            dbHelper.AddParameter("@szPType", queryParams["ptypeid"]); ;        //商品代码
            dbHelper.AddParameter("@szBType", queryParams["btypeid"]);                      //供应商
            dbHelper.AddParameter("@szEType", queryParams["etypeid"]);                        //业务员
            dbHelper.AddParameter("@szKType2", "");
            dbHelper.AddParameter("@szKType", queryParams["ktypeid"]);  //仓库代码
            dbHelper.AddParameter("@include", queryParams["IncludeB"]);                        //显示完成订单

            dbHelper.AddParameter("@CustValue1", queryParams["ochildfullname"]);                        //单据组织
            dbHelper.AddParameter("@branchid2", "");                                              //组织代码
            dbHelper.AddParameter("@branchid", queryParams["ctypeid"]);                                                //操作员组织代码
            // AuditStatus must be non-null in queryParams because ToString is called on it
            // directly, while the other page values are passed straight from queryParams without
            // conversion.
            dbHelper.AddParameter("@AuditStatus",queryParams["AuditStatus"].ToString());                                                //审核状态
            dbHelper.AddParameter("@OperatorId", AppUtils.UserInfo.UserID.ToString());                                                //操作员ID
            dbHelper.AddParameter("@flag", 0);                                   //是否按商品分组     

            // The empty table is replaced by the procedure's result, and Opid2 is added just
            // before the call, so it is the last parameter.
            DataTable dt = new DataTable();
            dbHelper.AddParameter("OpId2", queryParams["Opid2"]);
            dt = dbHelper.ExecuteProcedure("FNOrderBtype_BS");
            return dt;

        
        }
    }
}
