/*
 * Backs a logged-in distribution stock query page. The page parameters go into
 * StockDistributingQueryListDataSource, which normalises the six filter values and adds the
 * current user as operatorid. It then runs Web_Stock_QueryDistributed on the helper supplied by
 * the pager.
 */
using System;
using System.Data;
using Galbenia.Common;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using Galbenia.XiWa.Script;

namespace CarpaServer.Stock
{

    /// <summary>
    /// 分销商品库存查询
    /// </summary>
    [NeedLogin]
    public class StockDistributingQueryListService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            base.Context["list"] = new StockDistributingQueryListDataSource(PageParams);
        }
    }
    #region   数据集

    [Serializable]
    public class StockDistributingQueryListDataSource : XWDbPagerDataSource
    {
        public StockDistributingQueryListDataSource(IHashObject pageParams)
            : base(UserInfo.ConnectionString)
        {
            queryParams = pageParams;
            // Each filter is read back as a string with an empty default, so absent keys still
            // reach the procedure as empty strings.
            queryParams["stypeid"] = queryParams.GetValue<string>("stypeid", "");
            queryParams["ktypeid"] = queryParams.GetValue<string>("ktypeid", "");
            queryParams["ptypeid"] = queryParams.GetValue<string>("ptypeid", "");
            queryParams["cargoid"] = queryParams.GetValue<string>("cargoid", "");
            queryParams["serial"] = queryParams.GetValue<string>("serial", "");
            queryParams["goodsnumber"] = queryParams.GetValue<string>("goodsnumber", "");
            queryParams["operatorid"] = UserInfo.UserID;
        }

        protected override DataTable DoQuery(DbHelper dbHelper)
        {
            return dbHelper.ExecuteProcedure("Web_Stock_QueryDistributed",queryParams );
        }
    }

    #endregion

}
