using CarpaServer.ShopExchange.Proxy;
using SelneFen.Common;
using Carpa.Net;
using SelneFen;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using Galbenia.Windows.Common;
using Carpa.Collections;
using CarpaClient.Other.EShop;
namespace SelneFen.Other.EShop
{
    public class EshopVersionAction : PageAction<EshopVersionForm, EshopVersionServiceProxy>
    {
        public EshopVersionAction(EshopVersionForm form)
            : base(form)
        {
        }

        public EshopVersionAction()
        {
        }

        protected override EshopVersionForm CreateForm()
        {
            return GamlReader.LoadForm<EshopVersionForm>("Other/EShop/EshopVersion.gaml");
        }

        public override void Initialize()
        {
            base.Initialize();
        }
    }
}
