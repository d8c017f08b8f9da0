using System.Windows.Controls;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using System.Windows;
namespace CarpaClient.Vch
{
    public partial class BuyInvoiceBillAction
    {
        public BuyInvoiceBillAction(BuyInvoiceBillForm form)
            : base(form)
        {
        }

        public BuyInvoiceBillAction()
        {
        }

        protected override BuyInvoiceBillForm CreateForm()
        {
            return GamlReader.LoadForm<BuyInvoiceBillForm>("Vch/BuyInvoiceBill.gaml");
        }
    }
}
