/*
 * Backs the tray start page. Initialize marks the tray user as manager and passes the __MAC
 * request value and product-specific header images and sizes into the page context. Logout ends
 * the session. ServicesIsStart makes sure two helper procedures exist in master, then starts any
 * stopped SQL agent service. CreateProduce installs a procedure from an embedded SQL script only
 * when it is not already present.
 */
using System;
using System.Text;

using Galbenia.Web.Script;
using Galbenia.Web.Ajax;
using System.IO;
using ICSharpCode.SharpZipLib.Zip;
using System.ServiceProcess;
using System.Management;


using Galbenia.Web;
using System.Diagnostics.Eventing.Reader;


namespace CarpaServer.Tray
{
    /// <summary>
    /// 登录验证类
    /// </summary>
    [NeedLogin]
    public class TrayStartService : PageService
    {
        public override void Initialize()
        {

            base.Initialize();
            TrayAppUtils.IsManager = true;
            // A missing __MAC request value is stored as an empty string rather than null.
            this.Context["__MAC"] = this.HttpContext.Request["__MAC"] ?? "";
            // The test is on a non-empty literal, so isTop is always true and the branches below
            // always pick the top-variant logo.
            Context["isTop"] = !String.IsNullOrEmpty("910");

            // Only the A8 and V3 product names set header images and sizes; any other product
            // leaves these context keys unset.
            if (AppUtils.productName == "A8")
            {
                Context["topleftlogo"] = !String.IsNullOrEmpty("910") ? "images/A8/toptopleft.png" : "images/A8/topleft.png";
                Context["topcenter"] = "images/A8/topcenter.png";
                Context["topright"] = "images/A8/topRight.png";
                Context["columnwidth"] = 412;
                Context["height"] = 51;
            }
            else if (AppUtils.productName == "V3")
            {
                Context["topleftlogo"] = !String.IsNullOrEmpty("910") ? "images/V3/toptoplogo2.png" : "images/V3/logo2.png";
                Context["topcenter"] = "images/V3/topcenter.png";
                Context["topright"] = "images/V3/topRight.png";
                Context["columnwidth"] = 350;
                Context["height"] = 46;
            }
        }


        /// <summary>
        /// 退出系统
        /// </summary>
        [WebMethod(NeedLogin = false)]
        [NeedSyncProxy]
        public void Logout()
        {
            //清除掉DeviceID的Session
            this.Session.Abandon();
            //清除掉Login的Session
            SessionCacheManager.Clear(Session);
        }

        /// <summary>
        /// 检查服务是否启动
        /// </summary>
        [WebMethod]
        public void ServicesIsStart()
        {
            string codeAgent = "代理";
            string codeAgentCn = "SQLAgent";

            // Both procedures are created before the service scan, and CreateProduce throws if a
            // script fails, so in that case the scan is never reached.
            CreateProduce("GP_RWXZTSelect", "master");

            CreateProduce("GP_ClearProcess", "master");

            ServiceController[] services = ServiceController.GetServices();

            for (int i = 0; i < services.Length; i++)
            {
                // Errors for one service are swallowed, so the loop goes on with the rest.
                try
                {
                    // A service matches when its display name contains either the localized agent
                    // word or SQLAgent.
                    if (services[i].DisplayName.ToString().IndexOf(codeAgent) > -1
                        || services[i].DisplayName.ToString().IndexOf(codeAgentCn) > -1)
                    {

                        // Only services whose status text is Stopped are started, and Start is not
                        // waited on.
                        if (services[i].Status.ToString() == "Stopped")
                        {

                            //启代理服务
                            services[i].Start();

                        }
                    }
                }
                catch { }
            }
        }

        /// <summary>
        /// 创建过程
        /// </summary>
        /// <param name="proceName"></param>
        /// <param name="databaseName"></param>
        public static void CreateProduce(string proceName, string databaseName)
        {
            // "master" selects the main connection; every other database name uses the msdb
            // connection.
            string connectionString = databaseName == "master" ? TrayAppUtils.DecryptConnetion() : TrayAppUtils.DecryptConnetionMsdb();
            using (DbHelper db = TrayAppUtils.CreateDbHelper(connectionString))
            {
                string sql = "select * from dbo.sysobjects where id = object_id(@procName) and OBJECTPROPERTY(id, N'IsProcedure') = 1";
                // The name is wrapped for object_id, e.g. GP_ClearProcess becomes
                // [dbo].[GP_ClearProcess]; zero returned rows means the procedure is absent.
                db.AddParameter("@procName", string.Format("[dbo].[{0}]", proceName));
                int k = db.ExecuteSQL(sql).Rows.Count;
                if (k == 0)
                {
                    try
                    {
                        System.Text.StringBuilder sb = new System.Text.StringBuilder();
                        System.Reflection.Assembly getreadmeAssembly = System.Reflection.Assembly.GetAssembly(typeof(TrayAppUtils));
                        // The script is an embedded resource named after the procedure, e.g.
                        // CarpaServer.Tray.SQLManage.GP_RWXZTSelect.sql.
                        string readmeStr = string.Format("CarpaServer.Tray.SQLManage.{0}.sql", proceName);
                        using (System.IO.Stream rdStream = getreadmeAssembly.GetManifestResourceStream(readmeStr))
                        {
                            // Encoding.Default reads the script in the system's ANSI code page.
                            using (System.IO.StreamReader sr = new StreamReader(
                                rdStream, System.Text.Encoding.Default))
                            {
                                string lineTemp = "";
                                while ((lineTemp = sr.ReadLine()) != null)
                                {
                                    sb.AppendLine(lineTemp);
                                }

                            }
                            //创建过程
                            db.ExecuteNonQuerySQL(sb.ToString());
                        }

                    }
                    catch (Exception ex)
                    {

                        // The caller sees a new Exception that carries only the original message.
                        throw new Exception(ex.Message);
                    }

                }
            }
        }

    }
}
