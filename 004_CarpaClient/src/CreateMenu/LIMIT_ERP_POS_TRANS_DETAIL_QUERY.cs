/*
 * Menu entry that opens the delivery detail input dialog modally over the menu's form, so its
 * filters are entered first.
 */
using CarpaClient.Plug;
using Galbenia.Windows.Controls;
using System.Windows.Controls;
namespace CarpaClient.CreateMenu
{
    public class LIMIT_ERP_POS_TRANS_DETAIL_QUERY : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            PageAction action = ObjectFactory.Create<PageAction>(typeof(Pos.DeliveryDetailInputlAction));
            action.ExecuteModal(_Form);
        }
    }
}
