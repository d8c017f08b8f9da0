/*
 * Runs the same activation check and CheckTypeAction as the plain stock check menu, except that
 * pdmode is set to "PY" before the action runs.
 */
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using CarpaClient.Common;
using CarpaClient.Report;
using CarpaClient;
using CarpaClientScheme.Input;

namespace CarpaClient.CreateMenu
{
    class TfrmStockPtypeCheckPY : BaseMenu
    {
        #region ICreateMenu 成员

        public override void ExecuteCreatPage()
        {
            AppUtilsClient.CheckActiveThrowMessage();
            var action = new CheckTypeAction();
            
            action.PageParams["pdmode"] ="PY";
            action.ExecuteModal();
        }
        #endregion
    }
}
