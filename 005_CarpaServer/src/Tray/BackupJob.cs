/*
 * Manages database backup jobs as two linked records: a SQL Server Agent job in msdb and a row in
 * the MASTER..grasp_job table. Add creates the agent job through msdb..p_backupjob, reads the new
 * job_id back by name and then writes the grasp_job row. Del removes the agent job and marks the
 * row deleted. Get and GetList read only rows that are not marked deleted. The properties carry
 * the state between calls: Add needs JobName and the settings, while Del and Get need JobId.
 * CreateMsdbProc must have installed p_backupjob before Add is called.
 */
using System;
using System.Text;
using System.IO;
using Galbenia.Web.Script;
using Galbenia.XiWa.Script;
using System.Windows.Forms;
using System.Reflection;
using System.Data.SqlClient;
using System.Data;

namespace CarpaServer.Tray
{
    public class BackupJob
    {
        #region 属性

        private String jobId;
        public String JobId
        {
            get { return jobId; }
            set { jobId = value; }
        }
        private String jobName;
        public String JobName
        {
            get { return jobName; }
            set { jobName = value; }
        }
        private String dbs;
        public String Dbs
        {
            get { return dbs; }
            set { dbs = value; }
        }
        private String path;
        public String Path
        {
            get { return path; }
            set { path = value; }
        }
        private String ext;
        public String Ext
        {
            get { return ext; }
            set { ext = value; }
        }

        private int h;
        public int H
        {
            get { return h; }
            set { h = value; }
        }
        private int m;
        public int M
        {
            get { return m; }
            set { m = value; }
        }
        private int s;
        public int S
        {
            get { return s; }
            set { s = value; }
        }
        private int n;
        public int N
        {
            get { return n; }
            set { n = value; }
        }
        private int isCrtDir;
        public int IsCrtDir
        {
            get { return isCrtDir; }
            set { isCrtDir = value; }
        }
        private int isDel;
        public int IsDel
        {
            get { return isDel; }
            set { isDel = value; }
        }
        #endregion


        #region 构造方法

        /// <summary>
        /// 初始化带有新增任务的实例。
        /// </summary>
        public BackupJob()
        {
            // Add sends "bak" unless the caller sets another extension, and Get replaces it with
            // the stored value.
            Ext = "bak";//默认扩展名为.bak格式
        }

        #endregion

        #region 数据库操作方法



        /// <summary>
        /// Turns on 'show advanced options' first, because SQL Server lets xp_cmdshell be
        /// configured only while advanced options are shown. Each sp_configure call is followed by
        /// reconfigure with override so it takes effect at once.
        /// </summary>
        public void Confige()
        {
            String sql = "EXEC msdb..sp_configure 'show advanced options',1;reconfigure with override;exec msdb..sp_configure 'xp_cmdshell',1; reconfigure with override; ";
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                dbHelper.ExecuteNonQuerySQL(sql);
            }
        }

