/*
 * Menu entry that, when asked to create its page, opens the TorlenorSms.SmsBtypeBatchSendAction
 * page.
 */
using CarpaClient.CreateMenu;
using CarpaClient.Plug;
using Carpa;
using Carpa.Silverlight;
using Galbenia.Windows;
using Galbenia.Windows.Controls;
using System.Windows;
using Galbenia.Windows.Gaml;
using CarpaClient.Base;
using System.Windows.Controls;




namespace CarpaClient.CreateMenu
{
    public class LIMIT_SEND_MESSAGE :BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            // Builds the action through ObjectFactory with no constructor arguments and hands it,
            // with this menu's _Form, to ActionFormEvent.doExecuteMDI.
            new ActionFormEvent().doExecuteMDI(ObjectFactory.Create<PageAction>(typeof(TorlenorSms.SmsBtypeBatchSendAction), new object[0]), _Form);
        }
    }
}
