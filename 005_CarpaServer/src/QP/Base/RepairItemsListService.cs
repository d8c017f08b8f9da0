/*
 * Serves the repair item list page: Initialize puts a RepairItemsListDataSource and the category
 * path of the selected typeid into the page context. The path comes from the Web_GetParentPath1
 * procedure with flag 15, read back from its last output parameter; the private overload takes
 * typeid from the page parameters, and the web method overload takes it directly from the client.
 * DelData removes an item through QP_DealRepairItems, and IfHaveAuto asks whether a typeid still
 * has data in QP_RepairItems.
 */
using System;
using System.Web;
using Galbenia.Web.Script;
using Galbenia.XiWa.Script;
using Galbenia.Web.Ajax;

namespace CarpaServer.QP.Base
{
    /// <summary>
    /// 维修项目列表
    /// </summary>
    [NeedLogin]
    public class RepairItemsListService : PageService
    {

        public override void Initialize()
        {
            base.Initialize();
            Context["RepairItemsListDataSource"] = new RepairItemsListDataSource(PageParams);
            Context["ShowLayerPath"] = GetLayerPath(PageParams);
        }

        /// <summary>
        /// The data source built just before this call already stores its default typeid in the
        /// same PageParams object, so this check only matters if that default is missing.
        /// </summary>
        private string GetLayerPath(IHashObject queryParams)
        {
            if (!queryParams.ContainsKey("typeid")) queryParams.Add("typeid", "00000");
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                dbHelper.AddParameter("@typeid", queryParams["typeid"].ToString());
                dbHelper.AddParameter("@flag", 15);
                dbHelper.AddOutputParameter("@szThePath", "");
                // The result is whatever the procedure leaves in @szThePath; a value that is not a
                // string becomes null through the as cast.
                string rValue = dbHelper.ExecuteOutputLastParameterProcedure("Web_GetParentPath1") as string;
                return rValue;
            }
        }

        [WebMethod, NeedSyncProxy]
        public string GetLayerPath(string typeid)
        {
            string rValue = "";
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                dbHelper.AddParameter("@typeid", typeid);
                dbHelper.AddParameter("@flag", 15);
                dbHelper.AddOutputParameter("@szThePath", "");
                rValue = dbHelper.ExecuteOutputLastParameterProcedure("Web_GetParentPath1") as string;
            }
            return rValue;
        }

        //删除操作
        [WebMethod]
        public int DelData(IHashObject data)
        {
            int rValue = 0;
            AppUtils.GetBaseInfo("QP_RepairItems", data["typeid"].ToString(), 1);
            using (Galbenia.Web.Script.DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                // The procedure takes the full item field list; for a delete only typeid and ntype
                // carry values, and the rest are sent as empty strings, with MaintainMileage as 0.
                dbHelper.AddParameter("@typeid", data["typeid"].ToString());
                dbHelper.AddParameter("@usercode", "");
                dbHelper.AddParameter("@fullname", "");
                dbHelper.AddParameter("@ItemType", "");
                dbHelper.AddParameter("@StandardManHour", "");
                dbHelper.AddParameter("@CheckHour", "");
                dbHelper.AddParameter("@StandardPrice", "");
                dbHelper.AddParameter("@TopPrice", "");
                dbHelper.AddParameter("@LowPrice", "");
                dbHelper.AddParameter("@ChargeMode", "");
                dbHelper.AddParameter("@RepairAutoTypeID","");
                dbHelper.AddParameter("@MaintainDays","");
                dbHelper.AddParameter("@Comment","");
                dbHelper.AddParameter("@ntype", data["ntype"].ToString());
                dbHelper.AddParameter("@MaintainMileage", 0);

                try
                {
                    dbHelper.ExecuteProcedureAndReturnValue("QP_DealRepairItems", ref rValue);
                    // A return value of 0 counts as success, and only then is the cached witype
                    // base info cleared so later lookups read fresh data.
                    if (rValue == 0)
                    {
                        Galbenia.XiWa.Script.XWProfileCache.Current.ClearBaseInfoCache("witype");
                    }
                }
                catch (Exception e)
                {
                    // Any failure inside the procedure call reaches the caller as this fixed
                    // message, without the original exception detail.
                    throw new Exception("执行删除算法出错！");
                }
            }
            return rValue;
        }

        [NeedSyncProxy]
        [WebMethod]
        public bool IfHaveAuto(string typeid)
        {
            // Looks the typeid up in the typeid column of QP_RepairItems through
            // BaseUtils.IfHavedata.
            return BaseUtils.IfHavedata(typeid,"typeid","QP_RepairItems");
        }
    }
}
