/*
 * Menu command that creates a VoucherQueryConditionAction through ObjectFactory and runs it with
 * ExecuteModal, setting no page parameters.
 */
namespace CarpaClient.CreateMenu
{
    using Galbenia.Windows.Controls;
    using CarpaClient.AC;
    using CarpaClient.Plug;

    public class LIMIT_VOURCH_SEARCH : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            ObjectFactory.Create<PageAction>(typeof(VoucherQueryConditionAction), new object[0]).ExecuteModal();
        }
    }
}
