/*
 * Creates a DataImportAction through the plug-in ObjectFactory with no constructor arguments and
 * shows it as an MDI child page.
 */
using Galbenia.Windows.Controls;


namespace CarpaClient.CreateMenu
{
    public class LIMIT_SYSMENU_DATAINOUT : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            PageAction action = CarpaClient.Plug.ObjectFactory.Create<PageAction>(typeof(CarpaClient.ImportOCX.DataImportAction), new object[0]);

            action.ExecuteMDI();
        }
    }
}
