/*
 * Menu entry that creates a StGatherBillAction through the plugin ObjectFactory and opens it with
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
    /// 商品收款确认单
    /// </summary>
    public class LIMIT_COMMISSION_BUY_GATHERING_VCHTYPE : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            CarpaClient.Plug.ObjectFactory.Create<PageAction>(typeof(StGatherBillAction)).ExecuteMDI();
        }
    }
}
