/*
 * Manages SQL Server backup plans and jobs in msdb for a logged-in administrator. One path works
 * through the msdb maintenance plan tables. It lists databases and marks those in a plan, and it
 * reads a job's command and schedule and parses them back into form fields. It also creates or
 * edits a plan through stored procedures that are installed on first use from the scripts embedded
 * in AutoBackUP. A second path wraps BackupJob and Dir to add, read and check jobs and folders.
 * Failures on the msdb path are shown through TrayAppUtils.MessageBox and turned into null or
 * false, and string values pass through SqlText before going into SQL.
 */
using System;
using System.IO;
using System.Text;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using System.Collections.Generic;


namespace CarpaServer.Tray
{
    /// <summary>
    /// 自动备份数据
    /// </summary>
    [NeedLogin]
    public class AutoBackUpDataService : PageService
    {

        #region 页面初始化
        public override void Initialize()
        {
            // Set before base initialization so that it is already in place for anything that
            // initialization does.
            TrayAppUtils.IsManager = true; //采取管理员连接模式
           
            base.Initialize();
           
        }
        #endregion

        #region 判断数据库是否集成在Web服务器上面
        [WebMethod, NeedSyncProxy]
        public bool IsWebHostSepre()
        {
            return TrayAppUtils.IsWebHostSep();
        }
        #endregion

        #region 获取计划数据库
        /// <summary>
        /// 获取数据库
        /// </summary>
        /// <param name="pdata">参数</param>
        /// <returns></returns>
        [WebMethod, NeedSyncProxy]
        public IHashObjectList DataBases(IHashObject pdata)
        {
            // Builds a fresh list instead of editing the source list, and adds a bdbid flag to
            // each database.
            IHashObjectList dbs = new HashObjectList();
            IHashObjectList hashList = TrayAppUtils.DataBases();
            IHashObjectList hashList1 = null;
            // Plan databases are looked up only when a non-empty plan_id is supplied; otherwise
            // every bdbid stays false.
            if (pdata.Count > 0)
            {
                if (pdata.GetValue<string>("plan_id") != null
                    && pdata.GetValue<string>("plan_id") != "")
                {
                    hashList1 = getPlanDataBases(pdata);
                }
            }
            foreach (IHashObject item in hashList)
            {
                HashObject db = new HashObject();
                db["dbid"] = item["dbid"];
                db["name"] = item["name"];
                db["bdbid"] = false;
                // Also guards against getPlanDataBases returning null after an error.
                if (pdata.Count > 0 && hashList1 != null && hashList1.Count > 0)
                {
                    foreach (IHashObject item1 in hashList1)
                    {
                        // Names are compared with ordinal, case-sensitive equality. Example: plan
                        // databases A and B mark A and B true and leave C false.
                        if (item1.GetValue<string>("database_name", "") == item.GetValue<string>("name", ""))
                        {
                            db["bdbid"] = true;
                            break;
                        }
                    }
                }
                dbs.Add(db);
            }
            return dbs;
        }
        #endregion


        #region 获取计划备份命令
        /// <summary>
        /// 获取计划备份命令
        /// </summary>
        /// <param name="pdata">参数</param>
        /// <returns></returns>
        [WebMethod, NeedSyncProxy]
        public IHashObject GetCommand(IHashObject pdata)
        {
            try
            {
                // Connects with TrayAppUtils.CurrentConnectionString, as all msdb work in this
                // class does.
                using (DbHelper db = TrayAppUtils.CreateDbHelper(TrayAppUtils.CurrentConnectionString))
                {
                    StringBuilder sql = new StringBuilder();
                    // Both queries switch to msdb first because the job, schedule and maintenance
                    // plan tables live there.
                    sql.Append(" use msdb ");
                    sql.Append("select command,last_run_time,last_run_date ,active_start_time from sysjobsteps,sysschedules,sysjobschedules where sysjobsteps.job_id=sysjobschedules.job_id and sysschedules.schedule_id=sysjobschedules.schedule_id");
                    sql.Append(" and sysjobschedules.job_id='");
                    sql.Append(SqlText(pdata.GetValue<string>("job_id", "")));
                    sql.Append("'");
                    // The job step command and the schedule timing come from one row joined by
                    // job_id.
                    IHashObject row = db.SelectSingleRow(sql.ToString());
                    // The builder is emptied and reused for the second query.
                    sql.Remove(0, sql.Length);
                    sql.Append(" use msdb ");
                    sql.Append(" select max_history_rows from sysdbmaintplans  ");
                    sql.Append(" where plan_id='");
                    sql.Append(SqlText(pdata.GetValue<string>("plan_id", "")));
                    sql.Append("'");
                    // max_history_rows is added to the same row under the key maxhistoryrows.
                    row["maxhistoryrows"] = db.ExecuteScalerSQL(sql.ToString());
                    // Substring must run last, since it parses command and active_start_time from
                    // this row.
                    row = Substring(row);
                    return row;
                }
            }
            catch (Exception ex)
            {
                // Any failure, including one during parsing, is shown to the operator, and the
                // caller gets null.
                TrayAppUtils.MessageBox(ex.Message);
                return null;
            }
        }
        #endregion


