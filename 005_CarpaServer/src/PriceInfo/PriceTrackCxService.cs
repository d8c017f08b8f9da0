/*
 * Serves a price-tracking query page whose mode comes from the page parameter lx ("0" to "5"), and
 * each mode stands for one price column of the PriceTrack table. PriceTrackCxService.Initialize
 * fills the page Context with a title, column captions, one visibility flag per mode and button
 * flags built from the user's cost, add and modify permissions, then wraps the page parameters in
 * a PriceTrackCxDataSource. For each page, that data source has PriceTrackCxDataSourceHelper run
 * the Gp_PriceTrack procedure and keeps the total row count, which DoSum later reports. DelRecord
 * clears one mode's price on a single record and uses GetField to map lx to the column.
 */
using System;
using System.Collections.Generic;
using Galbenia.Web.Script;
using Galbenia.Web.Ajax;
using System.Data;
using Galbenia.XiWa.Script;

using CarpaServer.Base;

using System.Collections;

namespace CarpaServer.PriceInfo
{
    /// <summary>
    /// 说明  报价,询价,订单价,采购价格单查询
    /// </summary>
    [NeedLogin]
    public class PriceTrackCxService : PageService
    {
        /// <summary>
        /// 说明  页面初始化
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();

            // Rows per page from the user's setting; the data source divides by this same value to
            // turn a row offset into a page number.
            Context["userDeRowCount"] = UserInfo.UserDeRowCount;
            Context["cstWidth"] = "1000";
            Context["IsForeignCurrency"] = SysData.IsForeignCurrency;
            Context["cidfullname"] = PageParams.GetValue<string>("cname");
            // An empty bfullname falls back to the caption for all settlement units, and pfullname
            // below does the same with the caption for all products.
            Context["bfullname"] = string.IsNullOrEmpty(PageParams.GetValue<string>("bfullname")) ? "全部结算单位" : PageParams.GetValue<string>("bfullname");
            if (AppUtils.productName == "QP")
                Context["pfullname"] = string.IsNullOrEmpty(PageParams.GetValue<string>("pfullname")) ? "全部商品" : PageParams.GetValue<string>("pfullname");
            else
                Context["pfullname"] = string.IsNullOrEmpty(PageParams.GetValue<string>("pfullname")) ? "全部商品" : PageParams.GetValue<string>("pfullname");

            // The data source keeps this same PageParams object and blanks its bfullname and
            // pfullname entries, so the caption reads above have to happen before this line.
            Context["PriceTrackCxDataSource"] = new PriceTrackCxDataSource(PageParams);
            // All six mode flags start false, so only the block that matches lx turns one on; an
            // lx outside "0" to "5" leaves every flag false and sets no title or captions.
            Context["v1"] = false;
            Context["v2"] = false;
            Context["v3"] = false;
            Context["v4"] = false;
            Context["v5"] = false;
            Context["v6"] = false;
            // Each lx value sets the report title and the captions of the partner code and name
            // columns (customer for "0", "1" and "4", supplier for "2", "3" and "5"), and turns on
            // its own flag.
            if (PageParams["lx"].ToString() == "0")
            {
                Context["repname"] = "销售订单价格跟踪";
                Context["col1"] = "客户编号";
                Context["col2"] = "客户名称";
                Context["v1"] = true;
            }
            if (PageParams["lx"].ToString() == "1")
            {
                Context["repname"] = "销售价格跟踪";
                Context["col1"] = "客户编号";
                Context["col2"] = "客户名称";
                Context["v2"] = true;
            }
            if (PageParams["lx"].ToString() == "2")
            {
                Context["repname"] = "采购订单价格跟踪";
                Context["col1"] = "供货商编号";
                Context["col2"] = "供货商名称";
                Context["v3"] = true;
            }
            if (PageParams["lx"].ToString() == "3")
            {
                Context["repname"] = "采购价格跟踪";
                Context["col1"] = "供货商编号";
                Context["col2"] = "供货商名称";
                Context["v4"] = true;
            }
            if (PageParams["lx"].ToString() == "4")
            {
                Context["repname"] = "报价价格跟踪";
                Context["col1"] = "客户编号";
                Context["col2"] = "客户名称";
                Context["v5"] = true;
            }
            if (PageParams["lx"].ToString() == "5")
            {
                Context["repname"] = "询价价格跟踪";
                Context["col1"] = "供货商编号";
                Context["col2"] = "供货商名称";
                Context["v6"] = true;
            }
            // Users without the cost-price permission see four asterisks in place of the cost
            // value.
            Context["showcostrpice"] = Limit.LIMIT_CHECKCOSTPRICE ? "" : "****";
            bool iscost = Limit.LIMIT_CHECKCOSTPRICE;
            bool isrece = Limit.LIMIT_CHECKRECPRICE;
            bool isadd = Limit.LIMIT_ADDNEWPRICETRACKPRICE;
            bool ismod = Limit.LIMIT_MODIFYPRICETRACKPRICE;

