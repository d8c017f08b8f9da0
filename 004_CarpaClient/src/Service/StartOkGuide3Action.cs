/*
 * Drives the guide page that leads to product setup. Initialize enables the product button from a
 * permission chosen by the edition in AppUtilsClient.produceName. doPtype opens the product list
 * as an MDI page.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Galbenia.Windows.Controls;
using Carpa.Silverlight;
using Galbenia.Windows.Gaml;
using Carpa.Collections;
using CarpaServer.Service.Proxy;
using Galbenia.Common;
using Galbenia.Windows.Common;
using CarpaClient.Base;
using CarpaClient.Utils;
using CarpaClient.Plug;

namespace CarpaClient.Service
{
    public class StartOkGuide3Action : PageAction<StartOkGuide3Form, StartOkGuide3ServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
            // Editions "A8" and "V3" gate the button on LIMIT_GOODS_BASE, and every other edition
            // uses LIMIT_QP_PTYPE.
            if (AppUtilsClient.produceName == "A8" || AppUtilsClient.produceName == "V3")
            {
                this.Form.btnPtype.IsEnabled = Limit.LIMIT_GOODS_BASE;
            }
            else
            {
                this.Form.btnPtype.IsEnabled = Limit.LIMIT_QP_PTYPE;
            }
        }
        public void doPtype(object sender, EventArgs e)
        {
            PageAction action = ObjectFactory.Create<PageAction>(typeof(PtypeListAction));
            // The parent id is set on PageParams before ExecuteMDI, so it is in place when the
            // list page starts.
            action.PageParams["parid"] = @"00000";
            action.ExecuteMDI();
        }
        public StartOkGuide3Action(StartOkGuide3Form form)
            : base(form)
        {

        }
        public StartOkGuide3Action()
            : base()
        {

        }

        protected override StartOkGuide3Form CreateForm()
        {
            return GamlReader.LoadForm<StartOkGuide3Form>("Service/StartOkGuide3.gaml");
        }

    }
}
