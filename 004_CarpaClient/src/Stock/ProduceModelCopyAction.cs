/*
 * A page action with no logic of its own: CreateForm loads its layout from
 * Stock/ProduceModelCopy.gaml, and Initialize and both constructors only call the base.
 */
namespace CarpaClient.Stock
{
    using Galbenia.Windows.Controls;
    using CarpaClient.Plug;
    using CarpaServer.Stock.Proxy;

    public class ProduceModelCopyAction : PageAction<ProduceModelCopyForm, ProduceModelCopyServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
        }

        protected override ProduceModelCopyForm CreateForm()
        {
            return Galbenia.Windows.Gaml.GamlReader.LoadForm<ProduceModelCopyForm>("Stock/ProduceModelCopy.gaml");
        }

        public ProduceModelCopyAction(ProduceModelCopyForm form)
            : base(form)
        {
        }

        public ProduceModelCopyAction()
        {
        }
    }
}
