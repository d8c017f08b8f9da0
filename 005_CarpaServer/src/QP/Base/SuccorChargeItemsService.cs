/*
 * Backs a list page of charge items and lets the client delete items. Initialize puts a paging
 * data source, built from the page parameters, into the page context. Each time the pager queries,
 * the data source runs a stored procedure with those parameters. DelItems runs a delete procedure
 * keyed by the posted succorchargeid and ignores its return value.
 */
using System;
using System.Data;
using Galbenia.Web.Script;
using Galbenia.Web.Ajax;
using Galbenia.XiWa.Script;
using System.Data.SqlClient;

namespace CarpaServer.QP.Base
{
    [NeedLogin]
    public class SuccorChargeItemsService : PageService
    {
        /// <summary>
        /// 服务器初始化。 当新的服务被创建实例化时执行。
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();
            this.Context["allSuccorChargeItems"] = new SuccorChargeItemsDataSource(this.PageParams);
        }

        [WebMethod]
        public void DelItems(IHashObject data)
        {
            using (DbHelper db = AppUtils.CreateDbHelper())
            {
                db.AddParameter("@succorchargeid", data["succorchargeid"]);
                db.ExecuteReturnValueProcedure("Qp_Gp_DelSuccorChargeItems");
            }
        }
    }


    [Serializable]
    public class SuccorChargeItemsDataSource : XWDbPagerDataSource
    {
        public SuccorChargeItemsDataSource(IHashObject pageParams) : base(UserInfo.ConnectionString)
        {
            this.queryParams = pageParams;
        }

        protected override DataTable DoQuery(DbHelper dbHelper)
        {
            return AppUtilsFunction.ExecuteProcedure("Qp_Web_GetAllSuccorChargeItems", queryParams);
        }
    }
}
