/*
 * Menu entry that opens the delivery check bill page as a non-modal MDI page, passing no
 * parameters.
 */
using CarpaClient.Plug;
using Galbenia.Windows.Controls;
using System.Windows;
namespace CarpaClient.CreateMenu
{
    public class LIMIT_ERP_POS_TRANS_CHECK_BILL_PASS : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            PageAction action = ObjectFactory.Create<PageAction>(typeof(Stock.DeliveryCheckBillAction));
            action.ExecuteMDI();
        }
    }
}
