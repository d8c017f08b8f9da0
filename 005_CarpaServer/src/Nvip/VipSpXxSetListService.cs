/*
 * Backs a members' goods-settings list page: Initialize publishes the pager data source and two
 * visibility flags, and DelVipCard runs a stored procedure to delete one record by id. The data
 * source clears some query parameters, then hands each page query to a helper. The helper calls
 * the listing procedure and adds five display columns to the returned table. It fills them from
 * the raw discount and price columns, turning the -1 sentinel into an empty string.
 */
using System;
using System.Collections.Generic;
using Galbenia.XiWa.Script;
using System.Collections;
using System.Data;
using Galbenia.Web.Script;
using Galbenia.Web.Ajax;
using Galbenia.XiWa;

namespace CarpaServer.Nvip
{
    [NeedLogin]
    public class VipSpXxSetListService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            base.Context["VipSpXxSetListDataSource"] = new VipSpXxSetListDataSource(PageParams);
            // "show" is true only when the ptypeinfo page parameter's text is exactly "1"; the
            // parameter must be present, since ToString is called on it directly.
            base.Context["show"] = PageParams["ptypeinfo"].ToString() == "1" ? true : false;
            base.Context["showmod"] = Limit.LIMIT_VIPGOODSINFO_EDIT ? true : false;
        }

        [WebMethod]
        public int DelVipCard(string nid)
        {
            // Stays 0 unless the procedure call assigns its return value through the ref argument,
            // so 0 is what the caller gets back in that case.
            int ret = 0;
            using (DbHelper db = AppUtils.CreateDbHelper())
            {
                db.AddParameter("@nid", nid);
                // Any failure in the procedure call is rethrown as a new exception with a fixed
                // message, so the caller never sees the original exception or its details.
                try
                {
                    db.ExecuteProcedureAndReturnValue("Gp_DelVipCardNo", ref ret);
                }
                catch (Exception)
                {
                    throw new Exception("执行算法出错！");
                }
            }
            return ret;
        }
    }

    [Serializable]
    public class VipSpXxSetListDataSource : XWDbPagerDataSource
    {
        /// <summary>
        /// queryParams is the same dictionary object as pageParams, so clearing usercode and
        /// fullname below also changes the page's own parameters.
        /// </summary>
        public VipSpXxSetListDataSource(IHashObject pageParams)
            : base(UserInfo.ConnectionString)
        {
            queryParams = pageParams;
            // Fills ptypeid from UserInfo.PublicManPty, presumably only when the page did not
            // supply one, because DoQuery reads ptypeid for the procedure's class argument.
            AppUtils.setDefaultValue(queryParams, "ptypeid", UserInfo.PublicManPty);
            queryParams["usercode"] = "";
            queryParams["fullname"] = "";
        }


        /// <summary>
        /// Called with the pager's DbHelper and delegates to a new helper each time, so no helper
        /// state survives between queries.
        /// </summary>
        protected override DataTable DoQuery(DbHelper dbHelper)
        {
            VipSpXxSetListDataSourceHelper helper = new VipSpXxSetListDataSourceHelper(dbHelper);
            return helper.DoQuery(queryParams);
        }

    }

    public class VipSpXxSetListDataSourceHelper
    {
        private DbHelper dbHelper;
        public VipSpXxSetListDataSourceHelper(DbHelper dbHelper)
        {
            this.dbHelper = dbHelper;
        }

        public DataTable DoQuery(IDictionary<string, object> queryParams)
        {
            // Passes the current user id, the ptypeid and two empty strings. The cleared usercode
            // and fullname values are never read here.
            return GetResultDataTable(dbHelper.ExecuteProcedure("Web_nVipGoodsSignList",
                    UserInfo.UserID, queryParams["ptypeid"],"",""));
        }

        /// <summary>
        /// Changes the table in place and returns the same instance. Every row must carry numeric
        /// values in vipdiscount1-4 and vipprice, since Convert.ToDecimal throws on DBNull.
        /// </summary>
        public DataTable GetResultDataTable(DataTable dt)
        {

            dt.Columns.Add("nvipdiscount1", typeof(string));
            dt.Columns.Add("nvipdiscount2", typeof(string));
            dt.Columns.Add("nvipdiscount3", typeof(string));
            dt.Columns.Add("nvipdiscount4", typeof(string));
            dt.Columns.Add("nvipprice", typeof(string));

            foreach (DataRow row in dt.Rows)
            {
                // A row with an empty title and no children (sonnum 0) gets a fixed label instead
                // of a blank title.
                if (Convert.ToString(row["title"]) == "" && Convert.ToInt32(row["sonnum"]) == 0)
                {
                    row["title"] = "不积分";
                }
                // -1 is the "no discount set" sentinel. For example, vipdiscount1 = -1 gives "",
                // while 0.85 is copied and stored as the text "0.85".
                if (Convert.ToDecimal(row["vipdiscount1"]) == -1)
                {
                    row["nvipdiscount1"] = "";
                }
                else
                {
                    row["nvipdiscount1"] = row["vipdiscount1"];
                }

                if(Convert.ToDecimal(row["vipdiscount2"]) == -1)
                {
                    row["nvipdiscount2"] = "";
                }
                else
                {
                    row["nvipdiscount2"] = row["vipdiscount2"];
                }

                if (Convert.ToDecimal(row["vipdiscount3"]) == -1)
                {
                    row["nvipdiscount3"] = "";
                }
                else
                {
                    row["nvipdiscount3"] = row["vipdiscount3"];
                }

                if (Convert.ToDecimal(row["vipdiscount4"]) == -1)
                {
                    row["nvipdiscount4"] = "";
                }
                else
                {
                    row["nvipdiscount4"] = row["vipdiscount4"];
                }

                if (Convert.ToDecimal(row["vipprice"]) == -1)
                {
                    row["nvipprice"] = "";
                }
                else
                {
                      // A zero price is written as the literal "0" rather than copied, so a stored
                      // 0.00 shows as "0" instead of "0.00"; any other value is copied as is.
                      if (Convert.ToDecimal(row["vipprice"]) == 0)
                    row["nvipprice"] = "0";
                else
                    row["nvipprice"] = row["vipprice"];
                }
            }
            return dt;
        }
    }
}
