/*
 * Binds the receivable-limit page's GAML form to its service proxy; apart from loading
 * Sale/BTypeArLimit.gaml in CreateForm, it adds nothing to the base PageAction.
 */
using System.Windows;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaServer.Sale.Proxy;

namespace CarpaClient.Sale
{
    public class BTypeArLimitAction : PageAction<BTypeArLimitForm,BTypeArLimitServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
        }

        public BTypeArLimitAction(BTypeArLimitForm form)
            : base(form)
        { }

        public BTypeArLimitAction()
        { }

        protected override BTypeArLimitForm CreateForm()
        {
            return GamlReader.LoadForm<BTypeArLimitForm>("Sale/BTypeArLimit.gaml");
        }
    }
}
