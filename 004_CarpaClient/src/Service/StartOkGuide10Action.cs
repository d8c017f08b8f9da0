/*
 * Opens the opening receivables and payables guide page and launches the base entry page for them
 * from its button. Initialize enables that button only when the permission flag allows it. doAP
 * builds the target action through the plug-in object factory, fills its page parameters and then
 * shows it as an MDI page.
 */
using System;
using Galbenia.Windows.Controls;
using Carpa.Collections;
using Carpa.Net;
using CarpaClient.Utils;
using Galbenia.Windows.Gaml;

namespace CarpaClient.Service
{
    /// <summary>
    /// 期初应收应付款
    /// </summary>
    public class StartOkGuide10Action : PageAction<StartOkGuide10Form, CarpaServer.Service.Proxy.StartOkGuide10ServiceProxy>
    {
        public StartOkGuide10Action(StartOkGuide10Form form)
            : base(form)
        {
        }

        public StartOkGuide10Action()
        {
        }

        protected override StartOkGuide10Form CreateForm()
        {
            return GamlReader.LoadForm<StartOkGuide10Form>("Service/StartOkGuide10.gaml");
        }

        public override void Initialize()
        {
            base.Initialize();
            // The button stays disabled unless the user holds the opening AP permission.
            Form.btnAP.IsEnabled = Limit.LIMIT_INI_AP;
        }

        public void doAP(object sender, EventArgs e)
        {
            PageAction action = CarpaClient.Plug.ObjectFactory.Create<PageAction>(typeof(ArApStartBaseAction));
            action.PageParams["parid"] = "";
            action.PageParams["usercode"] = "";
            action.PageParams["fullname"] = "";
            action.PageParams["bTypeLx"] = "2";
            action.PageParams["ifline"] = "0";
            action.PageParams["stypeid"] = MainAction.DefaultStypeId;
            action.PageParams["sfullname"] = MainAction.DefaultStypeName;
            action.ExecuteMDI();
        }
    }
}
