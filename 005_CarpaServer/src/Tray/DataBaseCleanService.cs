/*
 * Lists and deletes the SQL Server maintenance plans tagged for database cleanup, working in msdb
 * over the tray's current connection. Initialize marks the tray as manager and stores getPlan's
 * rows in Context under PainDataSource. delPlan removes the job and the plan for each given row,
 * then drops matching autobackuppath rows by plan name. RemovePlan removes one plan inside a
 * transaction, first deleting its sysdbmaintplan_databases rows when CheckSysPlanData finds any.
 * Errors are shown through TrayAppUtils.MessageBox and reported as null or false.
 */
using System;
using System.Text;
using System.Windows.Forms;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;

namespace CarpaServer.Tray
{
    [NeedLogin]
    public class DataBaseCleanService : PageService
    {
        #region "界面事件"

        public override void Initialize()
        {
            TrayAppUtils.IsManager = true;
            base.Initialize();
            // The plan list is fetched once during page setup; if the query fails, a message box
            // is shown and Context gets null.
            Context["PainDataSource"] = getPlan();
        }
        #endregion


        #region "方法"
        /// <summary>
        /// 刷新方法
        /// </summary>
        /// <returns></returns>
        [WebMethod]
        [NeedSyncProxy]
        public IHashObjectList getPlan()
        {
            try
            {
                using (DbHelper dbHelper = TrayAppUtils.CreateDbHelper(TrayAppUtils.CurrentConnectionString))
                {
                    StringBuilder sql = new StringBuilder();
                    sql.Append(" use msdb ");
                    sql.Append(
                        " select p.plan_id,p.plan_name,p.date_created,j.enabled,r.job_id from ");
                    sql.Append(
                        " sysdbmaintplans p,sysdbmaintplan_jobs r,sysjobs j  ");
                    // Only plans tagged with user_defined_1 = 1 and user_defined_2 'DataBaseClean'
                    // are listed, and the inner joins drop any plan without a job. The plan_id and
                    // job_id in each row are what delPlan and RemovePlan read back.
                    sql.Append(" where p.user_defined_1 = 1 and p.user_defined_2='DataBaseClean' ");
                    sql.Append(" and p.plan_id=r.plan_id and r.job_id=j.job_id  ");

                    return dbHelper.Select(sql.ToString());
                }
            }
            catch (Exception ex)
            {
                TrayAppUtils.MessageBox(ex.Message);
                return null;
            }
        }

        /// <summary>
        /// 删除
        /// </summary>
        /// <param name="pdata"></param>
        /// <returns></returns>
        [WebMethod]
        [NeedSyncProxy]
        public bool delPlan(IHashObjectList pdata)
        {
            try
            {
                using (DbHelper dbHelper = TrayAppUtils.CreateDbHelper(TrayAppUtils.CurrentConnectionString))
                {
                    StringBuilder sql = new StringBuilder();

                    string sqlStr;
                    string plan_name;
                    foreach (IHashObject rd in pdata)
                    {
                        // Clears the builder so that each row runs only its own delete statements.
                        sql.Length = 0;
                        // The plan name is read before the plan is deleted, because
                        // DelAutoBackPathInfo needs it afterwards and the sysdbmaintplans row is
                        // gone once sp_delete_maintenance_plan runs.
                        sqlStr =string.Format(" use msdb select plan_name from sysdbmaintplans where plan_id='{0}'",QuoteValue(rd.GetValue("plan_id","")));
                        plan_name = dbHelper.ExecuteScalerSQL(sqlStr).ToString();
                   
                        sql.Append(" use msdb ");
                        // The job is deleted by the job_id value. The first failure stops the
                        // loop and returns false, and plans already deleted stay deleted.
                        sql.Append(" exec sp_delete_job @job_id = '" + QuoteValue(rd.GetValue("job_id", "")) + "'");
                        sql.Append(" exec sp_delete_maintenance_plan @plan_id = '" + QuoteValue(rd.GetValue("plan_id", "")) + "'");
                        dbHelper.ExecuteIntSQL(sql.ToString());
                        // DelAutoBackPathInfo uses its own connection and catches its own errors,
                        // so a failure there shows a message but neither stops the loop nor
                        // changes the result.
                        DelAutoBackPathInfo(plan_name);
                    }

                    // Reached only after every row is processed; an empty pdata returns true
                    // without running any statement.
                    return true;
                }
            }
            catch (Exception ex)
            {
                TrayAppUtils.MessageBox(ex.Message);
                return false;
            }
        }
        private void DelAutoBackPathInfo(string plan_name)
        {
            try
            {
                using (DbHelper dbHelper = TrayAppUtils.CreateDbHelper(TrayAppUtils.CurrentConnectionString))
                {
                    string sql = string.Format("IF EXISTS(select * from autobackuppath where PlanName='{0}') delete from autobackuppath where PlanName='{0}'"
                                , QuoteValue(plan_name));
                    dbHelper.ExecuteIntSQL(sql);
                   
                }
            }
            catch (Exception ex)
            {
                TrayAppUtils.MessageBox(ex.Message);
            }
        }
        /// <summary>
        /// Runs on the caller's helper and reports whether msdb has at least one
        /// sysdbmaintplan_databases row for the plan id.
        /// </summary>
        public bool CheckSysPlanData(DbHelper db,string planid)
        {
            string sql = string.Format(" use msdb select * from  sysdbmaintplan_databases where plan_id='{0}'", QuoteValue(planid));
            return db.ExecuteSQL(sql).Rows.Count>0;
        }

