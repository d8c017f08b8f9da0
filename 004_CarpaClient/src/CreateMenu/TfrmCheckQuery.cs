/*
 * Opens StockCheckQuery directly, with no input page, after setting pdmode to "PY";
 * TfrmStockPtypeCheckQuery opens the same action without that key.
 */
using Galbenia.Windows.Controls;
using CarpaClient.Common;
using CarpaClient.Report;
using CarpaClientScheme.Input;

namespace CarpaClient.CreateMenu
{
    class TfrmCheckQuery : BaseMenu
    {
        #region ICreateMenu 成员

        public override void ExecuteCreatPage()
        {
            var action = new StockCheckQuery();
            action.PageParams["pdmode"] ="PY";
            action.ExecuteMDI();
        }
        #endregion
    }
}
