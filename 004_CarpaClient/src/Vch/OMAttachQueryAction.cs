/*
 * Backs an attachment query form whose grid lists files. doDown takes the selected row's id and
 * navigates to the server page Bill_FileOpenDown.gspx with type omattachdown. Before that it sets
 * window.top.__download to true by script evaluation and logs the browser's product version. The
 * page opens in the current window when CarpaBrowser is running and in a new window otherwise.
 */
using CarpaClient.Common;
using Carpa;
using Carpa.Net;
using Galbenia.Windows.Gaml;
using CarpaClient.Utils;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using Galbenia.Common;
using System;
using System.Windows;
using System.Windows.Controls;
using CarpaServer.Vch.Proxy;
using Galbenia.Windows.Common;
using System.Windows.Browser;


namespace CarpaClient.Vch
{
    public class OMAttachQueryAction : PageAction<OMAttachQueryForm, OMAttachQueryServiceProxy>
    {
        #region 基本操作

        public override void Initialize()
        {
            base.Initialize();
        }

        #endregion

        #region 自定义方法


        /// <summary>
        /// 选定文件进行查看
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void doDown(Object sender, EventArgs e)
        {
            BrowserInformation browser = HtmlPage.BrowserInformation;
            Version bv = browser.BrowserVersion;

            IHashObject rowdata = Form.Grid.SelectedRowData;  //选择行数据
            // With no row selected, nothing is flagged, logged or opened.
            if (rowdata == null) return;

            HtmlPage.Window.Eval("window.top.__download = true");

            DebugUtils.Log("浏览器版本：" + browser.ProductVersion);

            string target = CarpaBrowser.IsRunning ? "_self" : "_blank";
            BrowserUtils.Navigate("~/QP/Repair/Bill_FileOpenDown.gspx?id=" + rowdata["id"] + "&type=omattachdown", target, "");
        }
        #endregion

        #region 生命周期
        public OMAttachQueryAction(OMAttachQueryForm form)
            : base(form)
        {
        }
        public OMAttachQueryAction() : base() { }
        protected override OMAttachQueryForm CreateForm() { return GamlReader.LoadForm<OMAttachQueryForm>("Vch/OMAttachQuery.gaml"); }
        #endregion
    }
}
