/*
 * Binds the BillDzCxGcSpXsHh form to its service proxy through the generic PageAction base. Its
 * only behaviour of its own is loading the form from its GAML markup, and Initialize just defers
 * to the base.
 */
using Galbenia.Windows.Gaml;
using CarpaServer.Account.Proxy;
using Galbenia.Windows.Controls;
using Carpa.Net;

namespace CarpaClient.Account
{
    public class BillDzCxGcSpXsHhAction : PageAction<BillDzCxGcSpXsHhForm, BillDzCxGcSpXsHhServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
        }

        public BillDzCxGcSpXsHhAction(BillDzCxGcSpXsHhForm form)
            : base(form)
        {
        }

        public BillDzCxGcSpXsHhAction()
        { }

        protected override BillDzCxGcSpXsHhForm CreateForm()
        {
            return GamlReader.LoadForm<BillDzCxGcSpXsHhForm>("Account/BillDzCxGcSpXsHh.gaml");
        }


    }
}
