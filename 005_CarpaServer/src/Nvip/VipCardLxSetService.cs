/*
 * Serves the VIP card type settings page. Initialize puts a pager data source and the type-setting
 * permission flag into the page context. The web methods add or change a type, delete a type, and
 * count the cards that use a type. Each of them opens its own DbHelper, binds string parameters
 * and returns a single integer. Any database error is replaced by a fixed message. The data source
 * hands its query to VipCardLxSetDataSourceHelper, which runs Web_nVipCardSet and adds readable
 * text columns for the discount and points codes.
 */
using System;
using System.Collections;
using System.Data;
using System.Data.SqlClient;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using Galbenia.XiWa.Script;

namespace CarpaServer.Nvip
{
    [NeedLogin]
    public class VipCardLxSetService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();

            Context["VipCardLxSetDataSource"] = new VipCardLxSetDataSource(PageParams);
            // Exposes the same permission that DealLxSet and DelLxSet check, so the page can show
            // or hide its buttons; the server-side check still applies to direct calls.
            Context["showbtn"] = Limit.LIMIT_VIPCARD_TYPE_SET;
        }

        [WebMethod]
        public int DealLxSet(string ntype, string lx, string yh, string jf, string comment, string nid)
        {
            // The permission check runs before any database work, so a caller without
            // LIMIT_VIPCARD_TYPE_SET gets an exception and nothing is written.
            if (!Limit.LIMIT_VIPCARD_TYPE_SET)
            {
                throw new Exception("没有权限！");
            }
            int rtnvalue = 0;
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                // All six values are bound as strings; ntype goes to the procedure as @Action and
                // nid as @VipCardId, so one procedure handles every kind of change.
                dbHelper.AddParameter("@Action", ntype);
                dbHelper.AddParameter("@VipCardName", lx);
                dbHelper.AddParameter("@VipCardDType", yh);
                dbHelper.AddParameter("@VipCardJF", jf);
                dbHelper.AddParameter("@Note", comment);
                dbHelper.AddParameter("@VipCardId", nid);
                try
                {
                    // rtnvalue receives the procedure's return value and is passed back to the
                    // caller as it is.
                    dbHelper.ExecuteProcedureAndReturnValue("GP_nVipInsertCardSet", ref rtnvalue);
                }
                catch (Exception)
                {
                    // The original exception is dropped, so the caller sees only this fixed
                    // message and no database detail.
                    throw new Exception("执行算法出错！");
                }
            }
            return rtnvalue;
        }

        [WebMethod]
        public int DelLxSet(string nid)
        {
            if (!Limit.LIMIT_VIPCARD_TYPE_SET)
            {
                throw new Exception("没有权限！");
            }
            int rtnvalue = 0;
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                dbHelper.AddParameter("@nid", nid);
                try
                {
                    // The id is bound as @nid, and the procedure's return value becomes the method
                    // result.
                    dbHelper.ExecuteProcedureAndReturnValue("Gp_DelVipCardLx", ref rtnvalue);
                }
                catch (Exception)
                {
                    throw new Exception("执行算法出错！");
                }
            }
            return rtnvalue;
        }
        
        /// <summary>
        /// Read-only and without a permission check: it returns how many cards in nVipCardSign
        /// reference the type and are not marked deleted; a nonzero count means the type is still
        /// in use.
        /// </summary>
        [WebMethod]
        public int CheckVipLxRecord(string nid)
        {
            int rtnvalue = 0;
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                dbHelper.AddParameter("@nid", nid);
                try
                {
                    rtnvalue = dbHelper.ExecuteIntSQL("SELECT count(VipCardID) FROM nVipCardSign WHERE VipCardTypeId = @nid and deleted<>'1'");

                }
                catch (Exception)
                {
                    throw new Exception("执行算法出错！");
                }
            }
            return rtnvalue;
        }
    }

    [Serializable]
    public class VipCardLxSetDataSource : XWDbPagerDataSource
    {
        public VipCardLxSetDataSource(IHashObject pageParams)
            : base(UserInfo.ConnectionString)
        {
            queryParams = pageParams;
        }

        protected override DataTable DoQuery(DbHelper dbHelper)
        {
            // A new helper is built for each query around the DbHelper that the pager base
            // supplies.
            VipCardLxSetDataSourceHelper helper = new VipCardLxSetDataSourceHelper(dbHelper);
            return helper.DoQuery(queryParams);
        }
    }

    // 不是BILL，所以没有提供带BILLNUMBER的load函数
    public class VipCardLxSetDataSourceHelper
    {
        private DbHelper dbHelper;

        public VipCardLxSetDataSourceHelper(DbHelper dbHelper)
        {
            this.dbHelper = dbHelper;
        }

        public DataTable DoQuery(System.Collections.Generic.IDictionary<string, object> queryParams)
        {
            // queryParams is not passed on, so the procedure runs without parameters and each
            // query returns the full list of types.
            return GetResultDataTable(dbHelper.ExecuteProcedure("Web_nVipCardSet"));
        }

        /// <summary>
        /// Adds string columns yh and jf and fills them row by row from the numeric codes. For
        /// example, discounttype 5 gives 会员价 and ifJF 1 gives 参与积分. A code outside 0–5 or 0–1
        /// leaves the cell DBNull, and a DBNull code makes Convert.ToInt32 throw.
        /// </summary>
        public DataTable GetResultDataTable(DataTable dt)
        {
            dt.Columns.Add("yh", typeof(String));
            dt.Columns.Add("jf", typeof(String));
            foreach (DataRow dr in dt.Rows)
            {
                switch (Convert.ToInt32(dr["discounttype"]))
                {
                    case 0:
                        dr["yh"] = "不优惠";
                        break;
                    case 1:
                        dr["yh"] = "预设折扣1";
                        break;
                    case 2:
                        dr["yh"] = "预设折扣2";
                        break;
                    case 3:
                        dr["yh"] = "预设折扣3";
                        break;
                    case 4:
                        dr["yh"] = "预设折扣4";
                        break;
                    case 5:
                        dr["yh"] = "会员价";
                        break;
                }
                switch (Convert.ToInt32(dr["ifJF"]))
                {
                    case 0:
                        dr["jf"] = "不积分";
                        break;
                    case 1:
                        dr["jf"] = "参与积分";
                        break;
                }
            }
            return dt;
        }
    }
}
