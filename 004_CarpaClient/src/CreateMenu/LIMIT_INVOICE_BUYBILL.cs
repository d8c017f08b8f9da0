/*
 * Menu command that creates a BuyInvoiceBillAction through ObjectFactory and opens it with
 * ExecuteMDI, passing no parameters.
 */
namespace CarpaClient.CreateMenu
{
    using Galbenia.Windows.Controls;
    using CarpaClient.Plug;
    using CarpaClient.Vch;

    public class LIMIT_INVOICE_BUYBILL : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            ObjectFactory.Create<PageAction>(typeof(BuyInvoiceBillAction), new object[0]).ExecuteMDI();
        }
    }
}
