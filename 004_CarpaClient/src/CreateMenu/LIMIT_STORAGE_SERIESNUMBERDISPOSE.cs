/*
 * Runs FactSerialDealInputAction from the Serial namespace through ActionFormEvent.doExecuteModal
 * with the menu's _Form.
 */
using CarpaClient.Plug;
using CarpaClient.Serial;
using Galbenia.Windows.Controls;


namespace CarpaClient.CreateMenu
{
    public class LIMIT_STORAGE_SERIESNUMBERDISPOSE:BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            new ActionFormEvent().doExecuteModal(ObjectFactory.Create<PageAction>(typeof(FactSerialDealInputAction)), _Form);
        }
    }
}
