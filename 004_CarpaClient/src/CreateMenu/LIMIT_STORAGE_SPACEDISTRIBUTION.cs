/*
 * Runs FactStocksCargoInputAction through ActionFormEvent.doExecuteModal, passing the menu's _Form
 * and no input hash object.
 */
using CarpaClient.Plug;
using CarpaClient.Stock;
using Galbenia.Windows.Controls;


namespace CarpaClient.CreateMenu
{
    public class LIMIT_STORAGE_SPACEDISTRIBUTION:BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            new ActionFormEvent().doExecuteModal(ObjectFactory.Create<PageAction>(typeof(FactStocksCargoInputAction)), _Form);
        }
    }
}
