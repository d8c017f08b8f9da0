/*
 * Runs the activation check from AppUtilsClient and then a CheckTypeAction with no page parameters
 * set; if the check throws, the action is never created.
 */
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using CarpaClient.Common;
using CarpaClient.Report;
using CarpaClient;
using CarpaClientScheme.Input;

namespace CarpaClient.CreateMenu
{
    class TfrmStockPtypeCheck : BaseMenu
    {
        #region ICreateMenu 成员

        public override void ExecuteCreatPage()
        {
            AppUtilsClient.CheckActiveThrowMessage();
            var action = new CheckTypeAction();
            action.ExecuteModal();
        }

       

        #endregion
    }
}
