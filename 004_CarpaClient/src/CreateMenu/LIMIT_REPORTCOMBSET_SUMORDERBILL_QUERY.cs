/*
 * Creates CombinationSaleOrderCollectInputAction through ObjectFactory and shows it modally via
 * ActionFormEvent.doExecuteModal with the inherited _Form, setting no parameters.
 */
using Galbenia.Windows.Controls;
using CarpaClient.CreateMenu;
using CarpaClient.Plug;
using CarpaClient.Vch.Combination;

namespace CarpaClient.CreateMenu
{
    public class LIMIT_REPORTCOMBSET_SUMORDERBILL_QUERY : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            PageAction ac = ObjectFactory.Create<PageAction>(typeof (CombinationSaleOrderCollectInputAction));
            new ActionFormEvent().doExecuteModal(ac, _Form);
        }
    }
}
