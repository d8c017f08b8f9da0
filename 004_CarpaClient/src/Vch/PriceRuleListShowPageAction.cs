using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaServer.Vch.Proxy;

namespace CarpaClient.Vch
{
    /// <summary>
    /// 价格规则列表: opened from a bill with its warehouse, branch, currency, card type, units and
    /// bill type; the page shows the server's list of the price rules that apply, and closes with
    /// its close button.
    /// </summary>
    public class PriceRuleListShowPageAction : PageAction<PriceRuleListShowPageForm, PriceRuleListShowPageServiceProxy>
    {
        public PriceRuleListShowPageAction(PriceRuleListShowPageForm form) : base(form) { }

        public PriceRuleListShowPageAction() { }

        protected override PriceRuleListShowPageForm CreateForm()
        {
            return GamlReader.LoadForm<PriceRuleListShowPageForm>("Vch/PriceRuleListShowPage.gaml");
        }
    }
}
