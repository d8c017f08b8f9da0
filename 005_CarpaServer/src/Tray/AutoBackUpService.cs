/*
 * Lists and removes automatic database backup plans, which are stored as SQL Server maintenance
 * plans and jobs in msdb. Initialize marks the tray context as manager before base initialization,
 * then loads the list through BackupJob, which NGetPlan and NDelPlan also use. getPlan, delPlan
 * and RemovePlan query msdb directly. They select plans marked with user_defined_1 = 1 and
 * user_defined_2 'AutoBackup', and delete both the job and the plan. Failures are shown through
 * TrayAppUtils.MessageBox and reported as null or false instead of being thrown.
 */
using System;
using Galbenia.Web.Ajax;
using System.Text;
using Galbenia.Web.Script;
using System.Data;
using CarpaServer;
namespace CarpaServer.Tray
{
    /// <summary>
    /// Represents a AutoBackUpService.
    /// </summary>
    /// <remarks>在 DiyCtrlDisplay_List.htm 中定义。</remarks>
    [NeedLogin]
    public class AutoBackUpService : PageService
    {

        public override void Initialize()
        {
               // Set before base.Initialize, so it already holds during the rest of
               // initialization.
               TrayAppUtils.IsManager = true;
            base.Initialize();
            Context["PainDataSource"] = this.NGetPlan();
        }

        /// <summary>
        /// 转义 SQL 字符串常量中的单引号。
        /// </summary>
        private static string EscapeSql(string value)
        {
            // Doubling single quotes keeps the value inside its quoted SQL literal; null passes
            // through unchanged.
            return value == null ? value : value.Replace("'", "''");
        }


        /// <summary>
        /// 获取备份计划列表
        /// </summary>
        /// <returns>备份数据列表</returns>
        [WebMethod, NeedSyncProxy]
        public IHashObjectList getPlan()
        {
            try
            {
                using (DbHelper dbHelper = TrayAppUtils.CreateDbHelper(TrayAppUtils.CurrentConnectionString))
                {
                    StringBuilder sql = new StringBuilder();
                    // use msdb switches database within the same batch so that the system tables
                    // resolve.
                    sql.Append(" use msdb ");
                    sql.Append(" select p.plan_id,p.plan_name,p.date_created,j.enabled,r.job_id from ");
                    sql.Append(" sysdbmaintplans p,sysdbmaintplan_jobs r,sysjobs j  ");
                    sql.Append(" where p.user_defined_1 = 1 and p.user_defined_2='AutoBackup' ");
                    sql.Append(" and p.plan_id=r.plan_id and r.job_id=j.job_id  ");
                    // Each row holds plan_id, plan_name, date_created, the job's enabled flag and
                    // job_id; on error the caller gets null.
                    return dbHelper.Select(sql.ToString());
                }
            }
            catch(Exception ex)
            {
				TrayAppUtils.MessageBox(ex.Message);
				return null;
            }
        }

        /// <summary>
        /// 删除备份计划
        /// </summary>
        /// <returns>是否成功</returns>
        [WebMethod, NeedSyncProxy]
        public bool delPlan(IHashObjectList pdata)
        {
            try
            {
                using (DbHelper dbHelper = TrayAppUtils.CreateDbHelper(TrayAppUtils.CurrentConnectionString))
                {
                    StringBuilder sql = new StringBuilder();
                    foreach (IHashObject data in pdata)
                    {
                        // Clearing the builder stops each plan's statements from piling onto the
                        // previous plan's.
                        sql.Length = 0;
                        string cmdstr = string.Format(" use msdb select plan_name from sysdbmaintplans where plan_id='{0}'", EscapeSql(data.GetValue<string>("plan_id", "")));
                        // The name is read before the plan is deleted, because DelAutoBackPathInfo
                        // needs it afterwards.
                        string planname = dbHelper.ExecuteScalerSQL(cmdstr).ToString();
                        sql.Append(" use msdb ");
                        sql.Append(" exec sp_delete_job @job_id = '");
                        sql.Append(EscapeSql(data.GetValue<string>("job_id", "")));
                        sql.Append("'");
                        sql.Append(" exec sp_delete_maintenance_plan @plan_id = '");
                        sql.Append(EscapeSql(data.GetValue<string>("plan_id", "")));
                        sql.Append("'");
                        // The job is deleted, then the plan. A failure on any plan stops the loop,
                        // leaves earlier plans deleted, and returns false.
                        dbHelper.ExecuteIntSQL(sql.ToString());
                        DelAutoBackPathInfo(planname);
                    }
                    return true;
                }
            }
            catch(Exception ex)
            {
				TrayAppUtils.MessageBox(ex.Message);
                return false;
            }
        }


