/*
 * Creates a BillNumberCustomDefineAction through ObjectFactory and opens it as an MDI page; it
 * sets no page parameters and reads nothing back from the action.
 */
using System.Windows;
using System.Windows.Controls;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Common;
using CarpaClient.Common;
using CarpaClient.Service;
using CarpaClient.Plug;

namespace CarpaClient.CreateMenu
{
    public class LIMIT_BillCode_Config:BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            PageAction action = ObjectFactory.Create<PageAction>(typeof(BillNumberCustomDefineAction));
            action.ExecuteMDI();
        }
    }
}
