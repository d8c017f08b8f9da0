/*
 * Serves the price-protection page and requires login. Initialize puts a paged data source and
 * several page values into Context. The data source's DoQuery hands its dbHelper to a helper that
 * calls Gp_SearchPriceProtectStandard with values from the page parameters, and DealJfSet runs
 * Gp_DealVipJfSet and returns that procedure's return value.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using Galbenia.XiWa.Script;

namespace CarpaServer.PriceProtect
{
    [NeedLogin]
    public class PriceProtectSetService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            Context["PriceProtectSetDataSource"] = new PriceProtectSetDataSource(base.PageParams);
            // An lx of 149 selects the first report title and any other value the second. lx,
            // startdate and enddate must be non-null, since ToString is called on each.
            Context["repname"] = PageParams["lx"].ToString() == "149" ? "价保执行" : "获得价保";
            Context["startdate"] = PageParams["startdate"].ToString();
            Context["enddate"] = PageParams["enddate"].ToString();
            Context["ifstype"] = SysData.IfSType;
        }

        [WebMethod]
        public int DealJfSet(string ntype, string nid, string title, string total, string jf, string comment)
        {
            // r starts at 0 and receives the procedure's return value through the ref argument; it
            // is what the web method returns.
            int r = 0;

            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                dbHelper.AddParameter("@nType", ntype);
                dbHelper.AddParameter("@nID", nid);
                dbHelper.AddParameter("@strTitle", title);
                dbHelper.AddParameter("@strXf", total);
                dbHelper.AddParameter("@strJf", jf);
                dbHelper.AddParameter("@strComment", comment);

                try
                {
                    dbHelper.ExecuteProcedureAndReturnValue("Gp_DealVipJfSet", ref r);
                }
                catch (Exception)
                {
                    // Any failure is replaced by a new Exception with a fixed message, so the
                    // caller does not receive the original exception.
                    throw new Exception("执行算法出错！");
                }
            }

            return r;

        }
    }

    [Serializable]
    public class PriceProtectSetDataSource : XWDbPagerDataSource
    {
        public PriceProtectSetDataSource(IHashObject pageParams)
            : base(UserInfo.ConnectionString)
        {
            queryParams = pageParams;
        }

        protected override DataTable DoQuery(DbHelper dbHelper)
        {
            PriceProtectSetDataSourceHelper helper = new PriceProtectSetDataSourceHelper(dbHelper);
            return helper.DoQuery(queryParams);
        }
    }

    public class PriceProtectSetDataSourceHelper
    {
        private DbHelper dbHelper;
        public PriceProtectSetDataSourceHelper(DbHelper dbHelper)
        {
            this.dbHelper = dbHelper;
        }

        public DataTable DoQuery(IDictionary<string, object> queryParams)
        {
            // Arguments are positional, so their order must match the procedure's parameter list.
            // The current user id comes first, then the page values, with an empty string fixed in
            // the ninth slot before lx and stypeid.
            DataTable dt = dbHelper.ExecuteProcedure("Gp_SearchPriceProtectStandard", new object[] { 
                        UserInfo.UserID,
                        queryParams["startdate"],
                        queryParams["enddate"],
                        queryParams["ptypeid"],
                        queryParams["btypeid1"],
                        queryParams["btypeid2"],
                        queryParams["etypeid"],
                        queryParams["zt"],
                        "",
                        queryParams["lx"],
                        queryParams["stypeid"]
            });
            return GetResultDataTable(dt);
        }

        /// <summary>
        /// Returns the table it is given, unchanged.
        /// </summary>
        public DataTable GetResultDataTable(DataTable dt)
        {
            return dt;
        }
    }
}
