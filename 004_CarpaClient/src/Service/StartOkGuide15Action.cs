/*
 * Drives one guide page. Initialize enables the operator button only when Limit.LIMIT_LIMIT is
 * true. doLimit opens UserConfigBaseAction as a separate MDI page and leaves this page open.
 */
using System;
using Carpa.Net;
using Galbenia.Windows.Common;
using Galbenia.Windows.Gaml;
using CarpaServer.Service.Proxy;
using Galbenia.Windows.Controls;
using Carpa.Collections;
using CarpaClient.Common;
using CarpaClient.Plug;
using System.Windows.Controls;
using System.Windows;

namespace CarpaClient.Service
{
    public class StartOkGuide15Action : PageAction<StartOkGuide15Form, StartOkGuide15ServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
            // With the button disabled, doLimit cannot be reached through it.
            this.Form.btnOperator.IsEnabled = Limit.LIMIT_LIMIT;
        }

        #region 切换功能
        public void doLimit(object sender, EventArgs e)
        {

            PageAction action = ObjectFactory.Create<PageAction>(typeof(UserConfigBaseAction));
            action.ExecuteMDI();

        }

        #endregion


        #region 业务逻辑

        public StartOkGuide15Action(StartOkGuide15Form form) : base(form) { }
        public StartOkGuide15Action() { }

        protected override StartOkGuide15Form CreateForm()
        {
            return GamlReader.LoadForm<StartOkGuide15Form>("Service/StartOkGuide15.gaml");
        }


        #endregion
    }

}
