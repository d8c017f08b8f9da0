/*
 * Menu command that creates an F_B_ConditionAction through ObjectFactory and runs it with
 * ExecuteModal, setting no page parameters first.
 */
namespace CarpaClient.CreateMenu
{
    using Galbenia.Windows.Controls;
    using CarpaClient.AC;
    using CarpaClient.Plug;

    public class LIMIT_AC_ACCOUNTBAKABCEBUSINES : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            ObjectFactory.Create<PageAction>(typeof(F_B_ConditionAction), new object[0]).ExecuteModal();
        }
    }
}
