/*
 * Menu command that opens EmployeeIncExpQueryInputAction modally with type "expense" and dbname
 * "areatype". Assigning a new HashObject to PageParams replaces the action's whole parameter set
 * instead of adding to it.
 */
using SelneFen.Account;
namespace CarpaClient.CreateMenu
{
    using Carpa.Collections;
    using Galbenia.Windows.Controls;
    using CarpaClient.Account;
    using CarpaClient.Plug;

    public class LIMIT_AREA_EXPENSE_QUERY : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            PageAction action = ObjectFactory.Create<PageAction>(typeof(EmployeeIncExpQueryInputAction), new object[0]);
            IHashObject obj2 = new HashObject();
            obj2.Add("type", "expense");
            obj2.Add("dbname", "areatype");
            action.PageParams = obj2;
            action.ExecuteModal();
        }
    }
}
