/*
 * Fills context values for a page saying the client database is missing or outdated. The cause and
 * retry hint come from the Version and Required query values, and an IE settings link is added for
 * IE 7 or later.
 */
using System;
using Galbenia.Web.Script;

namespace Galbenia.Web.UI.Silverlight
{
    public class ClientDbSetup : Page
    {
        public override void Initialize()
        {
            base.Initialize();

            Version ver = Environment.OSVersion.Version;
            string cause = "星河客户端数据库 ";
            string curVer = Request.QueryString["Version"];
            string retryText;
            // Without a Version the database counts as not installed and closing the window is
            // enough. With a Version it counts as outdated and the browser must be closed.
            if (string.IsNullOrEmpty(curVer))
            {
                cause += "没有安装";
                retryText = "关闭窗口并重试";
            }
            else
            {
                cause += string.Format("当前版本“{0}”低于要求的“{1}”"
                    , curVer, Request.QueryString["Required"]);
                retryText = "关闭浏览器后重试";
            }

            string ieOption = string.Empty;
            if (Request.Browser.IsBrowser("IE") && Request.Browser.MajorVersion >= 7)
            {
                ieOption = "<span class=\"dot\">■</span>"
                    + "<a href=\"IEOption.gspx\" target=\"_blank\">IE7、IE8用户请点这里查看需要的额外设置，否则安装后无法正常使用</a>"
                    + "<br /><br />";
            }
            Context["IEOption"] = ieOption;
            Context["Cause"] = cause;
            Context["RetryText"] = retryText;
        }
    }
}
