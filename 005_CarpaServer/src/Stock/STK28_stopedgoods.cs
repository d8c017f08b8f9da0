/*
 * Backs the stopped-goods query page. Initialize creates the page data source and a default branch
 * filter, and StopOrUseGoods stops or re-enables the ticked goods in one batch. A query goes from
 * StopedGoodsDataSource to StopedGoodsDataSourceHelper, which calls FZBGetStopGoods with ktypeid,
 * ctypeid, stopdate, ptypeid and the user id. The batch joins the ticked ptypeid values into one
 * quoted, comma-separated string and passes it to BatchUpdatePtype inside a transaction. After a
 * successful commit it clears the cached ptype base info.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Carpa;
using Galbenia.Common;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using Galbenia.XiWa.Script;
using System.Collections;
using System.Data;
using CarpaServer.DbPage;
using CarpaServer.Stock;
namespace CarpaServer.Stock
{
    #region 服务端执行方

    /// <summary>
    /// 停用商品查询执行服务类(StopedGoodsQueryService)
    /// </summary>
    public class StopedGoodsQueryService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            Context["title"] = "停用商品查询";
            Context["StopedGoodsDataSource"] = new StopedGoodsDataSource(this.PageParams);
            Context["enablePrint"] = UserLimit.TYSPCX_DY;

            //非机构将默认填入当前登入机构
            IHashObject objInit_ = new HashObject();
            // When IsJmOperator is true, the branch filter is prefilled with the user's own branch
            // id and full name and is disabled (BranchIsEnabled false); otherwise it starts empty
            // and editable.
            bool isOp_ = AppUtils.UserInfo.IsJmOperator;
            string strBrId_ = AppUtils.UserInfo.BranchID.ToString();
            objInit_["ctypeid"] = isOp_ ? strBrId_ : "";
            objInit_["cfullname"] = isOp_ ? AppUtils.GetBaseFullName("Branch", strBrId_) : "";
            Context["BranchIsEnabled"] = !isOp_;
            Context["info"] = objInit_;
        }

        [WebMethod]
        public int StopOrUseGoods(int iStop, IList data)
        {
            int re = 1;
            string theStopDate;
            System.Text.StringBuilder strPtypeids_ = new System.Text.StringBuilder();
            // iStop 1 stamps the current date as the stop date; any other value sends 2050-12-31
            // instead.
            theStopDate = iStop == 1 ? AppUtils.GetCruDate() : "2050-12-31";
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                try
                {
                    dbHelper.BeginTransaction();
                    foreach (IHashObject row in data)
                    {
                        // Only rows whose choose value renders as the text True are collected.
                        // Each id is quoted, has its single quotes doubled and gets a trailing
                        // comma, so A1 and B2 give 'A1','B2',.
                        if (row["choose"].ToString() == "True")
                            strPtypeids_.Append("'" + (row.GetValue<string>("ptypeid") ?? "").Replace("'", "''") + "',");
                    }

                    string strPtypeids = strPtypeids_.ToString();
                    // The limit applies to the built string length, quotes and commas included,
                    // and is checked before any database call; the exception is caught below,
                    // which rolls back and rethrows.
                    if (strPtypeids.Length > 7000)
                    {
                        throw new InvalidOperationException("批量勾选商品过多，请减少商品勾选数量!");
                    }

                    // Drops the trailing comma; when nothing is ticked the list becomes '-1', so
                    // the procedure always receives a non-empty list.
                    strPtypeids = strPtypeids.Length > 0 ? strPtypeids.Substring(0, strPtypeids.Length - 1) : "'-1'";
                    dbHelper.AddParameter("Ptypeid", strPtypeids);
                    dbHelper.AddParameter("StopDate", theStopDate);
                    dbHelper.AddParameter("Stop", iStop);
                    re = dbHelper.ExecuteNonQueryProcedure("BatchUpdatePtype");
                    // When the procedure returns 0, the transaction is rolled back and 0 is
                    // returned without touching the cache.
                    if (re == 0)
                    {
                        dbHelper.RollbackTransaction();
                        return re; 
                    }
                    dbHelper.CommitTransaction();


                    // Runs only after the commit, so the ptype cache is not cleared for a change
                    // that was rolled back.
                    Galbenia.XiWa.Script.XWProfileCache.Current.InvalidateBaseInfoCache("ptype");


                    return re;
                }
                catch (Exception)
                {
                    // Any failure, the too-many-goods check included, undoes the transaction, and
                    // the exception then reaches the caller.
                    dbHelper.RollbackTransaction();
                    throw;
                }
            }
        }

    }
    #endregion

    #region 数据源

    /// <summary>
	/// 停用商品查询中间层调用执行类(StopedGoodsDataSource)
	/// </summary>
	[Serializable()]
    [DelayQuery()] 
	public class StopedGoodsDataSource : XWDbPagerDataSource
	{
        public StopedGoodsDataSource(IHashObject pageParams)
            : base(AppUtils.UserInfo.ConnectionString)
		{
			queryParams = pageParams;
		}

		protected override DataTable DoQuery(DbHelper dbHelper)
		{
            StopedGoodsDataSourceHelper helper = new StopedGoodsDataSourceHelper(dbHelper);
			return helper.DoQuery(queryParams);
		}


		
    }
    #endregion

    #region 中间层调用执行方
    /// <summary>
    /// 停用商品查询中间层调用执行方(StopedGoodsDataSourceHelper)
    /// </summary>
    public class StopedGoodsDataSourceHelper
    {
        // 调用执行方关联的数据连接访问对象
        private DbHelper dbHelper;

        // 构造函数
        public StopedGoodsDataSourceHelper(DbHelper dbHelper)
        {
            this.dbHelper = dbHelper;
        }

        // 执行查询语句
        public DataTable DoQuery(IHashObject queryParams)
        {
            // Parameters are passed by position, so their order must match what FZBGetStopGoods
            // expects.
            return GetResultDataTable(dbHelper.ExecuteProcedure("FZBGetStopGoods", new object[] { 
                            queryParams["ktypeid"],
                            queryParams["ctypeid"],
                            queryParams["stopdate"],
                            queryParams["ptypeid"],
                            AppUtils.UserInfo.UserID}));
        }
        /// <summary>
        /// Returns the table unchanged; DoQuery routes every result through here.
        /// </summary>
        public DataTable GetResultDataTable(DataTable dt)
        {
            return dt;
        }
    }
    #endregion
}
