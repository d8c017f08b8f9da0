/*
 * Lists production templates. ProduceModelDataSource passes its parameters to
 * ProduceModelDataSourceHelper, which runs one parameterized query over ProduceModelIndex joined
 * with the products that F_GetManPTypeAll returns for the current user. The query filters with
 * LIKE on product id, template name, comment, product name and product code.
 */
using System;
using System.Collections.Generic;
using Galbenia.XiWa.Script;
using System.Data;

using CarpaServer.Base;
using System.Web;
using System.Collections;

using System.Data.SqlClient;
using System.Data.OleDb;





namespace CarpaServer.Stock
{
    /// <summary>
    /// 说明  生产模板的查询数据集类
    /// </summary>
    [Serializable]
    public class ProduceModelDataSource : XWDbPagerDataSource
    {
        public ProduceModelDataSource(Galbenia.Web.Script.IHashObject pageParams)
            : base(UserInfo.ConnectionString)
        {
            // Keeps the caller's parameter object, so ptypeid as set by
            // ProduceModelService.Initialize reaches the query.
            queryParams = pageParams;

        }
        protected override DataTable DoQuery(Galbenia.Web.Script.DbHelper dbHelper)
        {
            ProduceModelDataSourceHelper helper = new ProduceModelDataSourceHelper(dbHelper);
            return helper.DoQuery(queryParams);
        }



    }

    /// <summary>
    /// 说明  生产模板查询数据集帮助类
    /// </summary>
    public class ProduceModelDataSourceHelper
    {

        /// <summary>
        /// Supplied by the caller; the helper adds parameters to it and runs the query but does not
        /// dispose it.
        /// </summary>
        private Galbenia.Web.Script.DbHelper dbHelper;
        public ProduceModelDataSourceHelper(Galbenia.Web.Script.DbHelper dbHelper)
        {
            this.dbHelper = dbHelper;
        }

        /// <summary>
        /// 说明：读取查询数据集
        /// </summary>
        public DataTable DoQuery(IDictionary<string, object> queryParams)
        {

            // ptypeid goes through GetRightLikeStr, while the four text filters go through
            // GetDoubleLikeStr, so the id and the text fields get different LIKE patterns.
            dbHelper.AddParameter("@ptypeid", AppUtils.GetRightLikeStr(queryParams["ptypeid"]));
            dbHelper.AddParameter("@mbmc", AppUtils.GetDoubleLikeStr(queryParams["mbmc"]));
            dbHelper.AddParameter("@spbh", AppUtils.GetDoubleLikeStr(queryParams["spbh"]));
            dbHelper.AddParameter("@spmc", AppUtils.GetDoubleLikeStr(queryParams["spmc"]));
            dbHelper.AddParameter("@zy", AppUtils.GetDoubleLikeStr(queryParams["zy"]));
            dbHelper.AddParameter("@userid", UserInfo.UserID);

            // The join keeps only templates whose product is in F_GetManPTypeAll for this user;
            // rows are sorted by template name and then by product name.
            string sql = "select a.*,b.fullname,b.usercode from ProduceModelIndex a join dbo.F_GetManPTypeAll(@userid) b on (a.ptypeid=b.typeid) where a.Ptypeid Like @ptypeid And a.ProduceModelName Like @mbmc And a.Comment Like @zy And b.fullname LIKE @spmc And b.usercode LIKE @spbh order by a.ProduceModelName,b.fullname";

            DataTable dt = dbHelper.ExecuteSQL(sql);

            return GetResultDataTable(dt);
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
