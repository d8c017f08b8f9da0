/*
 * Menu command that creates a TerminalAdjustAction through ObjectFactory and runs it with
 * ExecuteModal, passing no parameters.
 */
namespace CarpaClient.CreateMenu
{
    using Galbenia.Windows.Controls;
    using CarpaClient.AC;
    using CarpaClient.Plug;

    public class LIMIT_TERMINAL_ADJUST : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            ObjectFactory.Create<PageAction>(typeof(TerminalAdjustAction), new object[0]).ExecuteModal();
        }
    }
}
