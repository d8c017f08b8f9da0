/*
 * Lists and deletes transport modes. Initialize places a TransportModesDataSource, built from the
 * page parameters, in Context; its DoQuery runs QP_QueryTransport with those parameters plus the
 * operator id. DeleteData calls QP_OperateTransport with ntype d and returns the procedure's
 * return value.
 */
using System;
using System.Data;
using System.Drawing.Design;
using Carpa;
using Galbenia.Web;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using Galbenia.XiWa.Script;
using CarpaServer;

namespace CarpaServer.QP.Base
{
    /// <summary>
    /// 运输方式(TransportModesService) 的摘要说明
    /// </summary>
    [NeedLogin]
    public class TransportModesService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            Context["TransportModesDataSource"] = new TransportModesDataSource(this.PageParams);
        }

        [WebMethod]
        public int DeleteData(IHashObject data)
        {
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                dbHelper.AddParameter("@id", data["id"]);
                // ntype d is the mode sent for deletion; the other fields of QP_OperateTransport
                // are sent as empty strings.
                dbHelper.AddParameter("@ntype", "d");
                dbHelper.AddParameter("@fullname", "");
                dbHelper.AddParameter("@usercode", "");
                dbHelper.AddParameter("@btypeid", "");
                dbHelper.AddParameter("@pycode", "");
                dbHelper.AddParameter("@comment", "");
                return dbHelper.ExecuteReturnValueProcedure("QP_OperateTransport");
            }
        }

        [Serializable]
        public class TransportModesDataSource : XWDbPagerDataSource
        {
            public TransportModesDataSource(IHashObject pageParams)
                : base(UserInfo.ConnectionString)
            {
                this.queryParams = pageParams;
                // The logged-in user's id is added under operatorid before any query runs.
                queryParams["operatorid"] = UserInfo.UserID;
            }
            protected override DataTable DoQuery(DbHelper dbHelper)
            {
                // The passed dbHelper is not used; the procedure runs through
                // AppUtilsFunction.ExecuteProcedure with queryParams.
                return AppUtilsFunction.ExecuteProcedure("QP_QueryTransport", queryParams);
            }
        }
    }
}
