/**********************商品页面自定义服务****************************/
using System;
using System.Data;

using Galbenia.Web.Ajax;
using Galbenia.XiWa.Script;
using Galbenia.Web.Script;
using CarpaServer;

namespace CarpaServer.QP.Base
{
    /// <summary>
    /// The product-list page service. Initialize registers the pager data source under "list".
    /// Delete, Stop and Start each take the product object plus the id of the pager whose cached
    /// pages must be dropped.
    /// </summary>
    [NeedLogin]
    public class PtypeListService : DbPageService
    {
        public override void Initialize()
        {
            base.Initialize();
            this.Context["list"] = new PtypeListPagerSource(this.PageParams);
        }
        [WebMethod]
        [NeedSyncProxy]
        public bool Delete(HashObject obj, string pagerId)
        {
            // Invalidation runs before the delete, so the cached pages are discarded even when
            // DeleteBase returns false.
            base.InvalidatePagerDataSourceCache(pagerId);
            return BaseUtils.DeleteBase(obj, BaseTypeOfDeleteBaseInfo.Ptype);
        }

        [WebMethod]
        public bool Stop(HashObject obj, string pagerId)
        {
            // Stop calls the fully qualified CarpaServer.Base helpers. It still invalidates the
            // pager first, as Delete and Start do.
            base.InvalidatePagerDataSourceCache(pagerId);
            return CarpaServer.Base.BaseUtils.Stop(obj, CarpaServer.Base.BaseTypeOfDeleteBaseInfo.Ptype);
        }
        [WebMethod]
        public bool Start(HashObject obj, string pagerId)
        {
            base.InvalidatePagerDataSourceCache(pagerId);
            return BaseUtils.Start(obj, BaseTypeOfDeleteBaseInfo.Ptype);
        }

        /// <summary>
        /// val is stored inverted: 0 writes stopbuy = 1, and any other value writes 0. For example,
        /// StopBuy(id, 0) sets stopbuy to 1.
        /// </summary>
        [WebMethod]
        public void StopBuy(string ptypeid,int val)
        {
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                dbHelper.AddParameter("@typeid",ptypeid);
                dbHelper.AddParameter("@stopbuy", val==0?1:0);
                // The update also requires sonnum = 0. For any other row it silently changes
                // nothing and raises no error.
                string strSQL = "Update ptype SET stopbuy=@stopbuy WHERE typeid=@typeid AND sonnum=0";
                dbHelper.ExecuteNonQuerySQL(strSQL);
            }
        }
        [WebMethod]
        [NeedSyncProxy]
        public string GetPath(string typeId)
        {
            return PtypePageHelper.GetPath(typeId).Replace("商品","商品");
        }
       
    }
    #region
    [Serializable]
    public class PtypeListPagerSource : XWDbPagerDataSource
    {
        public PtypeListPagerSource(IHashObject pageParams)
            : base(UserInfo.ConnectionString)
        {
            this.queryParams = pageParams;
            // showStopped is read as an int with a default of 0, and is sent to the procedure
            // under the name ifDeleted.
            this.queryParams["ifDeleted"] = pageParams.GetValue<int>("showStopped", 0);
            this.queryParams["chvOperatorID"] = UserInfo.UserID;
            this.queryParams["DbName"] = "Ptype";
        }

        protected override DataTable DoQuery(DbHelper dbhelper)
        {

            // The supplied DbHelper is not used here. All filtering comes from queryParams, which
            // are passed to QP_SelP.
            return AppUtilsFunction.ExecuteProcedure("QP_SelP", this.queryParams);
        }

        public override void AddSummaryItems(SummaryItemCollection items)
        {
        }

        protected override void DoAfterJoin(DbHelper dbHelper, DataTable table)
        {
            if (table == null) return;
            // DataTable column names are matched case-insensitively, so "typeid_unitrate1" and
            // "typeid_UnitRate1" refer to the same column.
            if (!table.Columns.Contains("typeid_unitrate1")) return;
            foreach (DataRow row in table.Rows)
            {
                // The test compares text, so only values that print exactly as "0.0000" are
                // cleared. For example, 1.5000 is kept, and a zero printed as "0.00" is also kept.
                if (row["typeid_UnitRate1"].ToString() == "0.0000")
                {
                    row["typeid_unitrate1"] = DBNull.Value;
                }
            }
        }
    }
    #endregion
}
