/*
 * Runs FactStockDefaultBillInputAction through ActionFormEvent.doExecuteModal with the menu's
 * _Form and an empty hash object, so no input values are preset.
 */
using CarpaClient.Plug;
using CarpaClient.Stock;
using Galbenia.Windows.Controls;

namespace CarpaClient.CreateMenu
{
    public class LIMIT_STORAGE_DRAFTCENTER:BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            Carpa.Collections.IHashObject obj = new Carpa.Collections.HashObject();

            new ActionFormEvent().doExecuteModal(ObjectFactory.Create<PageAction>(typeof(FactStockDefaultBillInputAction)), obj, _Form);
        }
    }
}
