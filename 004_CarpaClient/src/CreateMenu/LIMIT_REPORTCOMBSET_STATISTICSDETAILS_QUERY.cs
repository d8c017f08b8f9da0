/*
 * Creates CombinationQueryTypeDetailInputAction through ObjectFactory, sets no parameters, and
 * shows it modally via ActionFormEvent with the inherited _Form.
 */
using Galbenia.Windows.Controls;
using CarpaClient.CreateMenu;
using CarpaClient.Plug;
using CarpaClient.Vch.Combination;

namespace CarpaClient.CreateMenu
{
    public class LIMIT_REPORTCOMBSET_STATISTICSDETAILS_QUERY : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            PageAction ac = ObjectFactory.Create<PageAction>(typeof (CombinationQueryTypeDetailInputAction));
            new ActionFormEvent().doExecuteModal(ac, _Form);
        }
    }
}
