/*
 * Opens the BillDzCxGc page as a PageAction bound to BillDzCxGcServiceProxy, loading its form from
 * the Account/BillDzCxGc.gaml layout and leaving all initialization to the base class.
 */
using Carpa.Net;
using Galbenia.Windows;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaClient.Plug;
using CarpaServer.Account.Proxy;

namespace CarpaClient.Account
{
    public class BillDzCxGcAction : PageAction<BillDzCxGcForm, BillDzCxGcServiceProxy>
    {
        public BillDzCxGcAction(BillDzCxGcForm form) : base(form)
        {
        }

        public BillDzCxGcAction()
        {
        }

        protected override BillDzCxGcForm CreateForm()
        {
            return GamlReader.LoadForm<BillDzCxGcForm>("Account/BillDzCxGc.gaml");
        }

        public override void Initialize()
        {
            base.Initialize();
        }

    }
}