        /// <summary>
        /// 删除
        /// </summary>
        /// <param name="tdata"></param>
        /// <returns></returns>
        [WebMethod]
        [NeedSyncProxy]
        public bool RemovePlan(IHashObject tdata)
        {
            using (DbHelper dbHelper = TrayAppUtils.CreateDbHelper(TrayAppUtils.CurrentConnectionString))
            {
                try
                {    
                    bool isSuccess =false;
                    StringBuilder sql = new StringBuilder();
                    sql.Append(" use msdb ");
                    // The whole batch sits inside this if, so nothing is deleted unless
                    // sysdbmaintplan_jobs pairs the given plan_id with the given job_id.
                    sql.Append(" if((select count(0) from sysdbmaintplan_jobs where plan_id='" + QuoteValue(tdata.GetValue<string>("plan_id", "")) + "'  And job_id='" + QuoteValue(tdata.GetValue<string>("job_id", "")) + "')>0) begin");
                    sql.Append(" exec sp_delete_job @job_id = '" + QuoteValue(tdata.GetValue<string>("job_id", "")) + "' ");
                    // This check runs before the transaction begins, so the read is not part of
                    // it. The databases rows are deleted ahead of the plan only when some exist.
                    if (CheckSysPlanData(dbHelper,tdata.GetValue<string>("plan_id", "")))
                    {
                        sql.Append("delete from  sysdbmaintplan_databases where plan_id='" + QuoteValue(tdata.GetValue<string>("plan_id", "")) + "'");
                    }
                    sql.Append(" exec sp_delete_maintenance_plan @plan_id = '" + QuoteValue(tdata.GetValue<string>("plan_id", "")) + "' end ");
                    dbHelper.BeginTransaction();
                    // Success means the helper reported more than zero affected rows; when the
                    // plan and job pair is not found, no delete runs.
                    isSuccess = dbHelper.ExecuteNonQuerySQL(sql.ToString()) > 0 ? true : false; 
                    dbHelper.CommitTransaction();
                    return isSuccess;
                }
                catch (Exception e)
                {
                    dbHelper.RollbackTransaction();
                    TrayAppUtils.MessageBox(e.Message);
                    return false;
                }
            }
        }

        /// <summary>
        /// Doubles each single quote so the value stays inside a quoted SQL literal; for example,
        /// a'b becomes a''b. Null is returned as null.
        /// </summary>
        private static string QuoteValue(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }
        #endregion
    }
}
