/*
 * Menu entry that opens the delivery bill page as a non-modal MDI page, passing no parameters.
 */
using Galbenia.Windows.Controls;
using CarpaClient.Plug;
using System.Windows.Controls;
namespace CarpaClient.CreateMenu
{
    public class LIMIT_ERP_POS_TRANS_BILL : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            PageAction action = ObjectFactory.Create<PageAction>(typeof(Stock.DeliveryBillAction));
            action.ExecuteMDI();
        }
    }
}
