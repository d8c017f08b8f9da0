/*
 * Shows a setup guide page whose stock button opens the stock list in an MDI window. The button is
 * enabled only when Limit.LIMIT_STOCK_BASE is true, and doStock passes a fixed parid of "00000" to
 * the list page.
 */
using System;
using Carpa.Net;
using Galbenia.Windows;
using Galbenia.Windows.Controls;
using Carpa.Collections;
using Galbenia.Common;
using CarpaServer.Service.Proxy;
using CarpaClient.Base;
using CarpaClient.Plug;
namespace CarpaClient.Service
{
    public class StartOkGuide7Action : PageAction<StartOkGuide7Form, StartOkGuide7ServiceProxy>
    {
        public StartOkGuide7Action() { }
        public StartOkGuide7Action(StartOkGuide7Form form) : base(form) { }

        protected override StartOkGuide7Form CreateForm()
        {
           return Galbenia.Windows.Gaml.GamlReader.LoadForm<StartOkGuide7Form>("Service/StartOkGuide7.gaml");
        }

        public override void Initialize()
        {
            base.Initialize();
            this.Form.btnStock.IsEnabled = Limit.LIMIT_STOCK_BASE;
        }
        public void doStock(object sender, EventArgs e)
        {
            var action = ObjectFactory.Create<PageAction>(typeof(StockListAction));
            action.PageParams["parid"] = "00000";
            action.ExecuteMDI();
        }
    }
}
