/*
 * Like LIMIT_STORAGE_BALANCE, picks KtypeSelectorForReportAction, or StockStatusInputAction when
 * SysData.IfSType is set, then runs it with ExecuteModal.
 */
using System.Windows;
using CarpaClient.Plug;
using CarpaClient.Stock;
using Galbenia.Windows.Controls;
using CarpaClient.Common;

namespace CarpaClient.CreateMenu
{
    public class LIMIT_STORAGE_DISTRIBUTE:BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            PageAction act = ObjectFactory.Create<PageAction>(typeof(KtypeSelectorForReportAction));
            
            if (SysData.IfSType)
            {
                act = ObjectFactory.Create<PageAction>(typeof(StockStatusInputAction));
            }

            act.PageParams["durl"] = "~/Stock/FactStocksDiscList.gaml";
            act.PageParams["stypeid"] = CarpaClient.MainAction.DefaultStypeId;
            // Unlike the balance menu, this passes the current UserInfo.UserID as etypeid and sets
            // no showkcinfo flag.
            act.PageParams["etypeid"] = UserInfo.UserID;

            act.ExecuteModal();
        }
    }
}
