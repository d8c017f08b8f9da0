/*
 * Menu command that creates a FixedAssetsChangedHistoryConditionAction through ObjectFactory and
 * runs it with ExecuteModal, setting no page parameters.
 */
namespace CarpaClient.CreateMenu
{
    using Galbenia.Windows.Controls;
    using CarpaClient.Plug;
    using CarpaClient.Vch;

    public class LIMIT_FIXED_CHANGE_SEARCH : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            ObjectFactory.Create<PageAction>(typeof(FixedAssetsChangedHistoryConditionAction), new object[0]).ExecuteModal();
        }
    }
}
