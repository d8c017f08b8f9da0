/*
 * Binds the mixed-price page to its form and service proxy; Initialize adds nothing beyond the
 * base setup, and CreateForm loads the form from Buy/MixPrice.gaml.
 */
using Galbenia.Windows.Controls;
using System.Windows;
using CarpaClient.BillCenter;
using Carpa.Collections;
using CarpaClient.Selector;
using Galbenia.Windows;
using Galbenia.Windows.Gaml;
using Galbenia.Windows.Common;
using CarpaClient.Controls;
using Carpa;
using System.Windows.Browser;
using CarpaServer.Buy.Proxy;

namespace CarpaClient.Buy
{
    //商品混合收货入库价
    public class MixPriceAction : PageAction<MixPriceForm, MixPriceServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
        }

        public MixPriceAction(MixPriceForm form)
            : base(form)
        {

        }

        public MixPriceAction()
            : base()
        {

        }

        protected override MixPriceForm CreateForm()
        {
            return GamlReader.LoadForm<MixPriceForm>("Buy/MixPrice.gaml");
        }
    }
}
