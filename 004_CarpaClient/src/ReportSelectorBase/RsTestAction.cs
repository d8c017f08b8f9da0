/*
 * Wires the test report page to its GAML layout and service proxy. CreateForm loads the form from
 * the layout file, and Initialize adds nothing beyond the base page setup.
 */
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaServer.ReportSelectorBase.Proxy;
using CarpaClient.Plug;

namespace CarpaClient.ReportSelectorBase
{
    public class RsTestAction : PageAction<RsTestForm, RsTestServiceProxy>
    {
        public RsTestAction(RsTestForm form)
            : base(form)
        {
        }

        public RsTestAction()
        {
        }

        protected override RsTestForm CreateForm()
        {
            return GamlReader.LoadForm<RsTestForm>("ReportSelectorBase/RsTest.gaml");
        }

        public override void Initialize()
        {
            base.Initialize();   
        }
    }
}
