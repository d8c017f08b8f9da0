/*
 * Hands import configuration to a browser-hosted ActiveX component and works out the address it
 * should post data to. SendConfigData creates the component and checks the version it reports. It
 * opens a download page when that version differs or when creation fails with an
 * ArgumentException. Otherwise it passes the connection text, config XML, post path, timeout and
 * SQL parameters to the component's send method.
 */
using System;
using System.Windows;
using System.Windows.Browser;
using System.Windows.Controls;
using Galbenia.Windows.Controls;
using CarpaClient.Plug;
using Galbenia.Windows.Common;

namespace CarpaClient.ImportOCX
{
    public class ImportUtils
    {
        /// <summary>
        /// Shared by all callers and replaced with a new instance on each SendConfigData call.
        /// </summary>
        private static ScriptObject ImportAX;

        /// <summary>
        /// 发送配置信息数据
        /// </summary>
        public static void SendConfigData(string xmlConfig, string sqlPara)
        {
            var D_ver = "1.0.0.69";

            object success;
            try
            {
                var ax = HtmlPage.Window.CreateInstance("ActiveXObject", new object[] { "ImportAX.ImportActiveX" });
                ImportAX = ax;
                success = ImportAX.Invoke("GetVersion");

                // Any version other than the expected string, older or newer, opens the download
                // page with both versions and returns before sending.
                if (success.ToString() != D_ver)
                {
                    //弹出下载文件，需要更新
                    PageAction action1 = ObjectFactory.Create<PageAction>(typeof(DownLoadAction));
                    action1.PageParams["version"] = success;
                    action1.PageParams["newversion"] = D_ver;
                    action1.ExecuteModal();
                    return;
                }
                var agent = new AXDBHelper();
                var timeout = agent.GetTimeOut();
                var connstring = agent.GetConfig();
                var path = GetPostPath();

                if (connstring != null)
                {
                    // Every closing brace in the connection text is replaced with this fragment.
                    // Its {3} puts the brace back after the added version, name, useragent and
                    // userid fields, so an object's text gains those fields at its end.
                    String AXAgent = ",\"version\": \"{0}\",\"name\":\"{1}\",\"useragent\":\"{2}\",\"userid\": \"{4}\"{3}";
                    AXAgent = string.Format(AXAgent, HtmlPage.BrowserInformation.ProductVersion, HtmlPage.BrowserInformation.Name, HtmlPage.BrowserInformation.UserAgent, "}", UserInfo.UserID);
                    connstring = connstring.Replace("}", AXAgent);
                }

                ImportAX.Invoke("send", new object[] { connstring, xmlConfig, path, timeout, sqlPara });


            }
            catch (Exception ex)
            {
                // An ArgumentException opens the download page with only the new version. Other
                // errors are logged on the server and reported with the browser's name and
                // version.
                if (ex is ArgumentException)
                {
                    PageAction actionError = ObjectFactory.Create<PageAction>(typeof(DownLoadAction));
                    actionError.PageParams["newversion"] = D_ver;
                    actionError.ExecuteModal();
                }
                else
                {
                    //服务端同步日志
                    UIUtils.ServerLog(ex.Message);
                    UIUtils.CheckError(true, "Excel导入错误信息Name:" + HtmlPage.BrowserInformation.Name + "Version:" + HtmlPage.BrowserInformation.ProductVersion + "Message:" + ex.Message);
                }
            }
        }


        /// <summary>
        /// 获取上传文件地址
        /// </summary>
        /// <returns></returns>
        public static string GetPostPath()
        {
            //服务器数据的网站网址
            var path = Application.Current.Host.Source.AbsoluteUri;
            String HttpPath = "";
            // The web root is the host source URI up to its first ClientBin segment, so
            // .../app/ClientBin/x.xap yields .../app/ImportService/ImportData.ashx. Without
            // ClientBin, or with it at index 0, the result is empty.
            if (path.IndexOf("ClientBin") > 0)
            {

                HttpPath = path.Substring(0, path.IndexOf("ClientBin")) + "ImportService/ImportData.ashx";
            }
            return HttpPath;
        }

        /// <summary>
        /// 将哈希对象序列化为JSON
        /// </summary>
        /// <param name="hash"></param>
        public static String Add(Carpa.Collections.IHashObject hash)
        {
            // Serializes the hash object to JSON text.
            return Galbenia.Web.Ajax.JavaScriptSerializer.CreateInstance().Serialize(hash);
        }

    }
}
