/*
 * Switches the embedded column page when a menu item on the left is chosen. The constructor keeps
 * the host form and can also store the "c" value in its page parameters. The handler reloads
 * BBS_ColMain.gaml in that form with "c" and the selected value as "s".
 */
using System;

using Galbenia.Windows.Controls;
using Galbenia.Windows.Common;
using CarpaClient.Utils;
using Galbenia.Windows.Gaml;
using Carpa.Collections;
using CarpaClient.Plug;

namespace CarpaClient
{
    /// <summary>
    /// 功能：嵌入界面菜单类，用于点击菜单时，切换界面
    /// </summary>
    public class OA_LeftPageMenu
    {
        Form thisForm;
        public OA_LeftPageMenu(Form form)
        {
            thisForm = form;
        }
        public OA_LeftPageMenu(Form form, string customParams_C)
        {
            thisForm = form;
            thisForm.PageParams["c"] = customParams_C;
        }
        /// <summary>
        /// 自定义菜单事件（左边）
        /// </summary>
        public void BBS_ColMainRefresh(object sender, EventArgs e)
        {
            // The sender must be a RadioButtonList; its current Value becomes the "s" parameter.
            object result = ((RadioButtonList)sender).Value;
            IHashObject data = new HashObject();
            data["c"]= thisForm.PageParams["c"];
            data["s"]= result;
            thisForm.Refresh("~/NewOA/BBS_ColMain.gaml", data);
        }
    }
}
