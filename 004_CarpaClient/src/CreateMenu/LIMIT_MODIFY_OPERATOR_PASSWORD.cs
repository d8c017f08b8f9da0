/*
 * Creates a ModifyOperatorPasswordAction through ObjFty.New, sets its url page parameter to
 * main.gaml before showing it, and then shows it modally.
 */
using System.Windows;
using System.Windows.Controls;
using Galbenia.Windows.Controls;
using CarpaClient.Service;
using Carpa.Collections;


namespace CarpaClient.CreateMenu
{
    public class LIMIT_MODIFY_OPERATOR_PASSWORD : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            PageAction action = ObjFty.New<ModifyOperatorPasswordAction>();
            action.PageParams["url"] = "main.gaml";
            action.ExecuteModal();
        }
    }
}
