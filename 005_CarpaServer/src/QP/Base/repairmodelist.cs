/*
 * Lists and deletes repair modes. The page's data source returns id, fullname and pycode for every
 * QP_RepairMode row, ordered by id. DelData calls QP_DealRepairMode with the id and ntype. IfHave
 * passes the id, "id" and "QP_RepairMode" to BaseUtils.IfHavedata.
 */
using System;
using System.Data;
using System.Web;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using Galbenia.XiWa.Script;


namespace CarpaServer.QP.Base
{
    [NeedLogin]
    public class RepairModeListService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            Context["RepairModeDataSource"] = new RepairModeListDataSource(PageParams);
        }

        [WebMethod]
        public int DelData(IHashObject data)
        {
            int value = 0;
            using (DbHelper Db = AppUtils.CreateDbHelper())
            {
                Db.AddParameter("@id", data["id"].ToString());
                // fullname and pycode are sent empty; only id and ntype come from the client.
                Db.AddParameter("@fullname", "");
                Db.AddParameter("@ntype", data["ntype"].ToString());
                Db.AddParameter("@pycode", "");
                try
                {
                    Db.ExecuteProcedureAndReturnValue("QP_DealRepairMode ", ref value);
                }
                catch (Exception)
                {
                    throw new Exception("执行删除算法出错！");
                }
            }
            return value;
        }

        [WebMethod, NeedSyncProxy]
        public bool IfHave(string typeid)
        {
            return BaseUtils.IfHavedata(typeid, "id", "QP_RepairMode");
        }
    }

    [Serializable]
    public class RepairModeListDataSource : XWDbPagerDataSource
    {
        public RepairModeListDataSource(IHashObject pageParams)
            : base(UserInfo.ConnectionString)
        {
            this.queryParams = pageParams;
            // fullname is added as "" when missing, so later readers of the parameters find the
            // key.
            if (!queryParams.ContainsKey("fullname")) queryParams.Add("fullname", "");
        }

        protected override DataTable DoQuery(DbHelper dbHelper)
        {
            string sql = "SELECT id,fullname,pycode FROM QP_RepairMode Order by ID";
            // The query runs through AppUtilsFunction instead of the supplied dbHelper, and it
            // ignores the page parameters.
            return AppUtilsFunction.ExecuteSQL(sql);
        }
    }
}