        #region 分割命令
        /// <summary>
        /// 截取命令字符串
        /// </summary>
        /// <param name="DataRow">数据行</param>
        /// <returns></returns>
        private IHashObject Substring(IHashObject DataRow)
        {
            // active_start_time is an HHMMSS integer. Example 143005: Hour is 14, Minute is
            // (143005-140000)/100 = 30 and Second is 143005-140000-3000 = 5. Hour and Minute are
            // written first because the later lines read them back.
            DataRow["Hour"] = DataRow.GetValue<int>("active_start_time", 0) / 10000;
            DataRow["Minute"] = (DataRow.GetValue<int>("active_start_time", 0) - DataRow.GetValue<int>("Hour", 0) * 10000) / 100;
            DataRow["Second"] = DataRow.GetValue<int>("active_start_time", 0)
              - DataRow.GetValue<int>("Hour", 0) * 10000
              - DataRow.GetValue<int>("Minute", 0) * 100;
            string command = DataRow.GetValue<string>("command", "");
            // Each flag is set from whether the command text contains VERIFYONLY or
            // xp_create_subdir anywhere.
            DataRow["VrfyBackup"] = command.IndexOf("VERIFYONLY", 0) < 0 ? false : true;
            DataRow["CrBkSubDir"] = command.IndexOf("xp_create_subdir", 0) < 0 ? false : true;
            int index = 0;
            DataRow["DataBaseFolder"] = "";
            // The folder is cut from the text that ends three characters before the dingEnd
            // marker. Without the marker, IndexOf gives -1, index becomes -4 and DataBaseFolder
            // stays empty.
            index = command.IndexOf("dingEnd", 0) - 3;
            if (index > 0)
            {
                // Takes the last @-separated piece and strips the backuppath=' prefix. Example:
                // text ending in @backuppath='D:\bak gives D:\bak.
                string[] temp = command.Substring(0, index).Trim().Split('@');
                DataRow["DataBaseFolder"] = temp.Length>0?temp[temp.Length-1].Replace("backuppath='", "").Trim():"";
            }
            return DataRow;
        }
        #endregion

        #region 获取计划备份的所有数据库
        /// <summary>
        /// 获取计划备份的所有数据库
        /// </summary>
        /// <param name="pdata">参数</param>
        /// <returns></returns>
        private IHashObjectList getPlanDataBases(IHashObject pdata)
        {
            try
            {
                using (DbHelper db = TrayAppUtils.CreateDbHelper(TrayAppUtils.CurrentConnectionString))
                {
                    StringBuilder sql = new StringBuilder();
                    sql.Append(" use msdb ");
                    sql.Append(" select database_name from sysdbmaintplan_databases ");
                    sql.Append(" where plan_id='");
                    sql.Append(SqlText(pdata.GetValue<string>("plan_id", "")));
                    sql.Append("'");
                    return db.Select(sql.ToString());
                }
            }
            catch (Exception ex)
            {
                // On failure the operator sees the message, and DataBases receives null, which it
                // treats as no selected databases.
                TrayAppUtils.MessageBox(ex.Message);
                return null;
            }

        }
        #endregion

