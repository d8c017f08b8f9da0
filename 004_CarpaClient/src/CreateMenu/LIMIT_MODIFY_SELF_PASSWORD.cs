/*
 * Opens the same ModifyOperatorPasswordAction as the operator-password menu entry, with url set to
 * main.gaml and shown modally; the two entries run identical code.
 */
using System.Windows;
using System.Windows.Controls;
using Galbenia.Windows.Controls;
using CarpaClient.Service;
using Carpa.Collections;
using Galbenia.Windows.Common;

namespace CarpaClient.CreateMenu
{
    public class LIMIT_MODIFY_SELF_PASSWORD : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            PageAction action = ObjFty.New<ModifyOperatorPasswordAction>();
            action.PageParams["url"] = "main.gaml";
            action.ExecuteModal();
        }
    }
}
