/*
 * Menu entry that shows the delivery check query dialog modally over the menu's form; that dialog
 * then opens the list.
 */
using CarpaClient.Plug;
using Galbenia.Windows.Controls;
namespace CarpaClient.CreateMenu
{
    public class LIMIT_ERP_POS_TRANS_GETCHECK_QUERY : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            PageAction action = ObjectFactory.Create<PageAction>(typeof(Stock.DeliveryCheckQueryAction));
            action.ExecuteModal(_Form);
        }
    }
}
