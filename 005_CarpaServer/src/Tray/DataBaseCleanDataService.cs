/*
 * Lists databases and manages SQL Server Agent maintenance plans and jobs stored in msdb.
 * DataBases flags which databases belong to a given plan. GetCommand reads a job's step command,
 * its schedule and the plan's history limit. AutoBackUpDataExists checks whether a plan of the
 * same name exists with the 'DataBaseClean' tag. AutoBackUpData first makes sure helper stored
 * procedures exist in msdb, creating them from AutoBackUP scripts when missing. It then calls
 * AddAutoBackUP for a new plan or ModflyAutoBackUP for an existing one, inside a transaction. All
 * SQL runs through a DbHelper on TrayAppUtils.CurrentConnectionString, with text values escaped by
 * SqlText.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using Carpa;
using System.Data.SqlClient;
using System.Data;

namespace CarpaServer.Tray
{
    //自动备份
    [NeedLogin()]
    public class DataBaseCleanDataService : PageService
    {
        public override void Initialize()
        {

            // As in the backup page, the flag is set before the base setup runs.
            TrayAppUtils.IsManager = true;
            base.Initialize();
        }

        /// <summary>
        ///获取数据库列表
        /// </summary>
        /// <param name="pdata"></param>
        /// <returns></returns>
        [WebMethod(), NeedSyncProxy]
        public IHashObjectList DataBases(IHashObject pdata)
        {
            // A fresh list is built instead of returning TrayAppUtils.DataBases() directly. Each
            // output row carries only dbid, name and the bdbid selection flag, which starts as
            // false.
            IHashObjectList dt = new HashObjectList(); ;
            IHashObjectList Dtdbs = TrayAppUtils.DataBases();
            IHashObjectList planDataBases = null;
            // Plan databases are loaded only when pdata has entries and plan_id is neither null
            // nor empty. Otherwise every bdbid stays false. A null pdata would throw at
            // pdata.Count.
            if ( pdata.Count > 0 &&  pdata.GetValue<string>("plan_id") != null && pdata.GetValue<string>("plan_id") != "")
                planDataBases = getPlanDataBases(pdata);

            foreach (IHashObject drs in Dtdbs)
            {

                HashObject dr = new HashObject();
                dr["dbid"] = drs["dbid"];
                dr["name"] = drs["name"];
                dr["bdbid"] = false;

                //自动备份时，有效数据库显示已被选择       
                if (pdata.Count > 0 && planDataBases != null && planDataBases.Count > 0)
                {
                    // Rows are matched by exact, case-sensitive string equality of database_name
                    // against name, and the first match sets the flag. If getPlanDataBases failed
                    // it returned null, and the outer check skips this loop.
                    foreach (IHashObject drplan in planDataBases)
                    {
                        if (drplan.GetValue<string>("database_name", "") == drs.GetValue<string>("name", ""))
                        {
                            dr["bdbid"] = true;
                            break;
                        }
                    }
                }
                dt.Add(dr);
            }
            return dt;
        }
        /// <summary>
        /// 获取Action的SQL脚本
        /// </summary>
        [NeedSyncProxy]
        [WebMethod()]
        public IHashObject GetCommand(IHashObject pdata)
        {
            try
            {
                using (DbHelper helper = TrayAppUtils.CreateDbHelper(TrayAppUtils.CurrentConnectionString))
                {
                    System.Text.StringBuilder strSQL = new System.Text.StringBuilder();
                    strSQL.Append(" use msdb ");
                    // Joins the job's steps to its schedules through sysjobschedules for the given
                    // job_id. Only the single row returned by SelectSingleRow is used.
                    strSQL.Append("select command,last_run_time,last_run_date ,active_start_time from sysjobsteps,sysschedules,sysjobschedules where sysjobsteps.job_id=sysjobschedules.job_id and sysschedules.schedule_id=sysjobschedules.schedule_id");
                    strSQL.Append(" and sysjobschedules.job_id='");
                    strSQL.Append(SqlText(pdata.GetValue<string>("job_id", "")));
                    strSQL.Append("'");
                    // This row becomes the result. It carries command, last_run_time,
                    // last_run_date and active_start_time, and the later steps add more keys to
                    // it.
                    IHashObject dt  = helper.SelectSingleRow(strSQL.ToString());
                    // The builder is emptied so the second query does not inherit the first.
                    strSQL.Remove(0, strSQL.Length);
                    strSQL.Append(" use msdb ");
                    strSQL.Append(" select max_history_rows from sysdbmaintplans  ");
                    strSQL.Append(" where plan_id='");
                    strSQL.Append(SqlText(pdata.GetValue<string>("plan_id", "")));
                    strSQL.Append("'");
                    // The plan's max_history_rows is stored on the same row under maxhistoryrows.
                    dt["maxhistoryrows"] = helper.ExecuteScalerSQL(strSQL.ToString());
                    // Substring adds Hour, Minute and Second, derived from active_start_time,
                    // before the row is returned.
                    return  Substring(dt) ;
                }
            }
            catch (Exception exc)
            {
                // On any error the message is shown and null is returned, so callers must handle a
                // null row.
                TrayAppUtils.MessageBox(exc.Message);
                return null;
            }

        }
        //拆分时间格式
        private IHashObject Substring(IHashObject DataRow)
        {

            // active_start_time is read as an HHMMSS integer. For example, 143005 gives Hour 14. A
            // missing value gives 0 for all three parts.
            DataRow["Hour"] = DataRow.GetValue<int>("active_start_time", 0) / 10000;
            // This reads back the Hour just stored, so the order of these lines matters.
            // Continuing the example, (143005 - 140000) / 100 = 30.
            DataRow["Minute"] = (DataRow.GetValue<int>("active_start_time", 0) - DataRow.GetValue<int>("Hour", 0) * 10000) / 100;
            // The remainder after hours and minutes is the seconds: 143005 - 140000 - 3000 = 5.
            DataRow["Second"] = DataRow.GetValue<int>("active_start_time", 0) - DataRow.GetValue<int>("Hour", 0) * 10000 - DataRow.GetValue<int>("Minute", 0) * 100;
            string strCommand = DataRow.GetValue<string>("command", "");

            return DataRow;
        }

        /// <summary>
        /// 获取自动备份计划中的数据库
        /// </summary>
        /// <param name="pdata"></param>
        /// <returns></returns>
        private IHashObjectList getPlanDataBases(IHashObject pdata)
        {
            try
            {
                using (DbHelper helper = TrayAppUtils.CreateDbHelper(TrayAppUtils.CurrentConnectionString))
                {
                    System.Text.StringBuilder strSQL = new System.Text.StringBuilder();
                    strSQL.Append(" use msdb ");
                    strSQL.Append(" select database_name from sysdbmaintplan_databases ");
                    strSQL.Append(" where plan_id='");
                    strSQL.Append(SqlText(pdata.GetValue<string>("plan_id", "")));
                    strSQL.Append("'");
                    // Returns one row per database_name in the plan. On error it shows the message
                    // and returns null.
                    return helper.Select(strSQL.ToString());
                    
                }
            }
            catch (Exception exc)
            {
                TrayAppUtils.MessageBox(exc.Message);
                return null;
            }
        }

        /// <summary>
        /// 是否已存在同名的数据清理计划
        /// </summary>
        /// <param name="tdata"></param>
        /// <returns></returns>
        [WebMethod(), NeedSyncProxy]
        public Boolean AutoBackUpDataExists(IHashObject tdata)
        {
            using (DbHelper helper = TrayAppUtils.CreateDbHelper(TrayAppUtils.CurrentConnectionString ))
            {
                System.Text.StringBuilder strSQL = new System.Text.StringBuilder();


                strSQL.Append(" use msdb ");
                strSQL.Append(" select count(0)  from ");
                strSQL.Append(" sysdbmaintplans p,sysdbmaintplan_jobs r,sysjobs j  ");
                // The user_defined_1 = 1 and user_defined_2 = 'DataBaseClean' conditions limit the
                // check to plans carrying this tag. The joins also drop any plan that has no
                // linked job in sysjobs.
                strSQL.Append(" where p.user_defined_1 = 1 and p.user_defined_2='DataBaseClean' ");
                strSQL.Append(" and p.plan_id=r.plan_id and r.job_id=j.job_id  ");
                strSQL.Append(" and p.plan_name='");
                // PlanName has no default here. A missing value appends nothing, so the query then
                // compares against an empty name.
                strSQL.Append(SqlText(tdata.GetValue<string>("PlanName")));
                strSQL.Append("'");

                // There is no try block, so database errors propagate to the caller instead of
                // being shown as a message.
                return Convert.ToInt16(helper.ExecuteScalerSQL(strSQL.ToString())) > 0;
            }
        }

        /// <summary>
        /// 插入自动备份Job信息存储过程至msdb数据库
        /// </summary>
        /// <param name="db"></param>
        public void CheckInsertPlan(DbHelper db)
        {
            System.Text.StringBuilder strSQL = new System.Text.StringBuilder();
            strSQL.Append(" use msdb ");
            // Checks msdb for a stored procedure named InsertInfoJobAndPlan. The procedure script
            // is run only when that check finds none.
            strSQL.Append(" select count(0) from sysobjects where id = object_id(N'InsertInfoJobAndPlan') ");
            strSQL.Append(" and OBJECTPROPERTY(id, N'IsProcedure') = 1 ");
            if (Convert.ToInt16(db.ExecuteScalerSQL(strSQL.ToString())) <= 0)
            {
                string strLastSQL = " ";
                strLastSQL += AutoBackUP.createInsertInfoJobAndPlan();
                db.ExecuteNonQuerySQL(strLastSQL);
            }
        }
        
        /// <summary>
        /// 自动备份
        /// </summary>
        /// <param name="tdata"></param>
        [WebMethod(), NeedSyncProxy]
        public Boolean AutoBackUpData(IHashObject tdata)
        {
            using (DbHelper helper = TrayAppUtils.CreateDbHelper(TrayAppUtils.CurrentConnectionString ))
            {
                try
                {
                    System.Text.StringBuilder strSQL = new System.Text.StringBuilder();

                    // This runs on every call, before the add or modify branch is chosen.
                    CheckInsertPlan(helper);  //插入自动备份Job信息存储过程至msdb数据库

                    // Only when both planID and jobID are empty is a new plan added. If either one
                    // is present, the modify branch runs, for example when planID is set and jobID
                    // is empty.
                    if (tdata.GetValue<string>("planID", "") == "" && tdata.GetValue<string>("jobID", "") == "")
                    {
                        strSQL.Append(" use msdb ");
                        strSQL.Append(" select count(0) from sysobjects where id = object_id(N'AddAutoBackUP') ");
                        strSQL.Append(" and OBJECTPROPERTY(id, N'IsProcedure') = 1 ");

                        if (Convert.ToInt16(helper.ExecuteScalerSQL(strSQL.ToString())) <= 0)
                        {
                            string strLastSQL = " ";
                            strLastSQL += AutoBackUP.createAddBackUp();
                            helper.ExecuteNonQuerySQL(strLastSQL);
                        }
                        // The builder is cleared after the existence check so it can hold only the
                        // EXECUTE statement.
                        strSQL.Remove(0, strSQL.Length);
                        strSQL.Append(" use msdb ");
                        strSQL.Append(" EXECUTE AddAutoBackUP ");
                        strSQL.Append(" @PlanName='" + SqlText(tdata.GetValue<string>("PlanName", "")) + "'");
                    }
                    else
                    {
                        strSQL.Append(" use msdb ");
                        strSQL.Append(" select count(0) from sysobjects where id = object_id(N'ModflyAutoBackUP') ");
                        strSQL.Append(" and OBJECTPROPERTY(id, N'IsProcedure') = 1 ");

                        if (Convert.ToInt16(helper.ExecuteScalerSQL(strSQL.ToString())) <= 0)
                        {
                            string strLastSQL = " ";
                            strLastSQL += AutoBackUP.createModflyBackUp();
                            helper.ExecuteNonQuerySQL(strLastSQL);
                        }
                        strSQL.Remove(0, strSQL.Length);
                        strSQL.Append(" use msdb ");
                        strSQL.Append(" EXECUTE ModflyAutoBackUP ");
                        // The modify branch passes planID, jobID and PlanName, while the add
                        // branch passes only PlanName. Both then share the parameter tail that
                        // follows.
                        strSQL.Append(" @planID='" + SqlText(tdata.GetValue<string>("planID", "")) + "'");
                        strSQL.Append(" ,@jobID='" + SqlText(tdata.GetValue<string>("jobID", "")) + "'");
                        strSQL.Append(" ,@PlanName='" + SqlText(tdata.GetValue<string>("PlanName", "")) + "'");

                    }
                    // Every part of the tail begins with a comma, so it continues whichever
                    // parameter list the branch above started.
                    strSQL.Append(" ,@Command='" + SqlText(tdata.GetValue<string>("Command", "")) + "'");

                    // Numeric parameters are appended unquoted from GetValue<int>, so they are
                    // plain integers. Missing keys take the defaults shown: Freq_Type 4,
                    // Freq_Relative_Interval 8 and 1 for the rest.
                    strSQL.Append(" ,@Freq_Type=" + tdata.GetValue<int>("Freq_Type", 4));
                    strSQL.Append(" ,@Freq_Interval =" + tdata.GetValue<int>("Freq_Interval", 1));
                    strSQL.Append(" ,@Freq_SubDay_Type =" + tdata.GetValue<int>("Freq_SubDay_Type", 1));
                    strSQL.Append(" ,@Freq_SubDay_Interval =" + tdata.GetValue<int>("Freq_SubDay_Interval", 1));
                    strSQL.Append(" ,@Freq_Relative_Interval =" + tdata.GetValue<int>("Freq_Relative_Interval", 8));
                    strSQL.Append(" ,@Freq_Recurrence_Factor =" + tdata.GetValue<int>("Freq_Recurrence_Factor", 1));
                    strSQL.Append(" ,@StartDate =" + tdata.GetValue<int>("StartDate", 1));
                    strSQL.Append(" ,@StartTime =" + tdata.GetValue<int>("StartTime", 1));
                    strSQL.Append(" ,@MaxHistoryLine =" + tdata.GetValue<int>("MaxHistoryLine", 1));
                    // Each string parameter's closing quote is appended at the start of the next
                    // Append call. The final Append closes OpeType.
                    strSQL.Append(" ,@Databases ='" + SqlText(tdata.GetValue<string>("Databases","")));
                    strSQL.Append("' ,@OpeType ='" + SqlText(tdata.GetValue<string>("OpeType","")));
                    strSQL.Append("'" );

                    // The transaction starts only after any helper procedures have been created. A
                    // failure in the EXECUTE therefore rolls back only the procedure call, not the
                    // procedure creation.
                    helper.BeginTransaction();  //事物
                    helper.ExecuteNonQuerySQL(strSQL.ToString());  //执行存储过程

                    helper.CommitTransaction();
                    return true;
                }
                catch (Exception exc)
                {
                    // This catch also covers the existence checks and procedure creation that ran
                    // before the transaction started. Any failure is shown and reported as false.
                    helper.RollbackTransaction();

                    TrayAppUtils.MessageBox(exc.Message);
                    return false;
                }
            }
        }

        //SQL字符串常量中的单引号转义
        private static string SqlText(string value)
        {
            // A null value passes through unchanged. Otherwise ' is doubled so the value stays
            // inside a quoted literal.
            return value == null ? null : value.Replace("'", "''");
        }
    }
}
