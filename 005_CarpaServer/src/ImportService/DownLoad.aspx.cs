/*
 * Serves the import-tool download page. Page_Load reads the client OS from the user agent, picks
 * one of three installers under ~/setup, and sets the link text and target. The title mentions the
 * installed version when the query string carries one.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace CarpaServer.ImportService
{
    public partial class DownLoad : System.Web.UI.Page
    {
        string downLoadUri = "";
        protected void Page_Load(object sender, EventArgs e)
        {
            string userAgent = Request.UserAgent;
            string currentVersion = Request.QueryString["version"];
            string title = (!string.IsNullOrEmpty(currentVersion))?"已安装导入工具"+currentVersion+"版本过低，新版本导入工具下载":"导入工具下载";
            string osName = GetOSNameByUserAgent(userAgent);
            // XP, 2000 or 2003 without the ".NET CLR 2.0" token gets the 2.0 installer, and
            // Windows 8 without ".NET CLR 3.5" gets the 3.5 one. Everything else, Windows 7
            // included, gets the default installer. For example, "Windows NT 5.1" with no CLR
            // token maps to Windows XP and the 2.0 installer.
            if ((osName.Contains("XP") || osName.Contains("2000") || osName.Contains("2003")) && userAgent.IndexOf(".NET CLR 2.0") == -1)
                this.downLoadUri = "~/setup/导入工具2.0net.exe";
            else if (osName.Contains("Windows 8") && userAgent.IndexOf(".NET CLR 3.5") == -1)
                this.downLoadUri = "~/setup/导入工具3.5net.exe";
            else
                this.downLoadUri = "~/setup/导入工具.exe";
            // The title can contain query-string text, so it is HTML-encoded before display.
            HyperLink1.Text = HttpUtility.HtmlEncode(title);
            HyperLink1.NavigateUrl = downLoadUri;
        }

        /// <summary>
        /// The tests run most specific first, because "NT 5" also matches "NT 5.1" and "NT 5.2". An
        /// unmatched agent returns an empty string, which leads to the default installer.
        /// </summary>
        private string GetOSNameByUserAgent(string userAgent)
        {
            var _osVersion = "";
            if (userAgent.Contains("NT 6.2"))
            {
                _osVersion = "Windows 8";
            }
            else if (userAgent.Contains("NT 6.1"))
            {
                _osVersion = "Windows 7";
            }
            else if (userAgent.Contains("NT 6.0"))
            {
                _osVersion = "Windows Vista/Server 2008";
            }
            else if (userAgent.Contains("NT 5.2"))
            {
                _osVersion = "Windows Server 2003";
            }
            else if (userAgent.Contains("NT 5.1"))
            {
                _osVersion = "Windows XP";
            }
            else if (userAgent.Contains("NT 5"))
            {
                _osVersion = "Windows 2000";
            }
            else if (userAgent.Contains("NT 4"))
            {
                _osVersion = "Windows NT4";
            }
            else if (userAgent.Contains("Me"))
            {
                _osVersion = "Windows Me";
            }
            else if (userAgent.Contains("98"))
            {
                _osVersion = "Windows 98";
            }
            else if (userAgent.Contains("95"))
            {
                _osVersion = "Windows 95";
            }
            else if (userAgent.Contains("Mac"))
            {
                _osVersion = "Mac";
            }
            else if (userAgent.Contains("Unix"))
            {
                _osVersion = "UNIX";
            }
            else if (userAgent.Contains("Linux"))
            {
                _osVersion = "Linux";
            }
            else if (userAgent.Contains("SunOS"))
            {
                _osVersion = "SunOS";
            }
            return _osVersion;
        }
    }
}
