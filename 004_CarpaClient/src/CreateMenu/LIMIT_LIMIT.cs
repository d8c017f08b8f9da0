/*
 * Creates a UserConfigBaseAction through ObjectFactory and opens it with ExecuteMDI, without page
 * parameters, event handlers or any reference kept afterwards.
 */
using System.Windows;
using System.Windows.Controls;
using Galbenia.Windows.Controls;
using CarpaClient.Service;
using Carpa.Collections;
using CarpaClient.Plug;


namespace CarpaClient.CreateMenu
{
    public class LIMIT_LIMIT :BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            PageAction action = ObjectFactory.Create<PageAction>(typeof(UserConfigBaseAction));
            action.ExecuteMDI();
        }
    }
}
