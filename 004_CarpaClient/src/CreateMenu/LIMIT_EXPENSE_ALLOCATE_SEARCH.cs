/*
 * Opens Js_ExpAllocateReportAction with ExecuteMDI. Before execution it writes type "3" and parid
 * "00001" into the action's PageParams by indexer.
 */
namespace CarpaClient.CreateMenu
{
    using Galbenia.Windows.Controls;
    using CarpaClient.Account;
    using CarpaClient.Plug;

    public class LIMIT_EXPENSE_ALLOCATE_SEARCH : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            PageAction action = ObjectFactory.Create<PageAction>(typeof(Js_ExpAllocateReportAction), new object[0]);
            action.PageParams["type"] = "3";
            action.PageParams["parid"] = "00001";
            action.ExecuteMDI();
        }
    }
}