        #region 判断要备份的数据库是否已经存在
        /// <summary>
        /// 判断要备份的数据库是否已经存在
        /// </summary>
        /// <param name="tdata">流水参数</param>
        /// <returns></returns>
        [NeedSyncProxy, WebMethod]
        public bool AutoBackUpDataExists(IHashObject tdata)
        {
            using (DbHelper db = TrayAppUtils.CreateDbHelper(TrayAppUtils.CurrentConnectionString))
            {
                StringBuilder sql = new StringBuilder();

                sql.Append(" use msdb ");

                sql.Append(" select count(0)  from ");
                sql.Append(" sysdbmaintplans p,sysdbmaintplan_jobs r,sysjobs j  ");
                // Only plans tagged with user_defined_1 = 1 and user_defined_2 = 'AutoBackup' and
                // linked to a job are counted.
                sql.Append(" where p.user_defined_1 = 1 and p.user_defined_2='AutoBackup' ");
                sql.Append(" and p.plan_id=r.plan_id and r.job_id=j.job_id  ");

                sql.Append(" and p.plan_name='");
                // With no PlanName, SqlText passes null through and StringBuilder.Append adds
                // nothing, so the name is compared with an empty string.
                sql.Append(SqlText(tdata.GetValue<string>("PlanName")));
                sql.Append("'");
                // Any count above 0 means a plan with that name exists.
                return Convert.ToInt16(db.ExecuteScalerSQL(sql.ToString())) > 0 ? true : false;
            }
        }
        #endregion

        #region 检查是否存在指定插入数据转给Plan和JOB表的存储过程
        /// <summary>
        /// Installs the InsertInfoJobAndPlan procedure from its embedded script when the msdb
        /// lookup finds no procedure of that name. The caller's DbHelper is reused rather than
        /// opening a new connection.
        /// </summary>
        public void CheckInsertPlan(DbHelper db)
        {
            StringBuilder sql = new StringBuilder();
            sql.Append(" use msdb ");
            sql.Append(" select count(0) from sysobjects where id = object_id(N'InsertInfoJobAndPlan') ");
            sql.Append(" and OBJECTPROPERTY(id, N'IsProcedure') = 1 ");
            // Convert.ToInt16 turns the scalar count into a number, and 0 means the procedure is
            // not installed.
            if (Convert.ToInt16(db.ExecuteScalerSQL(sql.ToString())) <= 0)
            {
                string PlanSql = " ";
                PlanSql += AutoBackUP.createInsertInfoJobAndPlan();
                db.ExecuteNonQuerySQL(PlanSql);
            }
        }
        #endregion

