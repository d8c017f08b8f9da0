/*
 * Opens the OnRBindAction page as a modal dialog once AppUtilsClient.CheckActiveThrowMessage has
 * run; the menu passes no parameters.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Galbenia.Windows.Controls;
using CarpaClient.Other.SelveLio;
using CarpaClient;

namespace CarpaClient.CreateMenu
{
    class TfrmOnRBind : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            AppUtilsClient.CheckActiveThrowMessage();
            OnRBindAction action = new OnRBindAction();
            action.ExecuteModal();
        }      
    
    }
}
