/*
 * Menu command that runs EmployeeIncExpQueryInputAction modally with type "income" and dbname
 * "department". The HashObject replaces PageParams entirely, so only these two keys reach the
 * action from this menu.
 */
using SelneFen.Account;
namespace CarpaClient.CreateMenu
{
    using Carpa.Collections;
    using Galbenia.Windows.Controls;
    using CarpaClient.Account;
    using CarpaClient.Plug;

    public class LIMIT_INCOME_DEPARTMENT_SEARCH : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            PageAction action = ObjectFactory.Create<PageAction>(typeof(EmployeeIncExpQueryInputAction), new object[0]);
            IHashObject obj2 = new HashObject();
            obj2.Add("type", "income");
            obj2.Add("dbname", "department");
            action.PageParams = obj2;
            action.ExecuteModal();
        }
    }
}
