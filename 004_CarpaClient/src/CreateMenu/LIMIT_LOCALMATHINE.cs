/*
 * Builds a LocalMachineInfoAction, sets its download page parameter to the string "0", and then
 * shows it as a modal page.
 */
using Galbenia.Windows.Controls;

using CarpaClient;

namespace CarpaClient.CreateMenu
{
    public class LIMIT_LOCALMATHINE:BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            PageAction action = CarpaClient.Plug.ObjectFactory.Create<PageAction>(typeof(CarpaClient.Service.LocalMachineInfoAction), new object[0]);
            // This is set before ExecuteModal so the value is already in PageParams when the page
            // opens.
            action.PageParams["download"] = "0";
            action.ExecuteModal();            
        }
    }
}
