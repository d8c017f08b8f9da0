/*
 * Acts as a menu entry: when its page is created, it opens the print-record query input page
 * modally, passing this menu's _Form.
 */
using Galbenia.Windows.Controls;
using CarpaClient.Service;
using CarpaClient;
using CarpaClient.Plug;

namespace CarpaClient.CreateMenu
{
    public class LIMIT_PRINT_RECORED_QUERY : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            new ActionFormEvent().doExecuteModal(ObjectFactory.Create<PageAction>(typeof(PrintRecordInputAction)), _Form);
        }
    }
}
