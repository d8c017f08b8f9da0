/*
 * Builds the price-protection query page. Initialize puts a paged data source, a report caption
 * and a serial-visibility flag into Context. The data source's DoQuery hands its parameters to
 * PriceProtectCxDataSourceHelper, which runs the Gp_PriceProtectStat procedure.
 */
using System;
using System.Collections.Generic;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using System.Data;
using Galbenia.XiWa.Script;

namespace CarpaServer.PriceProtect
{
    [NeedLogin]
    public class PriceProtectCxService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            Context["PriceProtectCxDataSource"] = new PriceProtectCxDataSource(PageParams);
            // Picks one of two fixed captions: billtype "149" gets the first, and any other value
            // gets the second.
            Context["repname"] = PageParams["billtype"].ToString() == "149" ? "价格保护查询【价保执行】" : "价格保护查询【获得价保】";
            Context["serialVisible"] = AppUtils.CheckCanSerial();
        }
    }
    [Serializable]
    public class PriceProtectCxDataSource : XWDbPagerDataSource
    {
        public PriceProtectCxDataSource(IHashObject pageParams)
            : base(UserInfo.ConnectionString)
        {
            queryParams = pageParams;
            // Overwrites these four filter keys with empty strings, so any values the page sent
            // for them are discarded before DoQuery reads them.
            queryParams["busercode"] = "";
            queryParams["bfullname"] = "";
            queryParams["pusercode"] = "";
            queryParams["pfullname"] = "";
        }
        protected override DataTable DoQuery(DbHelper dbHelper)
        {
            PriceProtectCxDataSourceHelper helper = new PriceProtectCxDataSourceHelper(dbHelper);
            return helper.DoQuery(queryParams);
        }
    }
    public class PriceProtectCxDataSourceHelper
    {
        private DbHelper dbHelper;
        public PriceProtectCxDataSourceHelper(DbHelper dbHelper)
        {
            this.dbHelper = dbHelper;
        }
        public DataTable DoQuery(IDictionary<string, object> queryParams)
        {
            // The arguments are positional and must stay in the procedure's parameter order. The
            // date bounds are fixed constants rather than page values, and the ninth argument is
            // always an empty string.
            return GetResultDataTable(dbHelper.ExecuteProcedure("Gp_PriceProtectStat",
                new object[]{
                    UserInfo.UserID ,
                    "Normal" ,
                    "1900-01-01" ,
                    "3800-12-31" ,
                    queryParams["busercode"],
                    queryParams["bfullname"],
                    queryParams["pusercode"],
                    queryParams["pfullname"],
                    "",
                    queryParams["billtype"], queryParams["stypeid"]}));
        }

        /// <summary>
        /// Returns the table unchanged.
        /// </summary>
        public DataTable GetResultDataTable(DataTable dt)
        {
            return dt;
        }
    }
}