        #region 创建备份数据计划
        /// <summary>
        /// 创建备份数据计划
        /// </summary>
        /// <param name="tdata">流水参数</param>
        /// <returns></returns>
        [NeedSyncProxy, WebMethod]
        public bool AutoBackUpData(IHashObject tdata)
        {
            using (DbHelper db = TrayAppUtils.CreateDbHelper(TrayAppUtils.CurrentConnectionString))
            {
                try
                {
                    StringBuilder sql = new StringBuilder();
                    // Runs before either branch, so the result-writing procedure exists whether a
                    // plan is created or edited.
                    CheckInsertPlan(db);
                    // Both IDs empty means a new plan; if either ID is present, the plan is
                    // edited.
                    if (tdata.GetValue<string>("planID", "") == "" && tdata.GetValue<string>("jobID", "") == "")
                    {
                        sql.Append(" use msdb ");
                        sql.Append(" select count(0) from sysobjects where id = object_id(N'AddAutoBackUP') ");
                        sql.Append(" and OBJECTPROPERTY(id, N'IsProcedure') = 1 ");
                        // Procedure creation runs outside the transaction that is begun below.
                        if (Convert.ToInt16(db.ExecuteScalerSQL(sql.ToString())) <= 0)
                        {
                            string PlanSql = " ";
                            PlanSql += AutoBackUP.createAddBackUp();
                            db.ExecuteNonQuerySQL(PlanSql);
                        }
                        sql.Remove(0, sql.Length);
                        sql.Append(" use msdb ");
                        sql.Append(" EXECUTE AddAutoBackUP ");
                        sql.Append(" @PlanName='" + SqlText(tdata.GetValue<string>("PlanName", "")) + "'");
                    }
                    else
                    {
                        // Edit path: makes sure ModflyAutoBackUP exists, then passes the plan, the
                        // job and the name.
                        sql.Append(" use msdb ");
                        sql.Append(" select count(0) from sysobjects where id = object_id(N'ModflyAutoBackUP') ");
                        sql.Append(" and OBJECTPROPERTY(id, N'IsProcedure') = 1 ");
                        if (Convert.ToInt16(db.ExecuteScalerSQL(sql.ToString())) <= 0)
                        {
                            string PlanSql = " ";
                            PlanSql += AutoBackUP.createModflyBackUp();
                            db.ExecuteNonQuerySQL(PlanSql);
                        }
                        sql.Remove(0, sql.Length);
                        sql.Append(" use msdb ");
                        sql.Append(" EXECUTE ModflyAutoBackUP ");
                        sql.Append(" @planID='" + SqlText(tdata.GetValue<string>("planID", "")) + "'");
                        sql.Append(" ,@jobID='" + SqlText(tdata.GetValue<string>("jobID", "")) + "'");
                        sql.Append(" ,@PlanName='" + SqlText(tdata.GetValue<string>("PlanName", "")) + "'");
                    }
                    // The parameters shared by both procedures follow. Strings are quoted after
                    // SqlText, and integers are appended bare, with a default used when a key is
                    // absent, such as Freq_Type 4 and Freq_Relative_Interval 8.
                    sql.Append(" ,@Command='" + SqlText(tdata.GetValue<string>("Command", "")) + "'");
                    sql.Append(" ,@Freq_Type=" + tdata.GetValue<int>("Freq_Type", 4));
                    sql.Append(" ,@Freq_Interval =" + tdata.GetValue<int>("Freq_Interval", 1));
                    sql.Append(" ,@Freq_SubDay_Type =" + tdata.GetValue<int>("Freq_SubDay_Type", 1));
                    sql.Append(" ,@Freq_SubDay_Interval =" + tdata.GetValue<int>("Freq_SubDay_Interval", 1));
                    sql.Append(" ,@Freq_Relative_Interval =" + tdata.GetValue<int>("Freq_Relative_Interval", 8));
                    sql.Append(" ,@Freq_Recurrence_Factor =" + tdata.GetValue<int>("Freq_Recurrence_Factor", 1));
                    sql.Append(" ,@StartDate =" + tdata.GetValue<int>("StartDate", 1));
                    sql.Append(" ,@StartTime =" + tdata.GetValue<int>("StartTime", 1));
                    sql.Append(" ,@MaxHistoryLine =" + tdata.GetValue<int>("MaxHistoryLine", 1));
                    sql.Append(" ,@OpeType ='" + SqlText(tdata.GetValue<string>("OpeType", "")) + "'");
                    sql.Append(" ,@Databases ='" + SqlText(tdata.GetValue<string>("Databases", "")) + "'");

                    //执行存储过程，创建计划
                    db.BeginTransaction();

                    // Only the procedure call runs inside the transaction.
                    db.ExecuteNonQuerySQL(sql.ToString());

                    db.CommitTransaction();

                    return true;
                }
                catch (Exception ex)
                {
                    // Any exception rolls back, shows the message and returns false instead of
                    // throwing.
                    db.RollbackTransaction();
                    TrayAppUtils.MessageBox(ex.Message);
                    return false;
                }
            }
        }
        #endregion

        #region 检验文件是否存在
        [WebMethod, NeedSyncProxy]
        public bool PathExists(string datFileName)
        {
            return TrayAppUtils.PathExists(datFileName);
        }
        #endregion

        #region 判断指定路径里的文件夹是否存在
        [NeedSyncProxy, WebMethod]
        public bool DirectoryExists(string datFileName)
        {
            return TrayAppUtils.DirectoryExists(datFileName);
        }
        #endregion
        #region webMethods
        /// <summary>
        /// 判断计划是否存在
        /// </summary>
        /// <param name="name">计划名</param>
        /// <returns></returns>
        [WebMethod, NeedSyncProxy]
        public bool ExistsJob(string name)
        {
            // CreateMsdbProc and Confige are called before Exists, in that order, on a job
            // identified only by its name.
            BackupJob job = new BackupJob();
            job.JobName = name;
            job.CreateMsdbProc();
            job.Confige();
            return job.Exists();
        }

