/*
 * Pager source for consignment stock opening balances. The constructor normalizes the filters: the
 * partner scope for users who cannot see all partners, the product root unless this is a tree
 * search, and an empty stype. DoQuery runs GP_GetIniCommissionStock. DoAfterJoin gives rows for
 * partner 00000 a readable name.
 */
using System;
using Galbenia.Web.Script;
using Galbenia.XiWa.Script;
using System.Data;
using System.Data.SqlClient;

namespace CarpaServer.Commission
{
    /// <summary>
    /// 委托代销期初数据列表。
    /// </summary>
    [Serializable()]
    class CommissionStartListPagerSource : XWDbPagerDataSource
    {
        [NonSerialized]
        private DataTable table = null;

        public CommissionStartListPagerSource(IHashObject pageParams)
            : base(UserInfo.ConnectionString)
        {
            queryParams = pageParams;
            // When the user may not see all partners and 00000 was chosen, type 140 narrows it to
            // 00001 and every other type to 00002.
            if (!UserConfig.BtypeAll && queryParams["btypeid"].ToString() == "00000")
            {
                queryParams["btypeid"] = queryParams["type"].ToString() == "140" ? "00001" : "00002";
            }
            queryParams["OperatorID"] = UserInfo.UserID;
            queryParams["EtypeID"]=""; 
            queryParams["sonNum"]=1;
            // Only tree searches keep the posted PtypeID; other searches use the root 00000.
            queryParams["PtypeID"]=queryParams["searchMode"].ToString()=="TreeSearch"?queryParams.GetValue<string>("PtypeID",""):"00000";
            queryParams.CheckSetValue("stypeid", "");
            queryParams.CheckSetValue("Zero", 0);
            // A null stypeid ends up as an empty string.
            queryParams["stypeid"] = string.IsNullOrEmpty(queryParams.GetValue<string>("stypeid")) ? "" : queryParams.GetValue<string>("stypeid");     
        }

        protected override void DoAfterJoin(DbHelper dbHelper, DataTable table)
        {
            if (table != null)
            {
                foreach (DataRow dr in table.Rows)
                {
                    if (dr["btypeid"].ToString().ToLower() == "00000")
                    {
                        dr["btypeid_fullname"] = "全部结算单位";
                    }
                }
            }
        }

        protected override DataTable DoQuery(DbHelper dbHelper)
        {
            try
            {
                table = AppUtilsFunction.ExecuteProcedure("GP_GetIniCommissionStock", queryParams);
                return table;
            }
            catch (Exception)
            {
                // The + binds inside the false branch, so type 140 gives the message 委托 alone and
                // other types give 受托 期初:retValue:{0}; null is returned if CheckError returns.
                Base.BaseUtils.CheckError(true, queryParams["type"].ToString() == "140" ? "委托" : "受托" + " 期初:retValue:{0}", "");
                return null;
            }
        }
    }
}
