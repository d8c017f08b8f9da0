/*
 * Loads SQL scripts embedded in this assembly as manifest resources and returns their whole text.
 * Each static method reads one script, decoded with the system's default code page, for the backup
 * service to run when the matching msdb procedure is not yet installed. None of these methods
 * touches a database itself.
 */
using System;
using System.IO;
using System.Text;
using Galbenia.Web.Script;
using Galbenia.Web.Ajax;

namespace CarpaServer.Tray
{
    /// <summary>
    /// 自动备份_数据库模型
    /// </summary>    
    [NeedLogin]
    public class AutoBackUP : BinaryContent 
    {
        #region 添加
        /// <summary>
        /// 添加计划
        /// </summary>
        /// <returns>Sql状态</returns>
        public static String createAddBackUp()
        {
            string addStr = "";

            System.Reflection.Assembly _assembly = System.Reflection.Assembly.GetAssembly(typeof(AutoBackUP));

            // The resource name must match the namespace-qualified path exactly.
            // GetManifestResourceStream returns null when it does not, and the StreamReader
            // constructor then throws.
            using (Stream stream = _assembly.GetManifestResourceStream("CarpaServer.Tray.SQLManage.AddAutoBackUP.sql"))
            {
                using (StreamReader sr = new StreamReader(stream, Encoding.Default))
                {
                    addStr = sr.ReadToEnd();
                }
            }
            return addStr;
        }
        #endregion

        #region 写计划执行结果到JOB表
        /// <summary>
        /// 写计划执行结果到JOB表
        /// </summary>
        /// <returns></returns>
        public static String createInsertInfoJobAndPlan()
        {

            string addStr = "";

            System.Reflection.Assembly _assembly = System.Reflection.Assembly.GetAssembly(typeof(AutoBackUP));

            // Same loading steps as createAddBackUp, this time for the procedure that writes plan
            // and job execution results.
            using (Stream stream = _assembly.GetManifestResourceStream("CarpaServer.Tray.SQLManage.InsertInfoJobAndPlan.sql"))
            {
                using (StreamReader sr = new StreamReader(stream, Encoding.Default))
                {
                    addStr = sr.ReadToEnd();
                }
            }
            return addStr;
        }
        #endregion

        #region 编辑计划
        public static String createModflyBackUp()
        {
            string addStr = "";
            
            System.Reflection.Assembly _assembly = System.Reflection.Assembly.GetAssembly(typeof(AutoBackUP));

            // Loads the script for the procedure that edits an existing plan.
            using (Stream stream = _assembly.GetManifestResourceStream("CarpaServer.Tray.SQLManage.ModflyAutoBackUP.sql"))
            {
                using (StreamReader sr = new StreamReader(stream, Encoding.Default))
                {
                    addStr = sr.ReadToEnd();
                }
            }
            
            return addStr;
        }
        #endregion
    }
}
