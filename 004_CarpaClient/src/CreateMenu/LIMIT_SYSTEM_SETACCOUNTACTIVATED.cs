/*
 * Creates an ActivateAccountAction through the plug-in ObjectFactory with an empty argument array
 * and shows it as a modal window.
 */
using Galbenia.Windows.Controls;
using Carpa.Collections;
using CarpaClient.Service;

namespace CarpaClient.CreateMenu
{
    public class LIMIT_SYSTEM_SETACCOUNTACTIVATED : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            PageAction action = CarpaClient.Plug.ObjectFactory.Create<PageAction>(typeof(ActivateAccountAction), new object[0]);
            action.ExecuteModal();//模式窗口
        }
    }
}
