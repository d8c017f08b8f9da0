using System;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaServer.Service.Proxy;
using CarpaClient.Plug;
using CarpaClient.Base;

namespace CarpaClient.Service
{
    /// <summary>
    /// Setup guide step of the store pick-up edition (门店提货版启动向导) that opens the branch (stype)
    /// list, at the root parent "00000" as the LIMIT_STYPE_BASE menu and StartOk's "分支机构档案" do.
    /// </summary>
    public class StartOkGuide17Action : PageAction<StartOkGuide17Form, StartOkGuide17ServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
            this.Form.btnStype.IsEnabled = Limit.LIMIT_STYPE_BASE;
        }

        public void doStype(object sender, EventArgs e)
        {
            PageAction action = ObjectFactory.Create<PageAction>(typeof(StypeListAction));
            action.PageParams["parid"] = "00000";
            action.ExecuteMDI();
        }

        public StartOkGuide17Action(StartOkGuide17Form form) : base(form) { }
        public StartOkGuide17Action() { }

        protected override StartOkGuide17Form CreateForm()
        {
            return GamlReader.LoadForm<StartOkGuide17Form>("Service/StartOkGuide17.gaml");
        }
    }
}
