/*
 * ExecuteCreatPage creates an InnerArQueryInputAction through ObjectFactory and shows it modally
 * via ActionFormEvent, together with the inherited _Form.
 */
using Galbenia.Windows.Controls;
using CarpaClient.Account;
using CarpaClient.Plug;

namespace CarpaClient.CreateMenu
{
    public class LIMIE_STYPE_INNERARQUERY:BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            new ActionFormEvent().doExecuteModal(
            ObjectFactory.Create<PageAction>(typeof(InnerArQueryInputAction)), _Form);
        }
    }
}
