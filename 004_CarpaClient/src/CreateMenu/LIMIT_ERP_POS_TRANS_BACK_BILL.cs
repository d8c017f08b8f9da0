/*
 * Menu entry that opens the delivery back bill page as a non-modal MDI page, passing no
 * parameters.
 */
using CarpaClient.Plug;
using Galbenia.Windows.Controls;
using System.Windows;
namespace CarpaClient.CreateMenu
{
    public class LIMIT_ERP_POS_TRANS_BACK_BILL : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            PageAction action = ObjectFactory.Create<PageAction>(typeof(Stock.DeliveryBackBillAction));
            action.ExecuteMDI();
        }


    }
}
