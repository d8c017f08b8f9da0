/*
 * Opens a factory-built LoginRateAction as an MDI page through ActionFormEvent.doExecuteMDI,
 * passing the menu's _Form along with it.
 */
using Galbenia.Windows.Controls;
using CarpaClient.Common;
using CarpaClient.Plug;

namespace CarpaClient.CreateMenu
{
    public class LIMIT_LOGNUM:BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            new ActionFormEvent().doExecuteMDI(ObjectFactory.Create<PageAction>(typeof(LoginRateAction), new object[0]), _Form);            
        }

    }
}
