/*
 * Menu entry that creates a StSendBillAction through the plugin ObjectFactory and opens it with
 * ExecuteMDI, without setting any page parameters.
 */
using CarpaClient;
using CarpaClient.Vch;
using Galbenia.Windows.Controls;
using CarpaClient.Plug;
using Carpa.Collections;
using SelneFen.Vch;
namespace CarpaClient.CreateMenu
{
    /// <summary>
    /// 商品进场单
    /// </summary>
    public class LIMIT_COMMISSION_BUY_SEND_VCHTYPE : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            CarpaClient.Plug.ObjectFactory.Create<PageAction>(typeof(StSendBillAction)).ExecuteMDI();
        }
    }
}
