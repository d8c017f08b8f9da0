/*
 * Menu entry that creates a PriceQueryBillAction through the plugin ObjectFactory and opens it
 * with ExecuteMDI, without setting any page parameters.
 */
using CarpaClient;
using CarpaClient.Vch;
using Galbenia.Windows.Controls;
using CarpaClient.Plug;
using Carpa.Collections;
namespace CarpaClient.CreateMenu
{
    /// <summary>
    /// 客户询价
    /// </summary>
    public class LIMIT_PRICEQUERY_BILL : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            CarpaClient.Plug.ObjectFactory.Create<PageAction>(typeof(PriceQueryBillAction)).ExecuteMDI();
        }
    }
}
