/*
 * Fills context values for a page saying that printing cannot work because a print component is
 * missing or outdated, and offering it for download. A UseBelnoRel=True query value switches to
 * the name configured under Galbenia.BelnoRelSetupName, or to a built-in default when that setting
 * is empty. The same flag is passed on to the download URL. The page also builds the failure
 * cause, the retry hint, an IE settings link and an optional export link.
 */
using System;
using Galbenia.Web.Script;
using Galbenia.Common;

namespace Galbenia.Web.UI.Report
{
    public class Setup : Page
    {
        public override void Initialize()
        {
            base.Initialize();

            Version ver = Environment.OSVersion.Version;
            bool useBelnoRel = Request.QueryString["UseBelnoRel"] == "True";
            string setupName = System.Configuration.ConfigurationManager.AppSettings["Galbenia.BelnoRelSetupName"];
            string name = useBelnoRel ? (string.IsNullOrEmpty(setupName) ? "星河终极打印" : setupName) : "星河打印管理器";
            Context["Name"] = name;
            string url = "SetupDownload.gspx";
            if (useBelnoRel)
                url += "?UseBelnoRel=True";
            Context["Url"] = url;

            string cause = "不能打印。" + name;
            string curVer = Request.QueryString["Version"];
            string retryText;
            // A missing Version means the component is absent, and the user is told to close the
            // window. A given Version means it is outdated: the cause quotes the Required value
            // from the query, and the user must close the browser.
            if (string.IsNullOrEmpty(curVer))
            {
                cause += "没有安装或版本太低";
                retryText = "关闭窗口并重试";
            }
            else
            {
                cause += string.Format("当前版本“{0}”低于要求的“{1}”"
                    , curVer, Request.QueryString["Required"]);
                retryText = "关闭浏览器后重试";
            }

            string ieOption = string.Empty;
            // The link to extra settings appears only in IE 7 or later.
            if (Request.Browser.IsBrowser("IE") && Request.Browser.MajorVersion >= 7)
            {
                ieOption = "<span class=\"dot\">■</span>"
                    + "<a href=\"IEOption.gspx\" target=\"_blank\">并请点这里查看需要的额外设置，否则安装后无法正常使用</a>"
                    + "<br /><br />";
            }
            Context["IEOption"] = ieOption;
            Context["Cause"] = cause;
            Context["RetryText"] = retryText;

            string export = string.Empty;
            // The export-to-Excel link is shown unless NoExport has any non-empty value.
            if (string.IsNullOrEmpty(Request.QueryString["NoExport"]))
            {
                export = "<span class=\"dot\">■</span><a href=\"#\" onclick=\"_doExportXls();return false;\">如果您现在不想安装，也可以点这里 导出数据到Excel</a>";
            }
            Context["ExportOption"] = export;
        }
    }
}