        /// <summary>
        /// 删除自动备份文件中的计划信息
        /// </summary>
        /// <param name="plan_name">备份计划名称</param>
        private void DelAutoBackPathInfo(string plan_name)
        {
            try
            {
                using (DbHelper dbHelper = TrayAppUtils.CreateDbHelper(TrayAppUtils.CurrentConnectionString))
                {
                    // Errors here are shown but not passed up, so delPlan still treats the plan as
                    // deleted.
                    string cmdstr = string.Format("IF EXISTS(select * from autobackuppath where PlanName='{0}') delete from autobackuppath where PlanName='{0}'", EscapeSql(plan_name));
                    dbHelper.ExecuteIntSQL(cmdstr);
                }
            }
            catch(Exception ex)
            {
				TrayAppUtils.MessageBox(ex.Message);
            }
        }

        /// <summary>
        /// 查询计划中是否有数据库备份信息
        /// </summary>
        /// <param name="planid">计划ID</param>
        public bool CheckSysPlanData(DbHelper db, string planid)
        {
            // Returns true when msdb still lists databases under this plan.
            string cmdstr = string.Format("use msdb select * from  sysdbmaintplan_databases where plan_id='{0}'", EscapeSql(planid));
            return (db.ExecuteSQL(cmdstr).Rows.Count > 0);
        }

        /// <summary>
        /// 删除备份计划。
        /// </summary>
        /// <param name="tdata">计划数据行。</param>
        /// <returns>是否执行成功。</returns>
        [WebMethod, NeedSyncProxy]
        public bool RemovePlan(IHashObject tdata)
        {
            using (DbHelper dbHelper = TrayAppUtils.CreateDbHelper(TrayAppUtils.CurrentConnectionString))
            {
                try
                {
                    bool result = false;
                    StringBuilder sql = new StringBuilder();
                    sql.Append(" use msdb ");
                    // The whole batch runs only if this job is linked to this plan in
                    // sysdbmaintplan_jobs; otherwise nothing is deleted.
                    sql.Append(" if((select count(0) from sysdbmaintplan_jobs where plan_id='");
                    sql.Append(EscapeSql(tdata.GetValue<string>("plan_id", "")));
                    sql.Append("'  And job_id='");
                    sql.Append(EscapeSql(tdata.GetValue<string>("job_id", "")));
                    sql.Append("')>0) begin");

                    sql.Append(" exec sp_delete_job @job_id = '");
                    sql.Append(EscapeSql(tdata.GetValue<string>("job_id", "")));
                    sql.Append("' ");

                    // The check happens in C# before the batch is built, so the database rows are
                    // removed only if they existed at that moment, and before
                    // sp_delete_maintenance_plan runs.
                    if (CheckSysPlanData(dbHelper, tdata.GetValue<string>("plan_id", "")))
                    {
                        sql.Append("delete from  sysdbmaintplan_databases where plan_id='");
                        sql.Append(EscapeSql(tdata.GetValue<string>("plan_id", "")));
                        sql.Append("'");
                    }

                    sql.Append(" exec sp_delete_maintenance_plan @plan_id = '");
                    sql.Append(EscapeSql(tdata.GetValue<string>("plan_id", "")));
                    sql.Append("' end ");

                    // The transaction wraps the batch, so an error rolls back any deletions
                    // already made.
                    dbHelper.BeginTransaction();
                    // result is true only when the batch reports more than zero affected rows.
                    result = dbHelper.ExecuteNonQuerySQL(sql.ToString()) > 0;
                    dbHelper.CommitTransaction();
                    return result;
                }
                catch(Exception ex)
                {
                    dbHelper.RollbackTransaction();
			        TrayAppUtils.MessageBox(ex.Message);
                    return false;
                }
            }
        }


        #region 备份计划
        /// <summary>
        /// 取得备份计划列表
        /// </summary>
        /// <returns></returns>
        [WebMethod, NeedSyncProxy]
        public IHashObjectList NGetPlan()
        {
            // NGetPlan and NDelPlan leave all msdb work to BackupJob.
            BackupJob job = new BackupJob();
            return job.GetList();
        }

        /// <summary>
        /// 删除备份计划
        /// </summary>
        /// <param name="jobid">计划的jobid</param>
        /// <returns>是否成功</returns>
        [WebMethod]
        public bool NDelPlan(string jobid)
        {
            BackupJob job = new BackupJob();
            job.JobId = jobid;
            job.Del();
            // Returns true whenever Del returns; any exception from Del reaches the caller.
            return true;
        }
        #endregion
    }
}
