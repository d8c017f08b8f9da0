/*
 * Creates a FunctionConfigBaseAction through ObjectFactory and shows it modally, setting no page
 * parameters and attaching no handlers to its form.
 */
using System.Windows;
using System.Windows.Controls;
using Galbenia.Windows.Controls;
using CarpaClient.Service;
using Carpa.Collections;
using CarpaClient.Plug;


namespace CarpaClient.CreateMenu
{
    public class LIMIT_USERCONFIGE:BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            PageAction action = ObjectFactory.Create<PageAction>(typeof(FunctionConfigBaseAction));
            action.ExecuteModal();
        }
    }
}
