/*
 * Lists repair-combination entries under a type node and maintains them. Initialize stores a
 * RepairCombListDataSource in the context and then resolves the display path of the current typeid
 * through Web_GetParentPath1. The data source adds the current user and defaults typeid and parid
 * to "00000" before QP_QueryRepairCombList runs with the whole parameter set. The web methods
 * check for child items, run an update procedure, return the path for any typeid, and delete a
 * type, with the delete reporting failure as -1 instead of throwing. RepairAutoInfoFilterService
 * only chooses a type name for the filter page.
 */
using System;
using Galbenia.Web;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using CarpaServer.Base;
using System.Data;
using Galbenia.XiWa.Script;

namespace CarpaServer.QP.Base
{
    [NeedLogin]
    public class RepairCombListService : PageService
    {
        public override void Initialize()
        {
         
            base.Initialize();
            Context["RepairCombListDataSource"] = new RepairCombListDataSource(base.PageParams);

            // Runs after the data source constructor, which shares this parameter object and has
            // already added typeid "00000" when it was missing.
            getPath(base.PageParams);



        }

        /// <summary>
        /// 显示所在的路径
        /// </summary>
        private void getPath(IHashObject PageParams)
        {
            if (!PageParams.ContainsKey("typeid")) PageParams.Add("typeid", "00000");

            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                
                dbHelper.AddParameter("@typeid", PageParams["typeid"].ToString());
                dbHelper.AddParameter("@flag", 16);
                // The path comes back through this output parameter, and
                // ExecuteOutputLastParameterProcedure reads the last parameter added, so it must
                // stay after the inputs. A non-string result becomes null through the as cast.
                dbHelper.AddOutputParameter("@szThePath", "");
                string szLayerId = dbHelper.ExecuteOutputLastParameterProcedure("Web_GetParentPath1") as string;


                Context["ShowLayerPath"] = szLayerId;
            }
          

        }

        #region [判断是否有下级明细]
        /// <summary>
        /// 
        /// </summary>
        /// <param name="typeid"></param>
        /// <returns></returns>
        [NeedSyncProxy]
        [WebMethod]
        public bool IfHaveItems(string typeid)
        {
            // BaseUtils.IfHavedata is asked about rows of QP_RepairSetMeal whose typeid column
            // matches.
            return BaseUtils.IfHavedata(typeid,"typeid","QP_RepairSetMeal");
        }

        [NeedSyncProxy]
        [WebMethod]
        public string UpdateItems(string typeid)
        {
            string szResult = "";

            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {

                dbHelper.AddParameter("@p_typeid", typeid);
               // The value returned by ExecuteNonQueryProcedure is handed back to the page as
               // text.
               szResult= dbHelper.ExecuteNonQueryProcedure("QP_RepairCombItem_Update").ToString();
            }

            return szResult;
        }


        #endregion


        [WebMethod]
        public string GetLayerPath(string typeid)
        {
            string result = "";
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                dbHelper.AddParameter("@typeid", typeid);
                dbHelper.AddParameter("@flag", 16);
                dbHelper.AddOutputParameter("@szThePath", "");
                result = dbHelper.ExecuteOutputLastParameterProcedure("Web_GetParentPath1") as string;
            }
            return result;
        }


        /// <summary>
        /// 删除项目
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        [WebMethod, NeedSyncProxy]
        public int DelData(IHashObject data)
        {
            int result = 0;
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                // Any exception from the delete procedure is swallowed and becomes -1. 0 only
                // means the procedure ran without throwing.
                try
                {
                    dbHelper.AddParameter("@TypeId", data.GetValue<string>("typeid"));
                    dbHelper.AddParameter("@OperatorId", UserInfo.UserID);
                    dbHelper.ExecuteNonQueryProcedure("QP_QueryRepairComb_Del");
                }
                catch (Exception)
                {
                    result = -1;
                }
            }
            return result;
        }

    }

    [Serializable()]
    public class RepairCombListDataSource : XWDbPagerDataSource
    {
        public RepairCombListDataSource(IHashObject pageParams)
            : base(UserInfo.ConnectionString)
        {
            queryParams = pageParams;
            // The operator is always the logged-in user, overriding whatever the page sent.
            queryParams["OperatorId"] = UserInfo.UserID;
            if (!queryParams.ContainsKey("typeid")) queryParams.Add("typeid", "00000");
            if (!queryParams.ContainsKey("parid")) queryParams.Add("parid", "00000");
           
        }

        protected override DataTable DoQuery(DbHelper dbHelper)
        {
            // The whole parameter object, including OperatorId, typeid and parid, is handed to
            // AppUtilsFunction.ExecuteProcedure.
            return AppUtilsFunction.ExecuteProcedure("QP_QueryRepairCombList",  queryParams);
        }

     

      
    }

    [NeedLogin]
    public class RepairAutoInfoFilterService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();

            // rsbtype is used when UserConfig.BtypeAll is true, and rsjtype otherwise.
            Context["typename"] = (!UserConfig.BtypeAll ? "rsjtype" : "rsbtype");

        }

    }
}
