/*
 * Backs the safe-stock limit page for logged-in users. Initialize puts a pager data source into
 * the page context, and two web methods write upper limit, lower limit and order quantity through
 * stored procedures. The data source lists leaf products with their limits, taken from StockAlarm
 * rows stored under warehouse id 00000, and their summed stock from goodsstocks. Rows are limited
 * to products that F_GetManPTypeAll returns for the current user. When the page parameters carry a
 * non-empty querytype, the data source switches to a recursive query that expands the chosen
 * product categories into their leaf products. Database errors in either web method reach the
 * caller only as one generic save-failure message.
 */
using System;
using System.Web;
using Galbenia.Web.Ajax;
using Galbenia.XiWa.Script;
using Galbenia.Web.Script;
using System.Data;
using Galbenia.XiWa;
using CarpaServer.Service;

namespace CarpaServer.Stock
{
    [NeedLogin]
    public class StockAlermSetService : PageService
    {

        public override void Initialize()
        {
            base.Initialize();

            // The data source gets the same PageParams the page received. The filters the page
            // posted (usercode, fullname, querytype, ptypeid) therefore decide which query DoQuery
            // runs.
            Context["StockAlermSetDataSource"] = new StockAlermSetDataSource(PageParams);
        }

        /// <summary>
        /// 安全库存上下限设置
        /// </summary>
        /// <param name="ptypeid">商品类别编码</param>
        /// <param name="sx">上限</param>
        /// <param name="xx">下限</param>
        /// <param name="kc">起定量</param>
        /// <param name="ktypeid">仓库编码</param>
        /// <returns></returns>
        [WebMethod]
        public int DealAlerm(string ptypeid, decimal sx, decimal xx, decimal kc, string ktypeid)
        {
            // Holds the procedure's RETURN value, which is passed to the caller unchanged. What
            // its numbers mean is decided inside Gp_DealStockAlermSetData.
            int nReturn = 0;
            using (DbHelper db = AppUtils.CreateDbHelper())
            {
                // These parameter names must match those declared by Gp_DealStockAlermSetData.
                db.AddParameter("@ptypeid",ptypeid);
                db.AddParameter("@sx",sx);
                db.AddParameter("@xx",xx);
                db.AddParameter("@kc",kc);
                db.AddParameter("@ktypeid",ktypeid);

                try
                {
                    // Reads the procedure's RETURN value rather than a result set.
                    nReturn = db.ExecuteReturnValueProcedure("Gp_DealStockAlermSetData");
                }
                catch (Exception)
                {
                    // The caught exception is dropped, so callers see only this message and never
                    // the database error.
                    throw (new Exception("保存上下限失败！"));
                }
            }

            return nReturn;

        }

        /// <summary>
        /// 安全上下限批量设置
        /// </summary>
        /// <param name="usercode">商品时的用户码，用于过滤条件</param>
        /// <param name="fullname">商品时的全称，用于过滤条件</param>
        /// <param name="querytype">该值代表数据的传输方式
        /// 传入有值代表传入商品编码，单码传输,传入商品类别编码，加载下属
        /// 1、传入值为空或者null，则为批量生成，接收条件usercode fullname 
        /// 2、agr:ptypeids,四位、快速生成， 六位 (传递结果集以逗号隔开) 设置商品类别 其下属成员,设置商品
        /// </param>
        /// <returns></returns>
        [WebMethod]
        public object[] DealAlertPlSet(string usercode, string fullname, string ptypeids, string querytype, string ktypeid, string d11, string d12, decimal d13,string d21, string d22, decimal d23, string d31, string d32, decimal d33)
        {
            int nReturn = 0;
            string leftfullname, rightfullname;

