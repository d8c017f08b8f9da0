/*
 * Menu command that creates a FixedDepartmentChangeAction through ObjectFactory and runs it with
 * ExecuteModal, setting no page parameters.
 */
namespace CarpaClient.CreateMenu
{
    using Galbenia.Windows.Controls;
    using CarpaClient.Plug;
    using CarpaClient.Vch;

    public class LIMIT_PRICE_DEPARTMENTCHANGE : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            ObjectFactory.Create<PageAction>(typeof(FixedDepartmentChangeAction), new object[0]).ExecuteModal();
        }
    }
}
