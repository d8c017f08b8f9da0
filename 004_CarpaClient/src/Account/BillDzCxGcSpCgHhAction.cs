/*
 * Page action for the BillDzCxGcSpCgHh form and its service proxy that adds no behaviour of its
 * own: Initialize only defers to the base class, and CreateForm builds the form from a GAML
 * resource.
 */
namespace CarpaClient.Account
{
    using Carpa.Collections;
    using Galbenia.Windows;
    using Galbenia.Windows.Controls;
    using Galbenia.Windows.Gaml;
    using CarpaClient;
    using CarpaClient.Plug;
    using CarpaServer.Account;
    using CarpaServer.Account.Proxy;
    
    public class BillDzCxGcSpCgHhAction : PageAction<BillDzCxGcSpCgHhForm, BillDzCxGcSpCgHhServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
        }
        public BillDzCxGcSpCgHhAction(BillDzCxGcSpCgHhForm form)
            : base(form)
        {
        }
        public BillDzCxGcSpCgHhAction()
            : base()
        {
        }
        protected override BillDzCxGcSpCgHhForm CreateForm()
        {
            return GamlReader.LoadForm<BillDzCxGcSpCgHhForm>("Account/BillDzCxGcSpCgHh.gaml");
        }
    }
}
