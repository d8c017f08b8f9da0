using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaServer.Stock.Proxy;

namespace CarpaClient.Stock
{
    /// <summary>
    /// 生产模板过滤: the filter dialog ProduceModelAction.doFilter opens; its view's own buttons
    /// close it, and on Ok the opener refreshes its grid with the dialog's data.
    /// </summary>
    public class ProduceModelFilterAction : PageAction<ProduceModelFilterForm, ProduceModelFilterServiceProxy>
    {
        public ProduceModelFilterAction(ProduceModelFilterForm form)
            : base(form)
        {
        }

        public ProduceModelFilterAction()
        {
        }

        protected override ProduceModelFilterForm CreateForm()
        {
            return GamlReader.LoadForm<ProduceModelFilterForm>("Stock/ProduceModelFilter.gaml");
        }
    }
}
