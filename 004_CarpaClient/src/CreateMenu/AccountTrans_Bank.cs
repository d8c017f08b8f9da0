/*
 * Menu entry that builds the page action registered for Te_AccountInTransitAction, sets its
 * PageParams type to 0 and stypeid to "00001", then opens it through ExecuteModal.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;

using CarpaClient.Plug;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Common;
using CarpaClient.Teller;

namespace CarpaClient.CreateMenu
{
    /// <summary>
    /// 并账（资金调拨）
    /// </summary>
    public class AccountTrans_Bank : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            var view = ObjectFactory.Create<PageAction>(typeof(Te_AccountInTransitAction));
            // Both parameters are set before ExecuteModal, so the page has them when it runs.
            view.PageParams["type"] =0;
            view.PageParams["stypeid"] = "00001";
            view.ExecuteModal();
        }
    }
}
