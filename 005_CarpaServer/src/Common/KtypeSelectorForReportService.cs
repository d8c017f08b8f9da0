/*
 * Prepares the warehouse selector page named in the class summary and counts how many stores a
 * selection covers. Initialize fills in any page parameters the caller left out with the user's
 * defaults. It then sets the button caption and whether the select-all button shows, based on the
 * calling page (durl), and publishes a paged data source and display settings into Context.
 * IsSingle decides whether the stypeids parameter names exactly one stype that passes a database
 * check. CheckStockCount is a separate web method that counts the rows a stock list expands to and
 * rejects 100000 or more.
 */
using System;
using System.Linq;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using CarpaServer.Common;
using System.Data;

namespace CarpaServer.Common
{
    /// <summary>
    /// 仓库选择器服务
    /// </summary>
    [NeedLoginAttribute]
    public class KtypeSelectorForReportService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();

            //本类是辅助选择管理权限，业务继承改类，增加的时候，一定设置本辅助durl的参数
            //这个辅助是唯一带“全选”按钮，用于列表上的仓库查询的辅助，
            string durl = PageParams["durl"].ToString();
            // Defaults are filled before the data source is built from PageParams and before
            // etypeid is copied into Context, so callers may omit parid, etypeid and showkcinfo.
            if (!PageParams.ContainsKey("parid")) PageParams["parid"] = UserInfo.PublicManKty;
            if (!PageParams.ContainsKey("etypeid")) PageParams["etypeid"] = UserInfo.UserID;
            if (!PageParams.ContainsKey("showkcinfo")) PageParams["showkcinfo"] = "0";
            string btncaption = "选 中";//按钮标题
            bool showbtnall = true;//全选中按钮显示
            bool stockDistributed = Limit.LIMIT_GOODSSTOCK_DISTRIBUTE;
            // Only the three listed pages change these values; any other durl keeps the caption 选
            // 中 with the select-all button shown.
            switch (durl)
            {
                case "~/Stock/StockDistributingList.gaml":
                    // On the stock distributing list, when the stock-distribution limit is off and
                    // the user is not 00001, etypeid is overwritten with 00001, replacing both the
                    // default and any value that was passed in.
                    if ((!stockDistributed) && (UserInfo.UserID != "00001"))
                        PageParams["etypeid"] = "00001";
                    btncaption = "确 定";
                    showbtnall = true;
                    break;
                case "~/Repair/WxStockDistributingList.gaml":
                    btncaption = "确 定";
                    showbtnall = false;
                    break;
                case "~/Stock/MultiStockStatusList.gaml":
                    btncaption = "确 定";
                    showbtnall = false;
                    break;
            }

            Context["KtypeSelectorForReportDataSource"] = new KtypeSelectorForReportDataSource(PageParams);
            Context["userDeRowCount"] = UserInfo.UserDeRowCount;//用户自定义需要显示到的行数
            Context["durl"] = durl;
            Context["sysCount"] = 5;//列表内容上方自定义按钮的个数
            Context["etypeid"] = PageParams["etypeid"].ToString();
            Context["sysInputCount"] = 30;//列表内容上方自定义输入框的个数
            // Only the exact string "1" turns the stock info on; the default "0" or any other
            // value turns it off.
            Context["showkcinfo"] = PageParams["showkcinfo"].ToString() == "1";
            Context["btncaption"] = btncaption;
            Context["showbtnall"] = showbtnall;
            // The null-coalesce guarantees that IsSingle receives a string, because IsSingle calls
            // Contains on it.
            Context["isstypesingle"] = IsSingle(PageParams.GetValue<string>("stypeids", string.Empty) ?? string.Empty);
        }

        /// <summary>
        /// Returns false for an empty id or a comma-separated list; for a single id it returns true
        /// only when the query below yields its row.
        /// </summary>
        private bool IsSingle(string s)
        {
            if (s == string.Empty || s.Contains(","))
                return false;

            // Returns 1 only if no joined Stype/SType_UserConfig row has this id as Parid, and the
            // id itself has no config row with configno 1 and value 1; because of the inner join,
            // stypes without config rows are never matched.
            string sql = "SELECT 1 WHERE NOT EXISTS(SELECT 1 FROM Stype a JOIN SType_UserConfig b ON a.typeid=b.stypeid WHERE Parid=@stypeid OR (a.typeid=@stypeid AND b.configno=1 AND b.value=1))";

            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                dbHelper.AddParameter("@stypeid", s);
                return dbHelper.ExecuteScalerSQL(sql) != null;
            }
        }

        /// <summary>
        /// 检查数目
        /// </summary>
        /// <param name="strStockList"></param>
        /// <returns></returns>
        [WebMethod, NeedSyncProxy]
        public int CheckStockCount(string strStockList, string etypeid)
        {
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                // The procedure receives the list, the employee id and an empty third argument,
                // and the count is the number of rows it returns.
                DataTable data = dbHelper.ExecuteProcedure("Web_QueryStockListCount", new object[] { strStockList, etypeid, "" });

                // Example: a result of 100000 rows throws, while 99999 rows returns 99999.
                if (data.Rows.Count >= 100000)
                {
                    throw new System.Exception("选中仓库不能超过100000个！");
                }

                return Convert.ToInt32(data.Rows.Count);
            }
        }
    }
}