            using (DbHelper db = AppUtils.CreateDbHelper())
            {
                // The operator id comes from the logged-in user and not from a method argument, so
                // a caller cannot choose which id is sent.
                db.AddParameter("@OperatorID", UserInfo.UserID);
                db.AddParameter("@PUserCode", usercode);//按物料编码
                db.AddParameter("@PFullName", fullname);//按物料名称

                db.AddParameter("@KTypeId", ktypeid);

                // Each of the three settings (up, down, order) is sent as a triple of formula,
                // calculation and factor. Only the factor is numeric: d11–d13 go to the upper
                // limit, d21–d23 to the lower limit, d31–d33 to the order quantity.
                db.AddParameter("@UpFormula", d11);
                db.AddParameter("@UpCalculate", d12);
                db.AddParameter("@UpFactor", d13);

                db.AddParameter("@DownFormula", d21);
                db.AddParameter("@DownCalculate", d22);
                db.AddParameter("@DownFactor", d23);

                db.AddParameter("@OrderFormula", d31);
                db.AddParameter("@OrderCalculate", d32);
                db.AddParameter("@OrderFactor", d33);

                // Both output parameters start as empty strings and are read back after the call
                // through outValue.
                db.AddOutputParameter("@LeftFullName", "");
                db.AddOutputParameter("@RightFullName", "");

                db.AddParameter("@ptypeids", ptypeids);
                db.AddParameter("@querytype", querytype);//传入具表查询条件
                try
                {
                    IHashObject outValue;
                    
                    // Runs GP_StockAlarmAutoSet and gets both its RETURN value and a hash of
                    // output parameters keyed by their @ names.
                    nReturn = db.ExecuteOutputParameterProcedureAndReturnValue("GP_StockAlarmAutoSet", out outValue);
                    leftfullname = outValue["@LeftFullName"].ToString();
                    rightfullname = outValue["@RightFullName"].ToString();
                    // The result is a three-element array in fixed order: return value, left full
                    // name, right full name. Client code must index it in that order.
                    return new object[] { nReturn, leftfullname, rightfullname };
                }
                catch (Exception)
                {
                    // Any failure in this block, including reading the outputs, is reported with
                    // the same generic message as DealAlerm.
                    throw (new Exception("保存上下限失败！"));
                }
            }

            
        }
    }

    /// <summary>
    /// Pager data source for the safe-stock grid. It keeps the page parameters in queryParams and
    /// builds its SQL on each DoQuery call.
    /// </summary>
    [Serializable]//可序列化的attribute
    //库存预警数据源
    public class StockAlermSetDataSource : XWDbPagerDataSource
    {

        /// <summary>
        /// The connection string comes from the current user's session data.
        /// </summary>
        public StockAlermSetDataSource(IHashObject pageParams)
            : base(UserInfo.ConnectionString)
        {
            queryParams = pageParams;

        }

