/*
 * Backs the page for entering item opening balances. Initialize makes sure stypeid is in the page
 * parameters, publishes an AtypeStartPagerSource over those parameters, and sets IsEnabled to the
 * negation of ServiceUtils.GetIniSflag for that stypeid. IsNotSon reports whether an stype record
 * has children.
 */
using System;
using Galbenia.Web.Script;
using Galbenia.Web.Ajax;
using System.Data;
using Galbenia.XiWa.Script;
using CarpaServer.Base;

namespace CarpaServer.Service
{
    /// <summary>
    /// 项目期初输入
    /// </summary>
    [NeedLogin]
    public class AtypeStartBaseService : PageService
    {
        /// <summary>
        /// 说明  初始化
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();
            PageParams.CheckSetValue("stypeid", UserInfo.StypeID);
            Context["list"] = new AtypeStartPagerSource(PageParams);
            string stypeid = this.PageParams["stypeid"].ToString();

            Context["IsEnabled"] = !ServiceUtils.GetIniSflag(stypeid);
        }

        /// <summary>
        /// 说明  判断是否是末级项目
        /// </summary>
        [NeedSyncProxy]
        [WebMethod]
        public bool IsNotSon(string stypeid)
        {
            // An empty id and a comma-separated list of ids both return true without any query.
            if (string.IsNullOrEmpty(stypeid))
                return true;
            if (stypeid.Contains(","))
                return true;
            string sqlSon = "select sonnum,typeid from stype where typeid=@typeid";
            DataRow drSon;
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                dbHelper.AddParameter("@typeid", stypeid);
                // Reads the first row of the result, so a typeid that matches no stype row throws
                // here.
                drSon = dbHelper.ExecuteSQL(sqlSon).Rows[0];
            }
            // True when the record has at least one child: sonnum 3 gives true and sonnum 0 gives
            // false.
            return (Convert.ToInt32(drSon["sonnum"]) > 0);
        }
    }
    [Serializable]
    class AtypeStartPagerSource : XWDbPagerDataSource
    {
        /// <summary>
        /// The fetched table is kept out of the serialized state of the pager source.
        /// </summary>
        [NonSerialized]
        DataTable dt = null;
        public AtypeStartPagerSource(IHashObject pageParams)
            : base(UserInfo.ConnectionString)
        {
            queryParams = pageParams;
            queryParams.CheckSetValue("stypeid", UserInfo.StypeID);
        }
        protected override DataTable DoQuery(DbHelper dbHelper)
        {
            try
            {
                // The current user id is written into the parameters before every query.
                queryParams["operatorid"] = UserInfo.UserID;
                string proName = "Web_GetItemsIni";
                // Web_GetItemsIni runs when SysData.IfSType is true, and Web_GetItemsIniV3 runs
                // otherwise.
                if (!SysData.IfSType)
                    proName = "Web_GetItemsIniV3";

                dt = AppUtilsFunction.ExecuteProcedure(proName, queryParams);
                return dt;
            }
            catch (Exception)
            {
                // Any failure goes to CheckError with the read error message; if that call
                // returns, the query yields null.
                BaseUtils.CheckError(true, " 读取项目期初错误！", new object[0]);
                return null;
            }
        }

        public override void AddSummaryItems(SummaryItemCollection items)
        {
            // The total column is summed in the summary row.
            items.Add("total");

        }

    }
}