        /// <summary>
        /// 判断该任务是否存在
        /// </summary>
        /// <returns>true:存在,false:不存在</returns>
        public bool Exists()
        {
            // The outer SELECT yields a row only when a job of that name exists. With no row the
            // scalar comes back null, which is read as "not found".
            String sql = "USE MSDB; SELECT 1 WHERE EXISTS(SELECT 1 FROM SYSJOBS WHERE name=@name);";
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                dbHelper.AddParameter("@name", JobName);
                return dbHelper.ExecuteScalerSQL(sql) != null;
            }
        }

        /// <summary>
        /// 删除指定的任务
        /// </summary>
        public void Del()
        {
            // @delete_unused_schedule=1 also removes any schedule that no other job uses. RDel
            // runs afterwards, so if this statement throws, the grasp_job row stays unmarked.
            String sql = " EXEC MSDB..SP_DELETE_JOB @job_id=@jobid,@delete_unused_schedule=1 ";
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                dbHelper.AddParameter("@jobid", JobId);
                dbHelper.ExecuteNonQuerySQL(sql);
            }
            this.RDel();
        }

        /// <summary>
        /// 添加一个新任务
        /// </summary>
        public void Add()
        {
            // The ten settings are passed in the parameter order that p_backupjob expects.
            String sql = " EXEC MSDB..p_backupjob @jobname,@path,@dbs,@ext,@h,@m,@s,@n,@isCrtDir,@isDel ";
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                dbHelper.AddParameter("@jobname", JobName);
                dbHelper.AddParameter("@path", Path);
                dbHelper.AddParameter("@dbs", Dbs);
                dbHelper.AddParameter("@ext", Ext);
                dbHelper.AddParameter("@h", H);
                dbHelper.AddParameter("@m", M);
                dbHelper.AddParameter("@s", S);
                dbHelper.AddParameter("@n", N);
                dbHelper.AddParameter("@isCrtDir", IsCrtDir);
                dbHelper.AddParameter("@isDel", IsDel);
                dbHelper.ExecuteNonQuerySQL(sql);
            }
            // p_backupjob does not return the new id, so it is looked up by job name.
            // Convert.ToString turns a null result into an empty string, and RAdd then records
            // that value.
            sql = " SELECT job_id FROM msdb..sysjobs WHERE name=@name ";
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                dbHelper.AddParameter("@name", JobName);
                JobId = Convert.ToString(dbHelper.ExecuteScalerSQL(sql));
            }
            // RAdd runs last so that the grasp_job row carries the JobId read above.
            this.RAdd();
        }

        /// <summary>
        /// 获取任务实体（根据任务Id判断）
        /// </summary>
        public void Get()
        {
            IHashObject hash = null;
            // Rows marked del=1 are skipped, so asking for a deleted job loads nothing.
            String sql = " SELECT jobid,name,path,dbs,ext,n,h,m,s,isdel FROM MASTER..grasp_job WHERE del<>1 AND jobid=@jobid ";
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                dbHelper.AddParameter("@jobid", JobId);

                hash = dbHelper.SelectFirstRow(sql);
            }
            // If no row matches, every property keeps its current value. IsCrtDir is not read back
            // here, so it also keeps its current value.
            if (hash != null)
            {
                Path = Convert.ToString(hash["path"]);
                Dbs = Convert.ToString(hash["dbs"]);
                Ext = Convert.ToString(hash["ext"]);
                N = Convert.ToInt32(hash["n"]);
                JobName = Convert.ToString(hash["name"]);
                H = Convert.ToInt32(hash["h"]);
                M = Convert.ToInt32(hash["m"]);
                S = Convert.ToInt32(hash["s"]);
                IsDel = Convert.ToInt32(hash["isdel"]);
            }
        }

        /// <summary>
        /// 获取任务集合
        /// </summary>
        /// <returns>返回任务集合</returns>
        public IHashObjectList GetList()
        {
            // Creates the registry tables first so the query below does not fail on a new server.
            RCrtTb();
            // The join with sysjobs hides registry rows whose agent job no longer exists, and the
            // most recently modified jobs come first.
            String sql = " SELECT a.jobid,a.name FROM MASTER..grasp_job a JOIN MSDB..sysjobs b ON a.jobid=b.job_id WHERE a.del<>1  ORDER BY a.moddate DESC ";

            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                return dbHelper.Select(sql);
            }
        }

        /// <summary>
        /// 创建msdb存储过程
        /// </summary>
        public void CreateMsdbProc()
        {
            // Counts procedures named p_backupjob in msdb. A count above 0 means the script is
            // skipped.
            String sql = "USE msdb ;SELECT COUNT(1) FROM SYSOBJECTS WHERE id = OBJECT_ID(N'p_backupjob') AND OBJECTPROPERTY(id, N'IsProcedure') = 1;";
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                int n = Convert.ToInt32(dbHelper.ExecuteScalerSQL(sql));
                if (n > 0) return;//若存在，则返回，不需要创建
                this.RunSql(dbHelper, "CarpaServer.Tray.SQLManage.p_backupjob.sql");
            }
        }

        /// <summary>
        /// 执行创建表或存储过程的脚本
        /// </summary>
        /// <param name="helper">数据库</param>
        /// <param name="file">执行sql文件</param>
        private void RunSql(DbHelper helper, String file)
        {
            // The file argument is the manifest resource name of a script embedded in this
            // assembly.
            String sql = string.Empty;
            Assembly assembly = Assembly.GetAssembly(typeof(BackupJob));
            using (Stream stream = assembly.GetManifestResourceStream(file))
            {
                // If the resource is missing, the stream is null and sql stays empty, but it is
                // still passed to ExecuteNonQuerySQL.
                if (stream != null)
                {
                    // Encoding.Default reads the script with the system's default code page.
                    using (StreamReader temp = new StreamReader(stream, System.Text.Encoding.Default))
                    {
                        sql = temp.ReadToEnd();
                    }
                }
            }
            helper.ExecuteNonQuerySQL(sql);
        }

        private void RAdd()
        {
            // New rows start with del=0, and crtdate and moddate both set to the current server
            // time.
            String sql = " INSERT INTO MASTER..grasp_job (jobid,name,path,crtsubdir,n,h,m,s,dbs,ext,crtdate,moddate,del,isdel) VALUES(@jobid,@name,@path,@crtsubdir,@n,@h,@m,@s,@dbs,@ext,GETDATE(),GETDATE(),0,@isdel) ";
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                dbHelper.AddParameter("@jobid", JobId);
                dbHelper.AddParameter("@name", JobName);
                dbHelper.AddParameter("@path", Path);
                dbHelper.AddParameter("@crtsubdir", IsCrtDir);
                dbHelper.AddParameter("@n", N);
                dbHelper.AddParameter("@h", H);
                dbHelper.AddParameter("@m", M);
                dbHelper.AddParameter("@s", S);
                dbHelper.AddParameter("@dbs", Dbs);
                dbHelper.AddParameter("@ext", Ext);
                dbHelper.AddParameter("@isdel", IsDel);
                dbHelper.ExecuteNonQuerySQL(sql);
            }
        }

        private void RDel()
        {
            // A soft delete: the row stays, and the del<>1 filters in Get and GetList hide it.
            String sql = " UPDATE MASTER..grasp_job SET del=1,moddate=GETDATE() WHERE jobid=@jobid ";
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                dbHelper.AddParameter("@jobid", JobId);
                dbHelper.ExecuteNonQuerySQL(sql);
            }
        }

        /// <summary>
        /// Creates grasp_job and grasp_bak in master from embedded scripts when sys.objects has no
        /// user table of that name. Each check runs on its own helper.
        /// </summary>
        private void RCrtTb()
        {
            String sql = "USE MASTER; SELECT COUNT(1) FROM sys.objects WHERE name='grasp_job' AND type='U'; ";
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                int n = Convert.ToInt32(dbHelper.ExecuteScalerSQL(sql));
                if (n <= 0)
                {
                    this.RunSql(dbHelper, "CarpaServer.Tray.SQLManage.grasp_job.sql");
                }
            }
            sql = "USE MASTER; SELECT COUNT(1) FROM sys.objects WHERE name='grasp_bak' AND type='U'; ";
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                int n = Convert.ToInt32(dbHelper.ExecuteScalerSQL(sql));
                if (n <= 0)
                {
                    this.RunSql(dbHelper, "CarpaServer.Tray.SQLManage.grasp_bak.sql");
                }
            }
        }
        #endregion
    }
}
