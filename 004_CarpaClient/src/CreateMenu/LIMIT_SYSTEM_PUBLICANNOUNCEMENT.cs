/*
 * Menu entry that creates a SearchGongGaoAction through ObjectFactory and runs it with
 * ExecuteModal; no page parameters are set and no result is read back.
 */
using Carpa.Collections;
using System.Windows;
using Galbenia.Windows.Controls;
using System.Windows.Controls;
using Carpa.Silverlight;
using CarpaClient.Utils;
using System.Windows.Controls.Primitives;
using CarpaClient.SysGongGao;
using CarpaClient.Plug;

namespace CarpaClient.CreateMenu
{
    //发布公告
    public class LIMIT_SYSTEM_PUBLICANNOUNCEMENT : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            PageAction pageAction = ObjectFactory.Create<PageAction>(typeof(SearchGongGaoAction));
            pageAction.ExecuteModal();
        }
    }
}
