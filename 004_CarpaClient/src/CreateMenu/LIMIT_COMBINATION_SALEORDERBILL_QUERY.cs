/*
 * A menu entry that opens the CombinationQueryTypeSaleOrderBillInputAction page modally through
 * ActionFormEvent, passing the menu's _Form along.
 */
using CarpaClient.Utils;
using Galbenia.Windows.Controls;
using Carpa.Collections;
using CarpaClient.Plug;

namespace CarpaClient.CreateMenu
{
    public class LIMIT_COMBINATION_SALEORDERBILL_QUERY : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            new ActionFormEvent().doExecuteModal(ObjectFactory.Create<PageAction>(typeof(CarpaClient.Vch.Combination.CombinationQueryTypeSaleOrderBillInputAction)), _Form);
        }
    }
}
