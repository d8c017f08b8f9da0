using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaServer.Vch.Proxy;

namespace CarpaClient.Vch
{
    /// <summary>
    /// 固定资产变动查询: a page whose form wires no handlers; it shows what its server page
    /// (FixedChangedQueryService) puts in its context.
    /// </summary>
    public class FixedChangedQueryAction : PageAction<FixedChangedQueryForm, FixedChangedQueryServiceProxy>
    {
        public FixedChangedQueryAction(FixedChangedQueryForm form) : base(form) { }

        public FixedChangedQueryAction() { }

        protected override FixedChangedQueryForm CreateForm()
        {
            return GamlReader.LoadForm<FixedChangedQueryForm>("Vch/FixedChangedQuery.gaml");
        }
    }
}
