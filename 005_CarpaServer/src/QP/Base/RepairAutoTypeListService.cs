/*
 * Page service for the repair auto-type list. Initialize first defaults typeid in the page
 * parameters and looks up its parent path for display, then builds the list data source from the
 * same parameters. Web methods return the path for another typeid, delete an entry through
 * QP_DealRepairAutoType, and check whether a typeid exists in QP_RepairAutoType.
 */
using System;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using System.Windows.Forms;
using CarpaServer.Base;
using Galbenia.XiWa.Script;
using Galbenia.Web;

namespace CarpaServer.QP.Base
{
    [NeedLogin]
    public class RepairAutoTypeListService : PageService
    {

        public override void Initialize()
        {
            base.Initialize();
            // Runs before the data source is built, so both use the same defaulted typeid.
            this.GetLayerPath(base.PageParams);
            Context["RepairAutoTypeListDataSource"] = new RepairAutoTypeListDataSource(PageParams);
        }

        private void GetLayerPath(IHashObject pageParams)
        {
            if (!pageParams.ContainsKey("typeid"))
                pageParams.Add("typeid", "00000");
            string retV = string.Empty;
            using (Galbenia.Web.Script.DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                dbHelper.AddParameter("@typeid", pageParams["typeid"].ToString());
                dbHelper.AddParameter("@flag", 14);
                dbHelper.AddOutputParameter("@szThePath", "");
                // Web_GetParentPath1 with flag 14 returns the path in the @szThePath output
                // parameter; a result that is not a string becomes null through the as cast.
                retV = dbHelper.ExecuteOutputLastParameterProcedure("Web_GetParentPath1") as string; 
            }
            Context["ShowLayerPath"] = retV;


        }

        [WebMethod()]
        [NeedSyncProxy]
        public string GetLayerPath(string typeid)
        {
            string retV = "";
            using (Galbenia.Web.Script.DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                dbHelper.AddParameter("@typeid", typeid);
                dbHelper.AddParameter("@flag", 14);
                dbHelper.AddOutputParameter("@szThePath", "");
                retV = dbHelper.ExecuteOutputLastParameterProcedure("Web_GetParentPath1") as string;
            }
            return retV;
        }

        [WebMethod()]
        public int DelData(IHashObject data)
        {
            int result = 0;
            using (Galbenia.Web.Script.DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                dbHelper.AddParameter("@typeid", data["typeid"].ToString());
                dbHelper.AddParameter("@usercode", "");
                dbHelper.AddParameter("@fullname", "");
                dbHelper.AddParameter("@ntype", data["ntype"].ToString());
                dbHelper.AddParameter("@pycode", "");
                try
                {
                    // A return value of 0 counts as success and clears the cached wctype base
                    // info; any other value is returned to the caller unchanged.
                    dbHelper.ExecuteProcedureAndReturnValue("QP_DealRepairAutoType", ref result);
                    if (result == 0)
                    {
                        XWProfileCache.Current.ClearBaseInfoCache("wctype");
                    }
                }
                catch (Exception)
                {
                    // Any failure is replaced by this generic message, so the original exception's
                    // detail does not reach the caller.
                    throw new Exception("执行删除算法出错！");
                }
            }

            return result;
        }

        [NeedSyncProxy]
        [WebMethod()]
        public bool IfHaveAuto(string typeid)
        {
            return BaseUtils.IfHavedata(typeid, "typeid", "QP_RepairAutoType");
        }
    }
}
