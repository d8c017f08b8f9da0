/*
 * Menu entry that creates a Sys_FPeriodStartSetAction through ObjectFactory and runs it with
 * ExecuteModal; it sets no PageParams and does not use any result.
 */
using Carpa.Collections;
using System.Windows;
using Galbenia.Windows.Controls;
using System.Windows.Controls;
using Carpa.Silverlight;
using CarpaClient.Utils;
using System.Windows.Controls.Primitives;
using CarpaClient.Service;
using CarpaClient.Plug;

namespace CarpaClient.CreateMenu
{
    public class LIMIT_FPERIODSTARTSET : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            PageAction action = ObjectFactory.Create<PageAction>(typeof(Sys_FPeriodStartSetAction));
            action.ExecuteModal();
        }
    }
}
