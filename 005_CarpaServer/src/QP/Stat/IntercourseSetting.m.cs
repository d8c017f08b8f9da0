/*
 * Manages limit-day rows in IntercourseSetting, kept per btype and also per stype when
 * SysData.IfSType is on. The page gets a pager source whose helper reads only rows whose btype,
 * and stype when enabled, belongs to the current operator. Delete and SaveData both call
 * GP_IntercourseSettingControl and tell it what to do through the controltype parameter.
 */
using System;
using System.Collections.Generic;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using Galbenia.XiWa.Script;
using System.Collections;
using System.Data;

namespace CarpaServer.QP.Stat
{
    [NeedLogin]
    public class IntercourseSettingService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            Context["list"] = new IntercourseSettingPagerSource(PageParams);
            Context["ifstype"] = SysData.IfSType;
        }

        [WebMethod]
        [NeedSyncProxy]
        public int Delete(int id)
        {
            int result = 0;
            using (var dbHelper = AppUtils.CreateDbHelper())
            {
                // Delete sends nulls for the data fields and only the id, with controltype
                // "Delete". The procedure's return value comes back through result.
                dbHelper.AddParameter("@dealbtypeid", null);
                dbHelper.AddParameter("@stypeid", null);
                dbHelper.AddParameter("@limitday", null);
                dbHelper.AddParameter("@controltype", "Delete");
                dbHelper.AddParameter("@id", id);

                try
                {
                    dbHelper.ExecuteProcedureAndReturnValue("GP_IntercourseSettingControl", ref result);
                }
                catch (Exception)
                {
                    throw new Exception("存在相同记录，执行算法出错！");
                }
            }
            return result;
        }

        [WebMethod]
        [NeedSyncProxy]
        public int SaveData(IHashObject obj)
        {
            int result = 0;
            using (var dbHelper = AppUtils.CreateDbHelper())
            {
                dbHelper.AddParameter("@dealbtypeid", obj["btypeid"]);
                // Without stype support, every row is saved under the fixed stype id "00001".
                if (SysData.IfSType)
                    dbHelper.AddParameter("@stypeid", obj["stypeid"]);
                else
                    dbHelper.AddParameter("@stypeid", "00001");
                dbHelper.AddParameter("@limitday", obj["limitday"]);
                // controltype is passed from the client object unchanged, and the procedure picks
                // its action from it.
                dbHelper.AddParameter("@controltype", obj["controltype"]);
                dbHelper.AddParameter("@id", obj["id"]);

                try
                {
                    dbHelper.ExecuteProcedureAndReturnValue("GP_IntercourseSettingControl", ref result);
                }
                catch (Exception)
                {
                    throw new Exception("存在相同记录，执行算法出错！");
                }
            }
            return result;
        }
    }

    /// <summary>
    /// Keeps the page parameters in queryParams. DoQuery wraps whatever DbHelper the base class
    /// passes in a new helper on each call.
    /// </summary>
    [Serializable]
    public class IntercourseSettingPagerSource : XWDbPagerDataSource
    {
        public IntercourseSettingPagerSource(IHashObject pageParams)
            : base(AppUtils.ConnectionString)
        {
            queryParams = pageParams;
        }

        protected override DataTable DoQuery(DbHelper dbHelper)
        {
            IntercourseSettingPagerSourceHelper helper = new IntercourseSettingPagerSourceHelper(dbHelper);
            return helper.DoQuery(queryParams);
        }
    }

    public class IntercourseSettingPagerSourceHelper
    {
        private DbHelper dbHelper;
        public IntercourseSettingPagerSourceHelper(DbHelper dbHelper)
        {
            this.dbHelper = dbHelper;
        }

        public DataTable DoQuery(IDictionary<string, object> queryParams)
        {
            string sqlStr = string.Empty;
            // The stype join is added only when stype support is on, so a row then also needs an
            // stype visible to the operator.
            if (SysData.IfSType)
                sqlStr = "SELECT b.id,b.BTYPEID,b.STYPEID,b.LIMITDAY FROM [IntercourseSetting] b INNER JOIN (SELECT typeid FROM F_GetManDetailBType(@OperatorId)) a ON a.typeid=b.BtypeId INNER JOIN (SELECT TypeId FROM F_GetManDetailSType(@OperatorId)) c ON c.typeid=b.StypeId";
            else
                sqlStr = "SELECT b.id,b.BTYPEID,b.STYPEID,b.LIMITDAY FROM [IntercourseSetting] b INNER JOIN (SELECT typeid FROM F_GetManDetailBType(@OperatorId)) a ON a.typeid=b.BtypeId";

            // The operator filter comes from the logged-in user, not from queryParams.
            dbHelper.AddParameter("@OperatorId", UserInfo.UserID);
            DataTable dt = dbHelper.ExecuteSQL(sqlStr);
            return dt;
        } 
    }
}
