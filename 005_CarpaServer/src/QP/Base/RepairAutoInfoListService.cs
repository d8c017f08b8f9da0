/*
 * List page for repair vehicle info. Initialize binds a RepairAutoInfoListDataSource and the layer
 * path of the current typeid. The two GetLayerPath overloads run the same Web_GetParentPath1 call;
 * one takes the page parameters and serves Initialize, the other takes a typeid and serves the
 * client. DelData deletes a record through QP_DealRepairAutoInfo and clears the base-info cache
 * when the procedure returns 0. IfHave reports whether a typeid already has rows in
 * QP_RepairAutoInfo.
 */
using System;
using Galbenia.Web.Script;
using Galbenia.Web.Ajax;
using Galbenia.XiWa.Script;
using Galbenia.Web;

namespace CarpaServer.QP.Base
{
    //页面服务
    [NeedLogin]
    public class RepairAutoInfoListService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            //创建绑定源
            Context["RepairAutoInfoListDataSource"] = new RepairAutoInfoListDataSource(PageParams);

            // The data source is built on the line above, before typeid is read here from the same
            // PageParams.
            Context["ShowLayerPath"] = GetLayerPath(PageParams);
        }
        private string GetLayerPath(IHashObject queryParams)
        {
            string result = "";
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                dbHelper.AddParameter("@typeid", queryParams["typeid"].ToString());
                dbHelper.AddParameter("@flag", 17);
                // The output parameter is added last, and its value is what the call returns; "as
                // string" turns a non-string value into null.
                dbHelper.AddOutputParameter("@szThePath", "");
                result = dbHelper.ExecuteOutputLastParameterProcedure("Web_GetParentPath1") as string;
            }
            return result;
        }

        [WebMethod, NeedSyncProxy]
        public string GetLayerPath(string typeid)
        {
            string result = "";
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                dbHelper.AddParameter("@typeid", typeid);
                dbHelper.AddParameter("@flag", 17);
                dbHelper.AddOutputParameter("@szThePath", "");
                result = dbHelper.ExecuteOutputLastParameterProcedure("Web_GetParentPath1") as string;
            }
            return result;
        }
        #region 删除数据

        [WebMethod]
        public int DelData(IHashObject data)
        {
            int num = 0;
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                dbHelper.AddParameter("@TypeId", data["typeid"].ToString());
                // The procedure takes the full field list; for a delete only TypeId and nType "d"
                // carry values, and every other field is sent empty.
                dbHelper.AddParameter("@PlateNumber", "");
                dbHelper.AddParameter("@EngineNumber", "");
                dbHelper.AddParameter("@RepairAutoTypeID", "");
                dbHelper.AddParameter("@FrameNumber", "");
                dbHelper.AddParameter("@TransmissionNumber", "");
                dbHelper.AddParameter("@VIN", "");
                dbHelper.AddParameter("@Color", "");
                dbHelper.AddParameter("@RecordDate", "");
                dbHelper.AddParameter("@ForceMaintainDate", "");
                dbHelper.AddParameter("@ForceMaintainMileage", "");
                dbHelper.AddParameter("@FirstMaintainDate", "");
                dbHelper.AddParameter("@FirstMaintainMileage", "");
                dbHelper.AddParameter("@Comment", "");
                dbHelper.AddParameter("@LeaveFactoryNum", "");
                dbHelper.AddParameter("@LeaveFactoryDate", "");
                dbHelper.AddParameter("@Driver", "");
                dbHelper.AddParameter("@DriverMobilePhone", "");
                dbHelper.AddParameter("@CardNumber", "");
                dbHelper.AddParameter("@ChargingStandardsID", "");
                dbHelper.AddParameter("@BTypeId", "");
                dbHelper.AddParameter("@pycode", "");
                dbHelper.AddParameter("@BaoxianBtypeid", "");
                dbHelper.AddParameter("@nType", "d");
                try
                {
                    // num receives the procedure's return value, and only 0 is treated as success.
                    dbHelper.ExecuteProcedureAndReturnValue("QP_DealRepairAutoInfo",ref num);
                    if (num == 0)
                    {
                        XWProfileCache.Current.ClearBaseInfoCache(BaseInfoCacheType.WcIType);
                    }
                }
                catch (Exception)
                {
                  
                    // Any database error is replaced by this generic message, so the original
                    // exception does not reach the client.
                    throw new Exception("执行删除算法出错！");
                }
            }
            if (num == 0)
            {
                // After the helper is disposed, a successful delete also invalidates the cache, in
                // addition to the clear done inside the block.
                XWProfileCache.Current.InvalidateBaseInfoCache(BaseInfoCacheType.WcIType);
            }
            return num;
        }
            #endregion

        /// <summary>
        /// 判断某ID的保养工序是否已经建过保养计划了
        /// </summary>
        /// <param name="typeid">保养项目ID</param>
        [WebMethod, NeedSyncProxy]
        public bool IfHave(string typeid)
        {
            return BaseUtils.IfHavedata(typeid, "typeid", "QP_RepairAutoInfo");
        }

    }
}
