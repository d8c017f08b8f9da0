/*
 * Menu entry that, when run, creates a BuyOrderBillAction through the plugin ObjectFactory and
 * opens it with ExecuteMDI, passing no page parameters.
 */
using CarpaClient;
using CarpaClient.Vch;
using CarpaClient.Plug;
using Galbenia.Windows.Controls;
namespace CarpaClient.CreateMenu
{
    /// <summary>
    /// 订货单
    /// </summary>
    public class LIMIT_BUYORDER : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            CarpaClient.Plug.ObjectFactory.Create<PageAction>(typeof(BuyOrderBillAction)).ExecuteMDI();
        }
    }
}
