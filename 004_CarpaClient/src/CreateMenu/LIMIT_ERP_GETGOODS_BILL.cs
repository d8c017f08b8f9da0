/*
 * Menu entry that opens the pull-signal input page as a modal dialog owned by the menu's form.
 */
using Galbenia.Windows.Controls;
using CarpaClient.Plug;

namespace CarpaClient.CreateMenu
{
    public class LIMIT_ERP_GETGOODS_BILL : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            PageAction pageAction = ObjectFactory.Create<PageAction>(typeof(Stock.PullSignalInputAction));
            pageAction.ExecuteModal(_Form);
        }
    }
}
