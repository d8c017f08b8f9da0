/*
 * Menu command that runs EmployeeIncExpQueryInputAction modally with type "income" and dbname
 * "employee". Assigning a new HashObject to PageParams replaces the action's whole parameter set.
 */
using SelneFen.Account;
namespace CarpaClient.CreateMenu
{
    using Carpa.Collections;
    using Galbenia.Windows.Controls;
    using CarpaClient.Account;
    using CarpaClient.Plug;

    public class LIMIT_INCOME_EMPLOYEE_SEARCH : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            PageAction action = ObjectFactory.Create<PageAction>(typeof(EmployeeIncExpQueryInputAction), new object[0]);
            IHashObject obj2 = new HashObject();
            obj2.Add("type", "income");
            obj2.Add("dbname", "employee");
            action.PageParams = obj2;
            action.ExecuteModal();
        }
    }
}
