/*
 * Menu entry that creates the CombinationSaleBackBillAction page through ObjectFactory and opens
 * it with ExecuteMDI instead of ExecuteModal.
 */
using Galbenia.Windows.Controls;
using CarpaClient.Plug;
using CarpaClient.Vch;
using Galbenia.Windows.Controls.Primitives;
namespace CarpaClient.CreateMenu
{
    public class LIMIT_COMBSET_RETURNORDERBILL_QUERY:BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            PageAction carpaQuery = ObjectFactory.Create<PageAction>(typeof(CombinationSaleBackBillAction));
            carpaQuery.ExecuteMDI();
        }

    }
}
