/*
 * A guide page whose one button opens BtypeListAction in an MDI window with parid "00002".
 * Initialize enables that button only when the user holds LIMIT_SUPPLY_BASE.
 */
namespace CarpaClient.Service
{
    using System;
    using Galbenia.Windows.Controls;
    using CarpaClient.Base;
    using CarpaClient.Plug;
    using CarpaServer.Service.Proxy;
    using System.Windows.Controls;

    public class StartOkGuide5Action : PageAction<StartOkGuide5Form, StartOkGuide5ServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
            base.Form.btnBtype2.IsEnabled = Limit.LIMIT_SUPPLY_BASE;
        }

        protected override StartOkGuide5Form CreateForm()
        {
            return Galbenia.Windows.Gaml.GamlReader.LoadForm<StartOkGuide5Form>("Service/StartOkGuide5.gaml");
        }

        public void doBtype2(object sender, EventArgs e)
        {
            // The parid page parameter is set before ExecuteMDI is called.
            PageAction action = ObjectFactory.Create<PageAction>(typeof(BtypeListAction), new object[0]);
            action.PageParams["parid"] = "00002";
            action.ExecuteMDI();
        }

        public StartOkGuide5Action(StartOkGuide5Form form) : base(form)
        {
        }

        public StartOkGuide5Action()
        {
        }
    }
}
