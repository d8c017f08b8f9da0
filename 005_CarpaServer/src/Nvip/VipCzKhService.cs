/*
 * Backs a member card lookup page. Initialize puts a pager data source into the page context. When
 * the pager queries, that source passes its DbHelper to a helper class. The helper joins card
 * records with card type settings and filters card codes with a LIKE pattern that
 * AppUtils.GetDoubleLikeStr builds from the "filterstr" page parameter. Rows come back sorted by
 * card code.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Web;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using CarpaServer.Service;
using Galbenia.XiWa.Script;

namespace CarpaServer.Nvip
{
    /// <summary>  
    /// 会员充值消费
    /// </summary>
    [NeedLogin]
    public class VipCzKhService : PageService
    {
        #region 界面初始化
        /// <summary>
        /// 界面初始化
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();
            //界面数据
            Context["VipCzKhDataSource"] = new VipCzKhDataSource(base.PageParams);
        }

        #endregion
    }

    #region 数据来源
    /// <summary>
    /// 数据来源
    /// </summary>
    [Serializable]
    public class VipCzKhDataSource : XWDbPagerDataSource
    {
        public VipCzKhDataSource(IHashObject pageParams)
            : base(UserInfo.ConnectionString)
        {
            // The page parameters become the query parameters, so DoQuery later reads "filterstr"
            // from the same object the page supplied.
            queryParams = pageParams;
        }

        protected override DataTable DoQuery(DbHelper dbHelper)
        {
            // A new helper is built on each query around the DbHelper that the pager base hands
            // in.
            VipCzKhDataSourceHelper helper = new VipCzKhDataSourceHelper(dbHelper);
            return helper.DoQuery(queryParams);
        }

    }
    #endregion

    #region 数据获得
    /// <summary>
    /// 数据获得
    /// </summary>
    public class VipCzKhDataSourceHelper
    {
        #region Private Fields
        private DbHelper dbHelper;
        #endregion

        public VipCzKhDataSourceHelper(DbHelper dbHelper)
        {
            this.dbHelper = dbHelper;
        }

        public DataTable DoQuery(IDictionary<string, object> queryParams)
        {
            dbHelper.AddParameter("@uorname", AppUtils.GetDoubleLikeStr(queryParams["filterstr"]));

            // The columns are aliased to typeid and fullname. Because the join is an inner join on
            // vipcardtypeid, a card whose type has no row in nVipCardSet is left out of the
            // result.
            return this.GetResultDataTable(dbHelper.ExecuteSQL(@"SELECT s.vipcardid as typeid,s.vipcardcode as fullname,s.bname,n.typename FROM nVipCardSign s,nVipCardSet n WHERE s.vipcardtypeid = n.vipcardtypeid and s.vipcardcode like @uorname ORDER BY s.vipcardcode"));
        }

        /// <summary>
        /// Returns the table it is given, unchanged.
        /// </summary>
        public DataTable GetResultDataTable(DataTable dt)
        {
            return dt;
        }
    }
    #endregion
}