            // With the cost permission, add and modify follow their own permissions; without it,
            // the purchase-side modes "2", "3" and "5" hide both, and the customer-side modes
            // still follow the permissions.
            if (iscost)//具有查看成本价权限
            {
                Context["showadd"] = isadd ? true : false; //具有新增权限

                Context["showmod"] = ismod ? true : false; //具有修改权限
            }
            else//不具有查看成本价权权限
            {
                // Example: lx "3" with no cost permission gives showadd and showmod false even
                // when isadd and ismod are true.
                if (PageParams["lx"].ToString() == "2" || PageParams["lx"].ToString() == "3" || PageParams["lx"].ToString() == "5")
                {//采购访问一律不能新增录入
                    Context["showadd"] = false; //不具有新增权限
                    Context["showmod"] = false; //不具有修改权限
                }
                else
                {//这个客户访问  一律可以录入

                    Context["showadd"] = isadd ? true : false;  //具有新增权限

                    Context["showmod"] = ismod ? true : false;  //具有修改权限
                }

            }
            // Batch modify needs both add and modify rights, plus the cost right in modes "2", "3"
            // and "5". Example: isadd and ismod true and iscost false give true for lx "0" and
            // false for lx "5".
            if (isadd && ismod)//具有新增和修改权限 
            {
                if ((PageParams["lx"].ToString() == "2" || PageParams["lx"].ToString() == "3" || PageParams["lx"].ToString() == "5") && !iscost)
                {//带采购进来的  并且用户不具有查看成本价权限
                    Context["showbmod"] = false; //批量修改按钮隐形
                }
                else
                {

                    Context["showbmod"] = true; //批量修改按钮可视

                }
            }
            else//不具有新增和修改权限 
            {
                Context["showbmod"] = false;  //批量修改按钮隐形
            }

        }

        /// <summary>
        /// 说明：执行删除算法
        /// </summary>
        [WebMethod]
        public int DelRecord(HashObject obj)
        {
            int r = 0;
            string lx = obj["lx"].ToString();
            // The same rule as the batch-modify button, but it checks only modify and cost:
            // without them the call throws before any database work.
            if (!Limit.LIMIT_MODIFYPRICETRACKPRICE || ((lx == "2" || lx == "3" || lx == "5") && !Limit.LIMIT_CHECKCOSTPRICE))
            {
                throw new Exception("没有删除权限！");
            }
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                // Btypeid, ptypeid, stypeid, uid and cid together select the record; cid and uid
                // default to 0 when missing from obj.
                dbHelper.AddParameter("@btypeid", obj["btypeid"].ToString());
                dbHelper.AddParameter("@ptypeid", obj["ptypeid"].ToString());
                dbHelper.AddParameter("@stypeid", obj["stypeid"].ToString());
                dbHelper.AddParameter("@cid", obj.GetValue<int>("cid", 0));
                dbHelper.AddParameter("@uid", obj.GetValue<int>("uid", 0));
                try
                {
                    // The batch first nulls this mode's column and then deletes the record only if
                    // all six price columns are null or zero. So the record stays while any other
                    // mode still holds a price. r gets the count that ExecuteNonQuerySQL returns
                    // for the whole batch.
                    r = dbHelper.ExecuteNonQuerySQL(string.Format(@" update PriceTrack set {0}=null where Btypeid=@btypeid and ptypeid=@ptypeid and stypeid=@stypeid and uid=@uid and cid=@cid
                            IF EXISTS(SELECT 1 FROM PriceTrack where Btypeid=@btypeid and ptypeid=@ptypeid
                                        and stypeid=@stypeid and uid=@uid and cid=@cid AND ISNULL(SalePrice,0)=0 AND ISNULL(CostPrice,0)=0 AND 
	                                    ISNULL(SaleOrderPrice,0)=0 AND ISNULL(BuyOrderPrice,0)=0  AND  ISNULL(QueryPrice,0)=0 AND ISNULL(ResponsePrice,0)=0 )
                                DELETE PriceTrack WHERE Btypeid=@btypeid and ptypeid=@ptypeid and stypeid=@stypeid and uid=@uid and cid=@cid", GetField(obj["lx"].ToString())));
                }
                catch (Exception e)
                {
                    // Any database error is rethrown with a fixed message, and the original
                    // exception is not attached.
                    throw new Exception("执行删除算法出错！");
                }
            }

            return r;

        }
        /// <summary>
        /// 获取需要删除的内容
        /// </summary>
        /// <param name="ntype"></param>
        /// <returns></returns>
        public string GetField(string ntype)
        {
            string field = string.Empty;
            // Maps the lx mode to its PriceTrack price column; these six columns are the same ones
            // tested in DelRecord's delete condition.
            switch (ntype)
            {
                case "0":
                    field = "SaleOrderPrice";
                    break;
                case "1":
                    field = "SalePrice";
                    break;
                case "2":
                    field = "BuyOrderPrice";
                    break;
                case "3":
                    field = "CostPrice";
                    break;
                case "4":
                    field = "ResponsePrice";
                    break;
                case "5":
                    field = "QueryPrice";
                    break;
            }

            return field;
        }
    }