        protected override DataTable DoQuery(DbHelper dbHelper)
        {
            // The value 00000 is replaced with an empty string before it is turned into the
            // @ptypeid LIKE pattern below.
            string strptyid = UserInfo.PublicManPty; 
            if (UserInfo.PublicManPty == "00000") strptyid = "";
            string strktyid = UserInfo.PublicManKty;
            if (UserInfo.PublicManKty == "00000") strktyid = "";

            //范围限制传过来的Ptypes,操作员类别Ptype,操作员仓库类别
            if (queryParams.ContainsKey("querytype"))
            {
                // Both conditions must hold: the key must exist and its value must be non-empty.
                // An empty querytype falls through to the plain filter query.
                if (!string.IsNullOrEmpty(queryParams["querytype"].ToString()))
                {
                    return DoMutipleChoiceQuery(dbHelper);
                }
            }
           
            // isNull turns a missing limit into 0. The StockAlarm join only takes rows with
            // KtypeId '00000', so the limits shown are those stored under that warehouse id. G.Qty
            // is summed over every goodsstocks row for the product.
            string sql_split = "SELECT p.typeid,p.usercode,p.fullname,p.unit1,isNull(S.UplimitQty,0) as UplimitQty,";
            sql_split += "isNull(S.DownLimitQty,0) as DownLimitQty,isNull(S.OrderQty,0) as OrderQty,";
            sql_split += "sum(isnull(G.Qty,0)) as sumqty from ptype p left join StockAlarm S on P.typeId = S.PtypeId and S.KtypeId='00000' left join goodsstocks G on P.typeId= G.PtypeId ";
            // sonnum<=0 keeps only leaf products. The F_GetManPTypeAll subquery further keeps only
            // the ids that function returns for the current user.
            sql_split += "where P.sonnum<=0  and P.usercode like @usercode and P.Fullname like @fullname and P.typeid like @ptypeid and p.typeid in (select typeid from dbo.F_GetManPTypeAll('" + UserInfo.UserID + "')) ";
            // The limit columns are part of the grouping, so each product yields one row carrying
            // its summed stock.
            sql_split += "group by p.typeid,p.usercode,p.fullname,p.unit1, UplimitQty,DownLimitQty,OrderQty order by P.usercode ";

            // The usercode and fullname filters are turned into LIKE patterns by AppUtils helpers.
            // The product-range filter uses the adjusted strptyid.
            dbHelper.AddParameter("@usercode", AppUtils.GetDoubleLikeStr(queryParams["usercode"]));
            dbHelper.AddParameter("@fullname", AppUtils.GetDoubleLikeStr(queryParams["fullname"]));
            dbHelper.AddParameter("@ptypeid", AppUtils.GetRightLikeStr(strptyid));

            return dbHelper.ExecuteSQL(sql_split);
           
        }
        /// <summary>
        /// 供批量安全库存设置
        /// </summary>
        /// <param name="dbHelper"></param>
        /// <returns></returns>
        protected DataTable DoMutipleChoiceQuery(DbHelper dbHelper)
        {
            System.Text.StringBuilder sbList = new System.Text.StringBuilder();
            // The CTE temp starts from the anchor ptype rows. Its UNION ALL part keeps adding rows
            // whose ParId equals a typeId already in temp, so temp holds the anchors and all their
            // descendants.
            sbList.Append("WITH temp AS( ");

            sbList.Append("SELECT * FROM dbo.ptype P");
            // The id list is read from the ptypeid key. Without a non-empty value there is no
            // WHERE clause, and every ptype row becomes an anchor. Example: "0001,0002" is split
            // on commas by f_split, so temp starts at those two ids.
            if (queryParams.ContainsKey("ptypeid"))
            {
                string pid = queryParams["ptypeid"] as string;
                if (!string.IsNullOrEmpty(pid))
                {
                    sbList.Append(" WHERE P.typeid in (SELECT * FROM dbo.f_split(@ptypeids,',')) ");
                    dbHelper.AddParameter("@ptypeids", pid);
                }
            }

            sbList.Append(" UNION ALL SELECT b.* FROM temp a,ptype b WHERE b.ParId = a.typeId )");

            sbList.Append(" SELECT p.typeid,p.usercode,p.fullname,p.unit1,isNull(S.UplimitQty,0) as UplimitQty,");
            sbList.Append(" isNull(S.DownLimitQty,0) as DownLimitQty,isNull(S.OrderQty,0) as OrderQty,sum(isnull(G.Qty,0)) as sumqty");
            sbList.Append(" FROM dbo.ptype p");
            sbList.Append(" left join StockAlarm S on P.typeId = S.PtypeId and S.KtypeId='00000' ");
            sbList.Append(" left join goodsstocks G on P.typeId= G.PtypeId");
            // Keeps only rows with sonnum 0 that lie inside the expanded tree, with the same
            // StockAlarm and goodsstocks columns as the plain query.
            sbList.Append(" WHERE p.sonnum = 0 and p.typeid in (SELECT typeId FROM temp)");
            // Applies the same per-user product limit as DoQuery.
            sbList.Append(" and p.typeid in (select typeid from dbo.F_GetManPTypeAll('" + UserInfo.UserID + "'))");
            sbList.Append(" group by p.typeid,p.usercode,p.fullname,p.unit1, UplimitQty,DownLimitQty,OrderQty order by P.usercode");

            return dbHelper.ExecuteSQL(sbList.ToString());
        }

        /// <summary>
        /// Registers the stock total and the three limit columns as the pager's summary columns.
        /// </summary>
        public override void AddSummaryItems(SummaryItemCollection items)
        {
            items.Add("sumqty");
            items.Add("upLimitqty");
            items.Add("downLimitqty");
            items.Add("orderqty");

        }

  
    }
}
