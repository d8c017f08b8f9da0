/*
 * Builds an AboutUsAction through ObjectFactory, typed as a PageAction, and shows it modally
 * rather than as an MDI page, without setting any page parameters.
 */
using System.Windows;
using System.Windows.Controls;
using Galbenia.Windows.Controls;
using CarpaClient.Common;
using CarpaClient.Service;
using Carpa.Collections;
using CarpaClient.Plug;

namespace CarpaClient.CreateMenu
{
    public class LIMIT_ABOUT : BaseMenu   
    {
        public override void ExecuteCreatPage()
        {
            PageAction action = ObjectFactory.Create<PageAction>(typeof(AboutUsAction));
            action.ExecuteModal();
        }
    }
}
