/*
 * Menu command that opens the finance configuration action as a modal dialog.
 */
namespace CarpaClient.CreateMenu
{
    class TAcFinanceConfig:BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            CarpaClient.Other.AcFinanceConfigAction action = new CarpaClient.Other.AcFinanceConfigAction();
            action.ExecuteModal(); 
        }
    }
}
