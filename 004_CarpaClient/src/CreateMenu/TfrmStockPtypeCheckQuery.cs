/*
 * Opens StockCheckQuery directly with no input page and no parameters, unlike TfrmCheckQuery,
 * which first sets pdmode to "PY".
 */
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using CarpaClient.Common;
using CarpaClient.Report;
using CarpaClient;
using CarpaClientScheme.Input;

namespace CarpaClient.CreateMenu
{
    class TfrmStockPtypeCheckQuery : BaseMenu
    {
        #region ICreateMenu 成员

        public override void ExecuteCreatPage()
        {
            var action = new StockCheckQuery();
            action.ExecuteMDI();
        }
        #endregion
    }
}
