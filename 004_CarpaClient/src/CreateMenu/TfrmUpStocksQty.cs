/*
 * Asks for stock query conditions in a modal page and, on Ok, opens the ErpStockQuery report as an
 * MDI window.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using CarpaClient.Other.SelveLio;
using Galbenia.Windows.Controls;
using CarpaClient;

namespace CarpaClient.CreateMenu
{
    class TfrmUpStocksQty : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            AppUtilsClient.CheckActiveThrowMessage();
            ErpStockQueryQueryAction ac = new ErpStockQueryQueryAction();
            ac.ExecuteModal();
            ac.Form.Ok += (serder,e) =>
                {
                    CarpaClient.Report.ErpStockQuery ac1 = new CarpaClient.Report.ErpStockQuery();  
                    // The query page's own PageParams, not a separate result object, are copied
                    // into the report's parameters.
                    ac.PageParams.CopyTo(ac1.PageParams);
                    ac1.ExecuteMDI();
                };
        }
    }
}
