/*
 * Menu command that creates an Ac_BalanceQueryConditionAction through ObjectFactory and runs it
 * with ExecuteModal, setting no page parameters.
 */
namespace CarpaClient.CreateMenu
{
    using Galbenia.Windows.Controls;
    using CarpaClient.Base;
    using CarpaClient.Plug;

    public class LIMIT_SUBJECT_BALANCE : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            ObjectFactory.Create<PageAction>(typeof(Ac_BalanceQueryConditionAction), new object[0]).ExecuteModal();
        }
    }
}
