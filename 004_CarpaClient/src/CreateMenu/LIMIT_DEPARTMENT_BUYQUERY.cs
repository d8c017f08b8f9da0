/*
 * Menu command that creates a DepartCgTJConditionInputAction through ObjectFactory and runs it
 * with ExecuteModal, setting no page parameters.
 */
namespace CarpaClient.CreateMenu
{
    using Galbenia.Windows.Controls;
    using CarpaClient.Account;
    using CarpaClient.Plug;

    public class LIMIT_DEPARTMENT_BUYQUERY : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            ObjectFactory.Create<PageAction>(typeof(DepartCgTJConditionInputAction), new object[0]).ExecuteModal();
        }
    }
}
