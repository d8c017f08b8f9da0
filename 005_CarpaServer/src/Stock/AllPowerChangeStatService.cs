/*
 * Prepares the stock change report page. Initialize puts the title, a default date range, the data
 * source, print and cost-visibility permissions and a retail flag into the page context.
 * TruncateData empties TableForAllJXC and resets QueryVchcodeRec.subvalue to 0 in one transaction,
 * returning false if either statement fails.
 */
using System;
using Galbenia.Web;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using Galbenia.XiWa.Script;

namespace CarpaServer.Stock
{
    public class AllPowerChangeStatService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            this.Context["title"] = "全能进销存变动表";
            this.Context["StartDate"] = AppUtils.CheckMonthProcDate();
            this.Context["Enddate"] = AppUtils.GetCruDate();

            this.Context["AllPowerChangeStatDataSource"] = new AllPowerChangeStatDataSource(this.PageParams);

            this.Context["enablePrint"] = UserLimit.QNJXCBDB_DY;
            // ReplaceText is empty when the user holds the QNJXCBDB_CBCK permission, and "****"
            // otherwise.
            this.Context["ReplaceText"] = UserLimit.QNJXCBDB_CBCK ? "" : "****";
            IHashObjectList hashObjectList = AppUtils.GetPriceList("R,S", false, "");
            bool showRetail=false;
            // ShowRetail becomes true as soon as any price entry has an id equal to "LSSJ1",
            // ignoring case. An empty list leaves it false.
            if (hashObjectList.Count>0)
            {
                foreach (var hashObject in hashObjectList)
                {
                    if (hashObject["id"].ToString().ToUpper()=="LSSJ1")
                    {
                        showRetail = true;
                        break;
                    }
                }
               
            }
            this.Context["ShowRetail"] = showRetail;
        }

        //临时用的一个方法，用来清除全能进销存变动表的重排缓存
        [WebMethod]
        public bool TruncateData()
        {
            bool result = true;
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                // Both statements run in one transaction, so either both take effect or, after any
                // exception, neither does.
                dbHelper.BeginTransaction();
                string sql = "DELETE TableForAllJXC;" + 
                    "UPDATE QueryVchcodeRec SET subvalue = 0;";

                try
                {
                    dbHelper.ExecuteNonQuerySQL(sql);
                    dbHelper.CommitTransaction();
                }
                catch (Exception)
                {
                    // The exception is swallowed after the rollback. The caller sees only the
                    // false return value.
                    dbHelper.RollbackTransaction();
                    result = false;
                }

                return result;
            }
        }
    }

}
