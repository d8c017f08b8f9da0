/*
 * Menu command that creates an AcBalanceAssistConditionAction through ObjectFactory and runs it
 * with ExecuteModal, setting no page parameters.
 */
namespace CarpaClient.CreateMenu
{
    using Galbenia.Windows.Controls;
    using CarpaClient.Base;
    using CarpaClient.Plug;

    public class LIMIT_PROJECT_BALANCE : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            ObjectFactory.Create<PageAction>(typeof(AcBalanceAssistConditionAction), new object[0]).ExecuteModal();
        }
    }
}
