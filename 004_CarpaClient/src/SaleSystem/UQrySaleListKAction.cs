/*
 * Page action that loads SaleSystem/UQrySaleListK.gaml as its form through CreateForm. Beyond the
 * base class it adds no setup, validation or handlers.
 */
using System.Windows.Controls;
using Galbenia.Windows.Controls;
using Carpa.Collections;
using Galbenia.Windows.Common;
using Galbenia.Windows.Gaml;

namespace CarpaClient.SaleSystem
{
    public class UQrySaleListKAction : PageAction<UQrySaleListKForm, CarpaServer.SaleSystem.Proxy.UQrySaleListKServiceProxy>
    {
        public UQrySaleListKAction(UQrySaleListKForm form)
            : base(form)
        {
        }

        public UQrySaleListKAction()
        {
        }

        protected override UQrySaleListKForm CreateForm()
        {
            return GamlReader.LoadForm<UQrySaleListKForm>("SaleSystem/UQrySaleListK.gaml");
        }

        public override void Initialize()
        {
            base.Initialize();
        }
    }
}
