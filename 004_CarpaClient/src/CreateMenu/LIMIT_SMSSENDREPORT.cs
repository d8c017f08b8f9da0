/*
 * Menu entry that creates an SMSSendInfoParmsAction through ObjectFactory and runs it with
 * ExecuteModal; it sets no PageParams and reads nothing back afterwards.
 */
using Carpa.Collections;
using System.Windows;
using Galbenia.Windows.Controls;
using System.Windows.Controls;
using Carpa.Silverlight;
using CarpaClient.Utils;
using System.Windows.Controls.Primitives;
using CarpaClient.Plug;
using CarpaClient.Service;
namespace CarpaClient.CreateMenu
{
    public class LIMIT_SMSSENDREPORT : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            PageAction action = ObjectFactory.Create<PageAction>(typeof(SMSSendInfoParmsAction));
            action.ExecuteModal();
        }
    }
}
