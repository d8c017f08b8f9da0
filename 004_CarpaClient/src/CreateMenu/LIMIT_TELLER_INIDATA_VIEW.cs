/*
 * Menu entry whose ExecuteCreatPage builds the page action registered for TeIniDataEntryAction
 * through ObjectFactory and opens it through ExecuteMDI rather than ExecuteModal.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;

using Galbenia.Windows.Controls;


using CarpaClient.Plug;
using Galbenia.Windows.Common;
using CarpaClient.Teller;

namespace CarpaClient.CreateMenu
{
    /// <summary>
    /// 上日数据
    /// </summary>
    public class LIMIT_TELLER_INIDATA_VIEW : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            var view = ObjectFactory.Create<PageAction>(typeof(TeIniDataEntryAction));

            view.ExecuteMDI();
        }
    }
}
