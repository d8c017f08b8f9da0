/*
 * Backs a product-selection page for price protection. Initialization copies btypeid and bfullname
 * from the page parameters when present, otherwise null. It builds a paged data source over
 * Gp_SearchPriceProtectStandard and shows a date hint running from the month's first day to
 * billdate. The two web methods serve per-row lookups: the summed OldTotal for a product and the
 * sold quantity from Gp_SearchPriceProtectper. SelectPriceProtectDataSource always forces
 * startdate to the system month's first day before its helper passes the query values to the
 * procedure by position.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using CarpaServer.Common;
using Galbenia.XiWa.Script;
using Galbenia.Web;

namespace CarpaServer.PriceProtect
{
    //选择商品页面
    [NeedLogin]
    public class SelectPriceProtectService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            Context["btypeid"] = null;
            Context["bfullname"] = null;
            if (PageParams != null)
            {
                if (PageParams.ContainsKey("btypeid"))
                {
                    Context["btypeid"] = PageParams["btypeid"];
                }
                if (PageParams.ContainsKey("bfullname"))
                {
                    Context["bfullname"] = PageParams["bfullname"];
                }
            }
            Context["SelectPriceProtectDataSource"] = new SelectPriceProtectDataSource(PageParams);
            // billdate is read here without a key check, so the page always needs it.
            Context["datehint"] = "查询(结束时间)范围：（" + SysData.MothFirstDay + "）至（" + PageParams["billdate"].ToString() + "）";
            Context["billdate"] = PageParams["billdate"].ToString();
            Context["ifstype"] = SysData.IfSType;

        }



        /// <summary>
        /// Sums OldTotal for one business unit and product. An empty or null stypeid widens the
        /// branch filter to every branch returned by F_GetManDetailSType for the current operator.
        /// </summary>
        [WebMethod, NeedSyncProxy]
        public object GetOldTotal(string btypeid, string ptypeid, string stypeid)
        {
            using (DbHelper helper = AppUtils.CreateDbHelper())
            {
                helper.AddParameter("btypeid", btypeid);
                helper.AddParameter("ptypeid", ptypeid);
                helper.AddParameter("stypeid", stypeid);
                helper.AddParameter("operatorid", UserInfo.UserID);
                string sql = "select ISNULL(sum(OldTotal),0) AS oldtotal from PriceProtectList where btypeid=@btypeid and ptypeid=@ptypeid and stypeid=@stypeid";
                if (string.IsNullOrEmpty(stypeid))
                    sql = "select ISNULL(sum(OldTotal),0) AS oldtotal from PriceProtectList where btypeid=@btypeid and ptypeid=@ptypeid and stypeid in(SELECT typeid FROM F_GetManDetailSType(@operatorid))";
                IHashObjectList objlist = helper.Select(sql);
                if (objlist.Count == 0)
                    return 0;
                return objlist[0]["oldtotal"];
            }
        }

        /// <summary>
        /// The procedure arguments are positional, so their order must match
        /// Gp_SearchPriceProtectper. The fixed values "00001" and "00002" go in the fifth and sixth
        /// places.
        /// </summary>
        [WebMethod, NeedSyncProxy]
        public decimal GetSaleQty(string billdate, string billtype, string priceid, string stypeid)
        {
            using (DbHelper helper = AppUtils.CreateDbHelper())
            {
                DataTable dt = helper.ExecuteProcedure("Gp_SearchPriceProtectper", new Object[] { UserInfo.UserID, SysData.MothFirstDay, billdate, "", "00001", "00002", "", 1, "1", billtype, priceid, stypeid });
                if (dt.Rows.Count == 0)
                    return 0;
                // An unboxing cast, so saleqty must come back as a decimal. Any other numeric type
                // throws InvalidCastException.
                return (decimal)dt.Rows[0]["saleqty"];
            }
        }
    }

    #region   DataSource Class
    [Serializable]
    public class SelectPriceProtectDataSource : XWDbPagerDataSource
    {
        public SelectPriceProtectDataSource(IHashObject pageParams)
            : base(UserInfo.ConnectionString)
        {
            // startdate is set after the assignment, so it always holds the month's first day
            // whatever the client sent.
            queryParams = pageParams;
            this.queryParams["startdate"] = SysData.MothFirstDay;
        }

        protected override DataTable DoQuery(DbHelper dbHelper)
        {
            SelectPriceProtectDataSourceHelper helper = new SelectPriceProtectDataSourceHelper(dbHelper);
            return helper.DoQuery(queryParams);
        }
    }

    public class SelectPriceProtectDataSourceHelper
    {
        DbHelper dbHelper;
        public SelectPriceProtectDataSourceHelper(DbHelper dbHelper)
        {
            this.dbHelper = dbHelper;
        }

        public DataTable DoQuery(IDictionary<string, object> queryParams)
        {
            // Arguments are positional. startdate, billdate, billtype and stypeid come from
            // queryParams, and the blanks and fixed values fill the remaining slots.
            return this.GetResultDataTable(dbHelper.ExecuteProcedure("Gp_SearchPriceProtectStandard", new Object[] { UserInfo.UserID, queryParams["startdate"], queryParams["billdate"], "", "", "", "", 1, "1", queryParams["billtype"], queryParams["stypeid"] }));
        }

        /// <summary>
        /// Returns the table unchanged.
        /// </summary>
        public DataTable GetResultDataTable(DataTable dt)
        {
            return dt;
        }
    }
    #endregion
}
