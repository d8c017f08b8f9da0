/*
 * Menu entry that creates a POSBankRateLineAction through ObjectFactory and opens it as an MDI
 * page with ActionFormEvent.doExecuteMDI, passing _Form from BaseMenu.
 */
using CarpaClient;
using CarpaClient.Plug;
using Galbenia.Windows.Controls;
using System.Windows;
using Galbenia.Windows.Common;
using System.Windows.Controls;
using CarpaServer;
using Galbenia.Serialization;
using Carpa.Collections;

namespace CarpaClient.CreateMenu {
    public class LIMIT_POS_BANKRATE_LINE : BaseMenu {
        public override void ExecuteCreatPage() {
            PageAction _action = ObjectFactory.Create<PageAction>(typeof(CarpaClient.Pos.POSBankRateLineAction));
            ActionFormEvent afe = new ActionFormEvent();
            afe.doExecuteMDI(_action, _Form);
        }   
    }
}
