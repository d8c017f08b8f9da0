/*
 * Creates a SecurityKeyManagementAction through ObjectFactory and opens it as an MDI page, without
 * setting page parameters or handling any of the events of its form.
 */
using System.Windows;
using System.Windows.Controls;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Common;
using CarpaClient.Common;
using CarpaClient.DoubleCheck;
using CarpaClient.Plug;


namespace CarpaClient.CreateMenu
{
    public class LIMIT_DOUBLE_REASON : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            PageAction action = ObjectFactory.Create<PageAction>(typeof(SecurityKeyManagementAction));
            action.ExecuteMDI();
           
        }
    }
}
