/*
 * Menu command that creates a SaleInvoiceBillAction through ObjectFactory and opens it with
 * ExecuteMDI, setting no page parameters.
 */
namespace CarpaClient.CreateMenu
{
    using Galbenia.Windows.Controls;
    using CarpaClient.Plug;
    using CarpaClient.Vch;

    public class LIMIT_INVOICE_SALEBILL : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            ObjectFactory.Create<PageAction>(typeof(SaleInvoiceBillAction), new object[0]).ExecuteMDI();
        }
    }
}