        /// <summary>
        /// 添加计划
        /// </summary>
        /// <param name="jobname">作业名称</param>
        /// <param name="dbs">数据库名称</param>
        /// <param name="path">数据库路径</param>
        /// <param name="ext">扩展名</param>
        /// <param name="h">时</param>
        /// <param name="m">分</param>
        /// <param name="s">秒</param>
        /// <param name="n">历史日志天</param>
        /// <param name="isCrtDir">是不是根据数据库创建子目录</param>
        /// <param name="isDel">是否删除更早的</param>
        [WebMethod]
        public bool AddJob(string jobname, string dbs, string path, string ext, int h, int m, int s, int n, bool isCrtDir, bool isDel)
        {
            BackupJob backupJob = new BackupJob();
            backupJob.JobName = jobname;
            backupJob.Dbs = dbs;
            backupJob.Path = path;
            backupJob.Ext = ext;
            backupJob.H = h;
            backupJob.M = m;
            backupJob.S = s;
            backupJob.N = n;
            // BackupJob takes these two options as the integers 1 or 0.
            backupJob.IsCrtDir = isCrtDir ? 1 : 0;
            backupJob.IsDel = isDel ? 1 : 0;

            bool ret = true;
            try
            {
                // Directory creation comes first; if it throws, Add is never called.
                if (isCrtDir)
                {
                    //根据数据库创建子目录
                    Dir.CreateDir(path, dbs);
                }
                backupJob.Add();
            }
            catch (Exception)
            {
                // Any exception from directory creation or from Add is reduced to false, with no
                // message shown.
                ret = false;
            }
            return ret;
        }

        /// <summary>
        /// 根据计划ID获取备份信息
        /// </summary>
        /// <param name="jobid">计划ID</param>
        /// <returns>备份数据模型</returns>
        [WebMethod]
        public IHashObject GetJob(string jobid)
        {
            BackupJob job = new BackupJob();
            job.JobId = jobid;
            try
            {
                // A failed lookup returns null instead of a partially filled object.
                job.Get();
            }
            catch (Exception)
            {
                return null;
            }
            // Copies the loaded job fields into a HashObject keyed by the property names.
            IHashObject obj = new HashObject();
            obj["JobId"] = job.JobId;
            obj["JobName"] = job.JobName;
            obj["Dbs"] = job.Dbs;
            obj["Path"] = job.Path;
            obj["Ext"] = job.Ext;
            obj["H"] = job.H;
            obj["M"] = job.M;
            obj["S"] = job.S;
            obj["N"] = job.N;
            obj["IsDel"] = job.IsDel;
            return obj;
        }

        /// <summary>
        /// 路径是否存在
        /// </summary>
        /// <param name="path">路径</param>
        /// <returns>存在的话返回true，否则返回false</returns>
        [WebMethod, NeedSyncProxy]
        public bool ExistsDir(string path)
        {
            return Dir.ExistsDir(path);
        }

        /// <summary>
        /// 获取一共有多少数据库
        /// </summary>
        /// <returns>数据库</returns>
        [WebMethod, NeedSyncProxy]
        public IHashObjectList GetDataBases()
        {
            IHashObjectList lst = TrayAppUtils.DataBases();
            foreach (IHashObject item in lst)
            {
                // bdbid is set on the returned items themselves, and all of them are false.
                item["bdbid"] = false;
            }
            return lst;
        }

        /// <summary>
        /// 获取指定数据库
        /// </summary>
        /// <param name="dbs">指定数据库</param>
        /// <returns>数据库</returns>
        [WebMethod, NeedSyncProxy]
        public IHashObjectList GetDataBasesParam(string dbs)
        {
            IHashObjectList lst = TrayAppUtils.DataBases();
            foreach (IHashObject item in lst)
            {
                // Wrapping both sides in commas matches whole names only. Example: dbs "a,b"
                // becomes ",a,b,", which contains ",b," but not ",ab,"; a space after a comma
                // would prevent a match.
                item["bdbid"] = ("," + dbs + ",").Contains("," + item["name"] + ",");
            }
            return lst;
        }

        #endregion

        /// <summary>
        /// Doubles single quotes so that a value stays inside its SQL string literal; null passes
        /// through unchanged.
        /// </summary>
        private static string SqlText(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }
    }
}
