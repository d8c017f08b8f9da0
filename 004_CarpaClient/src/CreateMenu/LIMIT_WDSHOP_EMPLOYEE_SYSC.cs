/*
 * ObjectFactory.Create builds an EmployeeSyncAction from its Type and returns it as a PageAction.
 * That action is then run with ExecuteMDI, with no parameters set.
 */
using CarpaClient.Plug;

using Carpa.Collections;

using Galbenia.Windows.Controls;

using CarpaClient.WdShop;

namespace CarpaClient.CreateMenu

{
    /// <summary>

    /// 企E购职员资料同步（公测）

    /// </summary>

    public class LIMIT_WDSHOP_EMPLOYEE_SYSC:BaseMenu 

    {

        public override void ExecuteCreatPage()

        {

            PageAction action = ObjectFactory.Create<PageAction>(typeof(EmployeeSyncAction));

            action.ExecuteMDI();

        }

    }

}
