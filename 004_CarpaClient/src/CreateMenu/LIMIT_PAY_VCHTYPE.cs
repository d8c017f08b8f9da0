/*
 * Menu entry that creates a PayBillAction through the plugin ObjectFactory and opens it with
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
    /// 付款
    /// </summary>
    public class LIMIT_PAY_VCHTYPE : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            CarpaClient.Plug.ObjectFactory.Create<PageAction>(typeof(PayBillAction)).ExecuteMDI();
        }
    }
}
