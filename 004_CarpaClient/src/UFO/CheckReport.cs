/*
 * Bridges to browser JavaScript. RegisterScript appends a script defining a global CheckReport
 * function that opens a fixed-size modal dialog. ShowStepReport looks that function up on the
 * window and calls it, so RegisterScript must run first.
 */
using System;
using System.Windows.Browser;

namespace CarpaClient.UFO
{
    public class CheckReport
    {
        /// <summary>
        /// 注册脚本
        /// </summary>
        public static void RegisterScript()
        {
            HtmlElement script = HtmlPage.Document.CreateElement("script");
            script.SetAttribute("type", "text/javascript");
            // The Math.random value makes each dialog URL distinct, so the browser does not reuse
            // a cached page.
            script.SetProperty("text", "function CheckReport(){window.showModalDialog('UFO/StetupReport.aspx?s=' + Math.random(), '', 'dialogHeight=290px;dialogWidth=390px;status=no;scroll=no');}");
            HtmlPage.Document.Body.AppendChild(script);
        }

        /// <summary>
        /// 显示动态报表审核脚本
        /// </summary>
        public static void ShowStepReport()
        {
            ScriptObject script = HtmlPage.Window.GetProperty("CheckReport") as ScriptObject;
            script.InvokeSelf();
        }

    }
}
