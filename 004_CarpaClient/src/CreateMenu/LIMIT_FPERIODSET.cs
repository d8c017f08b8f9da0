/*
 * Menu entry that creates a SetAcPeriodAction through ObjectFactory and runs it with ExecuteModal
 * rather than ExecuteMDI; nothing is passed in or read back afterwards.
 */
using Carpa.Collections;
using System.Windows;
using Galbenia.Windows.Controls;
using System.Windows.Controls;
using Carpa.Silverlight;
using CarpaClient.Utils;
using System.Windows.Controls.Primitives;
using CarpaClient.Tray;
using CarpaClient.Plug;

namespace CarpaClient.CreateMenu
{
    public class LIMIT_FPERIODSET : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            PageAction action = ObjectFactory.Create<PageAction>(typeof(SetAcPeriodAction));
            action.ExecuteModal();
        }
    }
}