    /// <summary>
    /// 说明  报价,询价,订单价格,采购价格单查询数据源
    /// </summary>
    [Serializable]
    public class PriceTrackCxDataSource : XWSpPagerDataSource
    {
        /// <summary>
        /// Total row count from the latest query; DoQuery sets it through the helper and DoSum
        /// reads it.
        /// </summary>
        public int intBillCount = 0;
        public PriceTrackCxDataSource(IHashObject pageParams)
            : base(UserInfo.ConnectionString)
        {
            // queryParams is the page's own parameter object, so the changes below also show up in
            // the page service's PageParams.
            queryParams = pageParams;
            
            AppUtils.setDefaultValue(queryParams, "ptypeid", UserInfo.PublicManPty);
            // The code and name text filters are blanked on every construction, so the procedure
            // always gets them as empty strings.
            queryParams["busercode"] = "";
            queryParams["bfullname"] = "";
            queryParams["pusercode"] = "";
            queryParams["pfullname"] = "";
            // When UserConfig.BtypeAll is false, an empty btypeid is replaced with the fixed id
            // "00001" in modes "0", "1" and "4" and with "00002" in the other modes; a non-empty
            // btypeid is kept.
            if (!UserConfig.BtypeAll)
            {
                if (queryParams["lx"].ToString() == "0" || queryParams["lx"].ToString() == "1" || queryParams["lx"].ToString() == "4")
                    queryParams["btypeid"] = queryParams.GetValue<string>("btypeid", "") == "" ? "00001" : queryParams["btypeid"];
                else
                    queryParams["btypeid"] = queryParams.GetValue<string>("btypeid", "") == "" ? "00002" : queryParams["btypeid"];
            }

        }

        protected override DataTable DoQuery(DbHelper dbHelper,
            int first, int count)
        {
            PriceTrackCxDataSourceHelper helper;
            // 对于报表要特殊处理
            if (IsReporting)
            {
                helper = new PriceTrackCxDataSourceHelper(dbHelper);
                return helper.DoQuery(queryParams, IsReporting, out intBillCount);
            }
            else
            {
                // first is incremented before the division. With 20 rows per page, first 0 gives
                // page 1, first 20 gives ceil(21/20) = 2, and first 40 gives ceil(41/20) = 3.
                int intPageNo = (int)Math.Ceiling((decimal)(++first) / UserInfo.UserDeRowCount);
                queryParams["intPageNo"] = intPageNo;

                helper = new PriceTrackCxDataSourceHelper(dbHelper);
                return helper.DoQuery(queryParams, IsReporting, out intBillCount);
            }
        }

        protected override IHashObject DoSum(DbHelper dbHelper, out int itemCount)
        {
            // Returns no summary values, only the count stored by the most recent DoQuery, so
            // DoQuery has to run on this instance first or the count stays 0.
            itemCount = intBillCount;
            return null;
        }
    }
    /// <summary>
    /// 说明  报价,询价,订单价格,采购价格单查询数据源帮助类
    /// </summary>
    public class PriceTrackCxDataSourceHelper
    {

        /// <summary>
        /// Supplied by the caller; this helper only issues commands on it and does not dispose it.
        /// </summary>
        private DbHelper dbHelper;
        public PriceTrackCxDataSourceHelper(DbHelper dbHelper)
        {
            this.dbHelper = dbHelper;
        }

        internal DataTable DoQuery(IDictionary<string, object> queryParams, bool IsReporting, out int intBillCount)
        {
            // Both branches call Gp_PriceTrack with the same positional arguments, whose order
            // must match the procedure's parameter list. The only difference is the last argument:
            // 0 for paged display and 1 for reporting.
            if (!IsReporting)
                return GetResultDataTable(dbHelper.ExecuteProcedure("Gp_PriceTrack", UserInfo.UserID, queryParams["btypeid"], queryParams["ptypeid"], queryParams["stypeid"],
                    queryParams["lx"], queryParams["pusercode"], queryParams["pfullname"], queryParams["busercode"], queryParams["bfullname"], queryParams["showzero"],
                    queryParams["intPageNo"], queryParams["cid"], queryParams["uid"],0), out intBillCount);
            else
                return GetResultDataTable(dbHelper.ExecuteProcedure("Gp_PriceTrack", UserInfo.UserID, queryParams["btypeid"], queryParams["ptypeid"], queryParams["stypeid"],
                    queryParams["lx"], queryParams["pusercode"], queryParams["pfullname"], queryParams["busercode"], queryParams["bfullname"], queryParams["showzero"],
                    queryParams["intPageNo"], queryParams["cid"], queryParams["uid"], 1), out intBillCount);
        }

        public DataTable GetResultDataTable(DataTable dt, out int intBillCount)
        {
            // The total count is read from the RowSum column of the first row, and an empty result
            // gives a count of 0.
            if (dt.Rows.Count > 0)
            {
                intBillCount = Convert.ToInt32(dt.Rows[0]["RowSum"]);
            }
            else
            {
                intBillCount = 0;
            }
            return dt;
        }
    }
}
