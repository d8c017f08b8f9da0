/*
 * Menu entry that creates a BuyBackBillAction through the plugin ObjectFactory and opens it with
 * ExecuteMDI, without setting any page parameters.
 */
using CarpaClient;
using CarpaClient.Vch;
using Galbenia.Windows.Controls;
using CarpaClient.Plug;
using Carpa.Collections;
namespace CarpaClient.CreateMenu
{
    /// <summary>
    /// 采购退货
    /// </summary>
    public class LIMIT_BUY_BACK_VCHTYPE : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            CarpaClient.Plug.ObjectFactory.Create<PageAction>(typeof(BuyBackBillAction)).ExecuteMDI();
        }
    }
}
