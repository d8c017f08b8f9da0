/*
 * Runs an in/out query per business unit. The page service exposes a print permission flag and
 * builds a DelayQuery data source over the request bag. When the pager queries, the data source
 * hands its DbHelper to a separate helper. The helper binds btypeid, ptypeid and qtycrl from the
 * request, plus the logged-in user's branch and id, to one stored procedure. The helper is public
 * and needs only a DbHelper, so the same binding can be run outside the pager class.
 */
using System;
using Galbenia.Web.Script;
using System.Data;
using Galbenia.XiWa.Script;

namespace CarpaServer.SaleSystem
{
    /// <summary>
    /// 往来单位进销查询的服务端
    /// </summary>
    public class UQueryCustExchangelService : Galbenia.Web.Ajax.PageService
    {
        /// <summary>
        /// 初始化状态包，这是取得客户端请求时的参数的时刻，对状态包的操作都将转换为对客户端页   面元素的操作。
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();
            // Printing is allowed only when the user's KHTHHCX_DY limit is set.
            Context["enablePrint"] = CarpaServer.UserLimit.KHTHHCX_DY;
            Context["UQueryCustExchangelDataSource"] = new UQueryCustExchangelDataSource(this.PageParams);
        }
    }

    /// <summary>
    /// 往来单位进销查询的数据源
    /// </summary>
    [Serializable]
    [DelayQuery]
    public class UQueryCustExchangelDataSource : XWDbPagerDataSource
    {
        public UQueryCustExchangelDataSource(IHashObject pageParams)
            : base(AppUtils.UserInfo.ConnectionString)
        {
            this.queryParams = pageParams;
        }

        protected override System.Data.DataTable DoQuery(Galbenia.Web.Script.DbHelper dbHelper)
        {
            UQueryCustExchangelDataSourceHelper helper = new UQueryCustExchangelDataSourceHelper(dbHelper);
            return helper.DoQuery(queryParams);
        }
    }

    public class UQueryCustExchangelDataSourceHelper
    {
        private DbHelper dbHelper;
        public UQueryCustExchangelDataSourceHelper(DbHelper dbHelper)
        {
            this.dbHelper = dbHelper;
        }

        public DataTable DoQuery(IHashObject queryParams)
        {
            dbHelper.AddParameter("@szbtypeid", queryParams.GetValue<string>("btypeid", ""));
            // The ?? keeps the bound value an empty string even when GetValue returns null.
            dbHelper.AddParameter("@szptypeid", queryParams.GetValue<string>("ptypeid", "") ?? "");
            dbHelper.AddParameter("@qtycrl", queryParams.GetValue<string>("qtycrl"));
            // Branch and operator come from the logged-in user, so a request cannot choose them.
            dbHelper.AddParameter("@branchid", AppUtils.UserInfo.BranchID);
            dbHelper.AddParameter("@OperatorId", AppUtils.UserInfo.UserID.ToString());

            DataTable dt = dbHelper.ExecuteProcedure("FzInOutBtypeQry");

            return dt;
        }
    }
}
