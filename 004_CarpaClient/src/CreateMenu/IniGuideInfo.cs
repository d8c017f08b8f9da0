/*
 * Menu command that opens the initial setup guide as a modal dialog, passing state "view" in its
 * page parameters.
 */
using Galbenia.Windows.Controls;
using CarpaClient.Other;


namespace CarpaClient.CreateMenu
{
    class IniGuideInfo : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            CarpaClient.Other.IniGuideInfoAction action = new CarpaClient.Other.IniGuideInfoAction();
            action.PageParams["state"] = "view";
            action.ExecuteModal();
        }
    }
}
