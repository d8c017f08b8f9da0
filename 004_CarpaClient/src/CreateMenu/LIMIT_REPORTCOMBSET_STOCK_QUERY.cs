/*
 * Creates CombinationStockInputAction through ObjectFactory and shows it modally via
 * ActionFormEvent with the inherited _Form, without setting parameters.
 */
using Galbenia.Windows.Controls;
using CarpaClient.CreateMenu;
using CarpaClient.Plug;
using CarpaClient.Vch.Combination;

namespace CarpaClient.CreateMenu
{
    public class LIMIT_REPORTCOMBSET_STOCK_QUERY : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            PageAction ac = ObjectFactory.Create<PageAction>(typeof (CombinationStockInputAction));
            new ActionFormEvent().doExecuteModal(ac, _Form);
        }
    }
}
