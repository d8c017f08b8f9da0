/*
 * Prepares a page for setting a lower-level retail price for one product (ptypeid), business unit
 * (btypeid) and branch (stypeid). It takes the tracked price from PriceTrack and the most recent
 * protected old price from PriceProtect. Both are formatted as text and written to Context twice,
 * as r1value/r1v and r2value/r2v. lx selects the price column: "149" reads SalePrice, and any
 * other value reads CostPrice. The per-unit and per-currency list of tracked prices is stored as
 * trackpricelist.
 */
using System;
using System.Data;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using CarpaServer.Common;


namespace CarpaServer.PriceProtect
{
    //下级零售价设置页面
    [NeedLogin]
    public class PriceProtectSetPriceService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            // The format "#############0.####" keeps at least one integer digit and up to four
            // decimals, dropping trailing zeros. So 12.5000 becomes "12.5", 3 becomes "3" and 0
            // becomes "0".
            string trackprice = GetPriceTrack(PageParams["ptypeid"].ToString(), PageParams["btypeid"].ToString(), PageParams["stypeid"].ToString(),PageParams["lx"].ToString()).ToString("#############0.####");
            string oldprice = GetPriceProtect(PageParams["ptypeid"].ToString(), PageParams["btypeid"].ToString(), PageParams["stypeid"].ToString(),PageParams["lx"].ToString()).ToString("#############0.####");
            Context["r1value"] = trackprice;
            Context["r2value"] = oldprice;
            Context["r1v"] = trackprice;
            Context["r2v"] = oldprice;
            Context["trackpricelist"] = getTrackPriceList(PageParams["ptypeid"].ToString(), PageParams["btypeid"].ToString(), PageParams["stypeid"].ToString(), PageParams["lx"].ToString());
        }

        /// <summary>
        /// Returns every PriceTrack row for the combination, with unit and currency names from left
        /// joins. A missing unit or currency gives a null name, but the row is still kept.
        /// </summary>
        public DataTable getTrackPriceList(string ptypeid, string btypeid, string stypeid,string lx)
        {
            string sql = "SELECT u.fullname as unitname,c.fullname as cname, isnull(CostPrice,0) as trackprice FROM PriceTrack p left join PType_Units u on u.unitsid = p.uid left join ac_currency c on c.cid = p.cid WHERE BtypeID=@btypeid AND PtypeID=@ptypeid AND Stypeid=@stypeid";
            // lx "149" switches the query from CostPrice to SalePrice, the same rule GetPriceTrack
            // uses.
            if(lx == "149")
                sql = "SELECT u.fullname as unitname,c.fullname as cname, isnull(SalePrice,0) as trackprice FROM PriceTrack p left join PType_Units u on u.unitsid = p.uid left join ac_currency c on c.cid = p.cid WHERE BtypeID=@btypeid AND PtypeID=@ptypeid AND Stypeid=@stypeid";
            using (DbHelper helper = AppUtils.CreateDbHelper())
            {
                helper.AddParameter("@ptypeid",ptypeid);
                helper.AddParameter("@btypeid",btypeid);
                helper.AddParameter("@stypeid",stypeid);
                helper.AddParameter("@userid", UserInfo.UserID);
                DataTable dt = helper.ExecuteSQL(sql);
                return dt;
            }
        }

        /// <summary>
        /// Returns the first matching PriceTrack price, or 0 when no row matches. A null price is
        /// also turned into 0 by isnull.
        /// </summary>
        public decimal GetPriceTrack(string ptypeid, string btypeid, string stypeid,string lx)
        {
            string sql = "SELECT TOP 1 isnull(CostPrice,0) as saleprice FROM PriceTrack WHERE BtypeID=@btypeid AND PtypeID=@ptypeid AND Stypeid=@stypeid";
            if(lx == "149")
                sql = "SELECT TOP 1 isnull(SalePrice,0) as saleprice FROM PriceTrack WHERE BtypeID=@btypeid AND PtypeID=@ptypeid AND Stypeid=@stypeid";
            using (DbHelper helper = AppUtils.CreateDbHelper())
            {
                helper.AddParameter("@ptypeid", ptypeid);
                helper.AddParameter("@btypeid", btypeid);
                helper.AddParameter("@stypeid", stypeid);
                helper.AddParameter("@userid", UserInfo.UserID);
                DataTable dt = helper.ExecuteSQL(sql);
                if (dt.Rows.Count == 0)
                    return 0.0000M;
                return Convert.ToDecimal(dt.Rows[0]["saleprice"]);
            }
        }

        /// <summary>
        /// Unlike the track price, this query also filters on Billtype = lx. It takes the row with
        /// the highest PriceId, or returns 0 when none match.
        /// </summary>
        public decimal GetPriceProtect(string ptypeid, string btypeid, string stypeid, string lx)
        {
            string sql = "SELECT TOP 1 isnull(OldPrice,0) as saleprice FROM PriceProtect WHERE BtypeID=@btypeid AND PtypeID=@ptypeid AND StypeId=@stypeid AND Billtype = @lx ORDER BY PriceId DESC";
            using (DbHelper helper = AppUtils.CreateDbHelper())
            {
                helper.AddParameter("@ptypeid", ptypeid);
                helper.AddParameter("@btypeid", btypeid);
                helper.AddParameter("@stypeid", stypeid);
                helper.AddParameter("@lx", lx);
                DataTable dt = helper.ExecuteSQL(sql);
                if (dt.Rows.Count == 0)
                    return 0.0000M;
                return Convert.ToDecimal(dt.Rows[0]["saleprice"]);
            }
        }
    }
}
