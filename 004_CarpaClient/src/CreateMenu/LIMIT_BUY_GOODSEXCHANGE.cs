/*
 * Menu entry that creates a BuyGoodsExchangeBillAction through the plugin ObjectFactory and opens
 * it with ExecuteMDI, passing no page parameters.
 */
using CarpaClient;
using CarpaClient.Vch;
using Galbenia.Windows.Controls;
using CarpaClient.Plug;
using Carpa.Collections;
using SelneFen.Vch;
namespace CarpaClient.CreateMenu
{
    public class LIMIT_BUY_GOODSEXCHANGE : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            CarpaClient.Plug.ObjectFactory.Create<PageAction>(typeof(BuyGoodsExchangeBillAction)).ExecuteMDI();
        }
    }
}
