using System.Data;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using Galbenia.XiWa.Script;

/// <summary>
/// 权限分配操作服务声明
/// </summary>
namespace CarpaServer.Service
{
    public class PowerService : PageService
    {
        /// <summary>
        /// 批量查询
        /// </summary>
        /// <param name="etypeid"></param>
        /// <returns></returns>
        private static DataTable GetData(string etypeid)
        {
            DataTable dataTable = new DataTable();
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                if (etypeid == "00000")
                {
                    if (PowerPageHelper.ifjm(etypeid))
                    {
                        dataTable = dbHelper.ExecuteSQL("select id,chk,parentid,name from (select '0' as id,1 as chk,'' as  parentid ,'菜单' as name,'0' as moduleOrder union all select	Distinct moduleID as id,1 as chk,case when len(moduleID)=2 then '0' else left(moduleID,len(moduleID)-2) end as parentId,moduleName as name,moduleOrder from WebMenu where ispower=1) x order by moduleOrder");
                    }
                    else
                    {
                        dataTable = dbHelper.ExecuteSQL("select id,chk,parentid,name from (select '0' as id,1 as chk,'' as  parentid ,'菜单' as name,'0' as moduleOrder union all select	Distinct moduleID as id,1 as chk,case when len(moduleID)=2 then '0' else left(moduleID,len(moduleID)-2) end as parentId,moduleName as name,moduleOrder from WebMenu where ispower=1 and ifjm=1) x order by moduleOrder");
                    }
                }
                else
                {
                    dbHelper.AddParameter("etypeid", etypeid);
                    if (PowerPageHelper.ifjm(etypeid) || AppUtils.UserInfo.IsJmOperator)
                    {
                        dataTable = dbHelper.ExecuteSQL("select id,chk,parentid,name from (select '0' as id,(select case when count(*)>=1 then 1 else 0 end from employeepower where  etypeid=@etypeid and moduleid='') as chk,'' as  parentid ,'菜单' as name,'0' as moduleOrder union all select	Distinct moduleID as id,(select case when count(*)>=1 then 1 else 0 end from employeepower where  etypeid=@etypeid and left(moduleid,len(webmenu.moduleid))=webmenu.moduleid ) as chk,case when len(moduleID)=2 then '0' else left(moduleID,len(moduleID)-2) end as parentId,moduleName as name,moduleOrder from WebMenu where ispower=1 and ifjm=1) x order by moduleOrder");
                    }
                    else
                    {
                        dataTable = dbHelper.ExecuteSQL("select id,chk,parentid,name from (select '0' as id,(select case when count(*)>=1 then 1 else 0 end from employeepower where  etypeid=@etypeid and moduleid='') as chk,'' as  parentid ,'菜单' as name,'0' as moduleOrder union all select	Distinct moduleID as id,(select case when count(*)>=1 then 1 else 0 end from employeepower where  etypeid=@etypeid and left(moduleid,len(webmenu.moduleid))=webmenu.moduleid ) as chk,case when len(moduleID)=2 then '0' else left(moduleID,len(moduleID)-2) end as parentId,moduleName as name,moduleOrder from WebMenu where ispower=1) x order by moduleOrder");
                    }
                }
            }
            return dataTable;
        }

        /// <summary>
        /// 页面初始化, 提供网页在客户端所需要的数据
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();

            base.Context["tree"] = new DbTreeDataSource(PowerService.GetData("00000"), "name", "id", "parentId", "");
            base.Context["dataSource"] = new PowerPagerSource(base.PageParams);
            base.Context["posDataSource"] = AppUtils.GetPosList();
            base.Context["operatorid"] = AppUtils.UserInfo.UserID;
            base.Context["dataSource1"] = null;
            base.Context["EditPower"] = UserLimit.QXGL_SZQX;
            base.Context["isAdmin"] = AppUtils.UserInfo.UserID == "00000";
            
            PowerPageHelper.GetLimit(base.Context);
        }

        /// <summary>
        /// 清除操作员IP
        /// </summary>
        /// <returns>true: 成功, false: 失败</returns>
        [WebMethod]
        public bool ClearIPAddr(string eTypeID)
        {
            if (eTypeID == string.Empty)
            {
                return PowerPageHelper.ClearIPAddress();
            }
            else
            {
                return PowerPageHelper.ClearIPAddress(eTypeID);
            }
        }

        /// <summary>
        /// 获取权限树
        /// </summary>
        /// <param name="etypeid"></param>
        /// <returns></returns>
        [WebMethod]
        public object GetTree(string etypeid)
        {
            return new DbTreeDataSource(PowerService.GetData(etypeid), "name", "id", "parentId", "");
        }

        [WebMethod]
        public bool SaveLoginUser(int work,string etypeid,string limit,string password,int ispos)
        {
            return PowerPageHelper.SaveLoginUser(work,etypeid,limit,password,ispos);
        }

        [WebMethod]
        public bool Copy(string copyid,string vvid)
        {
            AppUtils.CheckError(!UserLimit.QXGL_SZQX, "您没有设置权限的权限！");
            return PowerPageHelper.Copy(copyid, vvid);
        }

        [WebMethod]
        public DataTable DoQueryAction(string moduleid, string etypeid)
        {
            return PowerPageHelper.DoQueryAction(moduleid, etypeid);
        }

        [WebMethod]
        public bool DogBind(string lockid, double level, string etypeid)
        {
            return PowerPageHelper.DogBind(lockid,level,etypeid);
        }

        [WebMethod]
        public bool CancelDogBind(string etypeid)
        {
            return PowerPageHelper.CancelDogBind(etypeid );
        }

        [WebMethod]
        public bool UpdatePower(string etypeid,string moduleid,string actionid)
        {
            AppUtils.CheckError(!UserLimit.QXGL_SZQX, "您没有设置权限的权限！");
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                return PowerPageHelper.UpdatePower(dbHelper,etypeid, moduleid, actionid);
            }
        }

        /// <summary>
        /// 全选
        /// </summary>
        /// <param name="etypeid"></param>
        /// <param name="moduleid"></param>
        /// <param name="flag"></param>
        /// <returns></returns>
        [WebMethod]
        public bool UpdatePowerS(string etypeid, string moduleid, int flag)
        {
            AppUtils.CheckError(!UserLimit.QXGL_SZQX, "您没有设置权限的权限！");
            bool ret = true;
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                dbHelper.ExecuteReturnValueProcedure("FNBatchUpdateUserPower",new object []{etypeid, moduleid, flag});
            }

            return ret;
        }
    }
}
