/*
 * Backs the freight download detail page, which is loaded from its GAML layout. DoQuery creates an
 * EshopFreightDownloadAction page through ObjectFactory and opens it modally.
 */
using System;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaServer.ShopExchange.Proxy;
using CarpaClient.Plug;

namespace CarpaClient.ShopExchange
{
    public class EshopFreightDownloadDetailAction : PageAction<EshopFreightDownloadDetailForm,EshopFreightDownloadDetailServiceProxy>
    {
        public EshopFreightDownloadDetailAction(EshopFreightDownloadDetailForm form)
            : base(form)
        {
        }

        public EshopFreightDownloadDetailAction()
        {
        }

        protected override EshopFreightDownloadDetailForm CreateForm()
        {
            return GamlReader.LoadForm<EshopFreightDownloadDetailForm>("ShopExchange/EshopFreightDownloadDetail.gaml");
        }

        public override void Initialize()
        {
            base.Initialize();
        }

        public void DoMakeLocalOrder(object sender, EventArgs e)
        {
        }

        public void DoQuery(object sender, EventArgs e)
        {
            // The child page is shown with ExecuteModal, and no result is read back from it here.
            PageAction child = CarpaClient.Plug.ObjectFactory.Create<PageAction>(typeof(EshopFreightDownloadAction));
            child.ExecuteModal();
        }
    }
}
