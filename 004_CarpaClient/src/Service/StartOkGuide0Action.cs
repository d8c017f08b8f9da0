/*
 * Connects the StartOkGuide0 page to its form and its service proxy. CreateForm loads the layout
 * from "Service/StartOkGuide0.gaml", and Initialize only runs the base initialization without
 * adding page-specific behaviour, so everything the page shows comes from the layout file and the
 * base class.
 */
namespace CarpaClient.Service
{
    using Carpa.Collections;
    using Galbenia.Common;
    using Carpa.Net;
    using Galbenia.Windows.Common;
    using Galbenia.Windows.Controls;
    using Galbenia.Windows.Gaml;
    using CarpaClient.Plug;
    using CarpaClient.Stock;
    using System.Windows;
    using System.Windows.Automation;
    using System.Windows.Controls;

    public class StartOkGuide0Action : PageAction<StartOkGuide0Form, CarpaServer.Service.Proxy.StartOkGuide0ServiceProxy>
    {
        public StartOkGuide0Action(StartOkGuide0Form form)
            : base(form)
        {
        }

        public StartOkGuide0Action()
        {
        }

        protected override StartOkGuide0Form CreateForm()
        {
            return GamlReader.LoadForm<StartOkGuide0Form>("Service/StartOkGuide0.gaml");
        }

        public override void Initialize()
        {
            base.Initialize();
        }
    }
}
