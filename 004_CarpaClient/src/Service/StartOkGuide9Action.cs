/*
 * Handles one page of a start-up guide. Initialize enables the AR button only when the
 * LIMIT_INI_AR permission is set, and doAR opens the page built by ArApStartBaseAction as an MDI
 * window with a prepared set of page parameters.
 */
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using Galbenia.Windows.Common;
using Carpa.Collections;
using CarpaClient.Plug;
using CarpaClient.Report;
using CarpaClient.Service;
using CarpaClient.Utils;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Carpa.Net;
using CarpaServer.Service;
using System.Security.Cryptography;
using Galbenia.Common;
using System.Windows.Browser;

namespace CarpaClient.Service
{
    public class StartOkGuide9Action : PageAction<StartOkGuide9Form, CarpaServer.Service.Proxy.StartOkGuide9ServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
            this.Form.btnAR.IsEnabled = Limit.LIMIT_INI_AR;
        }
        public void doAR(object sender, EventArgs e)
        {
            // The action is built through ObjectFactory as a PageAction, and every parameter is
            // filled before ExecuteMDI. The new page therefore starts with empty parid, usercode
            // and fullname, bTypeLx 1, ifline 0, and the default stype id and name taken from
            // MainAction.
            PageAction action = ObjectFactory.Create<PageAction>(typeof(ArApStartBaseAction));
            action.PageParams["parid"] = string.Empty;
            action.PageParams["usercode"] = string.Empty;
            action.PageParams["fullname"] = string.Empty;
            action.PageParams["bTypeLx"] = 1;
            action.PageParams["ifline"] = 0;
            action.PageParams["stypeid"] = MainAction.DefaultStypeId;
            action.PageParams["sfullname"] = MainAction.DefaultStypeName;
            action.ExecuteMDI();
        }
        #region 覆盖
        /// <summary>
        /// Action初始化，为了子类不覆盖构造函数而增加此方法。
        /// </summary>
        public StartOkGuide9Action(StartOkGuide9Form form)
            : base(form)
        {

        }

        public StartOkGuide9Action()
        {

        }

        protected override StartOkGuide9Form CreateForm()
        {
            return GamlReader.LoadForm<StartOkGuide9Form>("Service/StartOkGuide9.gaml");
        }
        #endregion
    }
}
