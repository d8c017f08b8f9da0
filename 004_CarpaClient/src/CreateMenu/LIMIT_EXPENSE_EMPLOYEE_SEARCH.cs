/*
 * Menu command that runs EmployeeIncExpQueryInputAction modally with type "expense" and dbname
 * "employee". Assigning the new HashObject to PageParams discards whatever the action held before.
 */
using SelneFen.Account;
namespace CarpaClient.CreateMenu
{
    using Carpa.Collections;
    using Galbenia.Windows.Controls;
    using CarpaClient.Account;
    using CarpaClient.Plug;

    public class LIMIT_EXPENSE_EMPLOYEE_SEARCH : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            PageAction action = ObjectFactory.Create<PageAction>(typeof(EmployeeIncExpQueryInputAction), new object[0]);
            IHashObject obj2 = new HashObject();
            obj2.Add("type", "expense");
            obj2.Add("dbname", "employee");
            action.PageParams = obj2;
            action.ExecuteModal();
        }
    }
}
