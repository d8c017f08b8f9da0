/*
 * Opens FactSerialGzAction through ActionFormEvent.doExecuteMDI with the menu's _Form, rather than
 * running a modal input page.
 */
using CarpaClient.Plug;
using CarpaClient.Serial;
using Galbenia.Windows.Controls;


namespace CarpaClient.CreateMenu
{
    public class LIMIT_STORAGE_SERIESNUMBERTRACE:BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            new ActionFormEvent().doExecuteMDI(ObjectFactory.Create<PageAction>(typeof(FactSerialGzAction)), _Form);
        }
    }
}
