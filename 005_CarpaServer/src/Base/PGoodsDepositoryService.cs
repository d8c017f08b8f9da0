/*
 * Serves the warehouse list page. Initialize attaches a pager data source that builds its query
 * parameters from the page parameters and fills the defaults. Queries run Web_GetCargoTypeInfo
 * through AppUtilsFunction. EditRow passes the row data plus the operation type to a single
 * procedure that stops, starts or deletes a warehouse.
 */
using System;
using System.Data;

using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using Galbenia.XiWa.Script;
using Galbenia.Web.Common;

namespace CarpaServer.Base
{
    /// <summary>
    /// 类功能：商品仓库
    /// </summary>
    [NeedLogin()]
    public class PGoodsDepositoryService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            base.Context["list"] = new PGoodsDepositoryDataSource(base.PageParams); //加载主数据表

        }

        #region 方法
        /// <summary>
        /// 函数功能：在list修改的时候，更新状态
        /// </summary>
        /// <param name="data"></param>
        /// <param name="strControlType">操作类型</param>
        [WebMethod]
        public bool EditRow(IHashObject data, string strControlType)
        {
            using (DbHelper obj = AppUtils.CreateDbHelper())
            {
                // The operation type travels inside the same parameter object, so the procedure
                // gets it alongside the row fields. The method returns true whenever the procedure
                // does not throw.
                data["strcontroltype"] = strControlType;
                obj.ExecuteNonQueryProcedure("Web_CargoIsStopOrStartOrDelete", data);
                return true;
            }

        }

        /// <summary>
        /// 函数功能：获取仓库信息
        /// </summary>
        /// <param name="data">传入参数</param>
        [WebMethod()]
        public DataTable GetStopInformation(IHashObject data)
        {
            using (DbHelper obj = AppUtils.CreateDbHelper())
            {
                obj.AddParameter("@usercode", data["usercode"].ToString());
                obj.AddParameter("@fullname", data["fullname"].ToString());
                obj.AddParameter("@ifDeleted", data["ifDeleted"].ToString());
                return AppUtilsFunction.ExecuteProcedure("Web_GetCargoTypeInfo", data);
            }
        }
        #endregion
    }

    #region PGoodsDepositoryDataSource
    [Serializable()]
    public class PGoodsDepositoryDataSource : XWDbPagerDataSource
    {
        public PGoodsDepositoryDataSource(IHashObject pageParams)
            : base(UserInfo.ConnectionString)
        {
            // queryParams and pageParams are the same object, so the defaults below also change
            // the caller's page parameters.
            this.queryParams = pageParams;

            //默认值处理
            this.queryParams["OperatorId"] = UserInfo.UserID;
            this.queryParams["usercode"] = pageParams.GetValue<string>("usercode", "");
            this.queryParams["fullname"] = pageParams.GetValue<string>("fullname", "");
            // ifDeleted is forced to 0 here regardless of what the page sent.
            this.queryParams["ifDeleted"] = 0;

        }

        protected override DataTable DoQuery(DbHelper dbHelper)
        {
            // The query goes through AppUtilsFunction on the context helper, not through the
            // dbHelper argument.
            return PGoodsDepositoryHelper.GetInfo(this.queryParams);
        }
    }
    #endregion

    #region PGoodsDepositoryHelper 私有类 公共方法类
    public class PGoodsDepositoryHelper
    {
        public static DataTable GetInfo(IHashObject queryParam)
        {
            DataTable dt = AppUtilsFunction.ExecuteProcedure("Web_GetCargoTypeInfo", queryParam);

            return dt;
        }
    }
    #endregion
}
