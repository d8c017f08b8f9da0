/*
 * Chooses the condition action by SysData.IfSType, fills in the list-page parameters and runs it
 * with ExecuteModal.
 */
using CarpaClient.Plug;
using CarpaClient.Stock;
using Galbenia.Windows.Controls;
using CarpaClient.Common;
using System.Windows;
using CarpaClient;
using System.Windows.Browser;
namespace CarpaClient.CreateMenu
{
    public class LIMIT_STORAGE_BALANCE : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            PageAction act = ObjectFactory.Create<PageAction>(typeof(KtypeSelectorForReportAction));
            
            // When IfSType is true, the KtypeSelectorForReportAction just built is discarded and
            // StockStatusInputAction is used. Either way, the same three parameters follow.
            if (SysData.IfSType)
            {
                act = ObjectFactory.Create<PageAction>(typeof(StockStatusInputAction));
            }

            act.PageParams["durl"] = "~/Stock/FactStocksList.gaml";
            act.PageParams["showkcinfo"] = "0";
            act.PageParams["stypeid"] = CarpaClient.MainAction.DefaultStypeId;

            act.ExecuteModal();

        }
    }
}
