/*
 * Supplies the member consumption detail query as a delayed, paged data source. The data source
 * stores the page parameters, and when the pager runs DoQuery with its own DbHelper, the work goes
 * to the helper class. The helper fills in a default product code and calls
 * FZGetVipPtypeSaleDetail with positional arguments, some taken from the parameters and some
 * fixed.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using Galbenia.Web.Script;
using Galbenia.XiWa.Script;

namespace CarpaServer.Vip
{
    /// <summary>
    /// 会员消费明查询数据源
    /// </summary>
    [Serializable]
    [DelayQuery]
    public class UQueryConsumeDetailDataSource : XWDbPagerDataSource
    {
        /// <summary>
        /// Connects with the current user's connection string and keeps the page parameters in the
        /// inherited queryParams for later queries.
        /// </summary>
        public UQueryConsumeDetailDataSource(IHashObject pageParams): base(AppUtils.UserInfo.ConnectionString)
        {
            queryParams = pageParams;
        }

        protected override DataTable DoQuery(DbHelper dbHelper)
        {
            // The helper is created for each query so that it uses the DbHelper the pager passes
            // in.
            var helper = new UQueryConsumeDetailDataSourceHelper(dbHelper);
            return helper.DoQuery(queryParams);
        }
    }


    /// <summary>
    /// 会员消费明查询数据源
    /// </summary>
    public class UQueryConsumeDetailDataSourceHelper
    {
        Galbenia.Web.Script.DbHelper dbHelper;
        /// <summary>
        /// 会员消费明查询数据源
        /// </summary>
        public UQueryConsumeDetailDataSourceHelper(Galbenia.Web.Script.DbHelper dbHelper)
        {
            this.dbHelper = dbHelper;
        }

        public DataTable DoQuery(IHashObject queryParams)
        {
            // A missing ptypeid becomes "". This changes the object passed in, so the default
            // stays in the data source's stored parameters.
            if (!queryParams.ContainsKey("ptypeid"))
            {
                queryParams["ptypeid"] = "";
            }
            // Arguments are passed by position, so their order must match the procedure's
            // parameter list. Warehouse is always "全部", branch is always "0", and the promotion
            // and serial numbers are always empty.
            return GetResultDataTable(
                    dbHelper.ExecuteProcedure("FZGetVipPtypeSaleDetail",
                                                    queryParams["cardid"]            //会员ID
                                                    , queryParams["sHolderName"]        //会员名称
                                                    , queryParams["CardType"]        //会员类型ID
                                                    , queryParams["ctypeid"]            //二级类型
                                                    , queryParams["startdate"]        //开始日期
                                                    , queryParams["enddate"]        //结束日期
                                                    , queryParams["ptypeid"]        //商品编码
                                                    , queryParams["opetypeid"]        //业务员编码
                                                    , "全部"        //仓库编码
                                                    , queryParams["etypeid"]        //操作员编码
                                                    , "0"            //分店编码
                                                    , ""            //促销单号
                                                    , ""            //流水单号
                                                    , queryParams["syctypeid"]        //收银员编码
                        ));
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
