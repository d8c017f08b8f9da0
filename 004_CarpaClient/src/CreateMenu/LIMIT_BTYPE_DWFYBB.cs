/*
 * Menu command that runs EmployeeIncExpQueryInputAction modally with type "expense" and dbname
 * "btype". The HashObject is assigned whole to PageParams, replacing any parameters the action
 * already held.
 */
using SelneFen.Account;
namespace CarpaClient.CreateMenu
{
    using Carpa.Collections;
    using Galbenia.Windows.Controls;
    using CarpaClient.Account;
    using CarpaClient.Plug;

    public class LIMIT_BTYPE_DWFYBB : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            PageAction action = ObjectFactory.Create<PageAction>(typeof(EmployeeIncExpQueryInputAction), new object[0]);
            IHashObject obj2 = new HashObject();
            obj2.Add("type", "expense");
            obj2.Add("dbname", "btype");
            action.PageParams = obj2;
            action.ExecuteModal();
        }
    }
}
