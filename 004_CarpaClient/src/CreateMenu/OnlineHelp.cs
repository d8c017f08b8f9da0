/*
 * Menu command that opens the help file at its welcome topic.
 */
using CarpaClient;

namespace CarpaClient.CreateMenu
{
    class OnlineHelp: BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            HelpOcx helpocx = new HelpOcx();
            helpocx.UseHelpChm("欢迎");
        }
    }
}
