/*
 * Runs an OperateLogQueryAction and, when its form raises Ok, copies that action's own PageParams
 * into a new OperateLog page opened with ExecuteMDI.
 */
using System;
using Galbenia.Windows.Controls;
using CarpaClient.Common;
using CarpaClient.Other;
using CarpaClient.Report;
using CarpaClientScheme.Input;

namespace CarpaClient.CreateMenu
{
    class TfrmWorkLog : BaseMenu
    {
        #region ICreateMenu 成员
        
        public override void ExecuteCreatPage()
        {
            var queryAction = new OperateLogQueryAction();
            queryAction.ExecuteModal();
            queryAction.Form.Ok += delegate(object querysender, System.ComponentModel.CancelEventArgs query)
            {
                var action = new OperateLog();
                // Copying into the new page's PageParams leaves the log page holding its own
                // PageParams object, separate from the query action's.
                queryAction.PageParams.CopyTo(action.PageParams);
                action.ExecuteMDI();
            };
        }


        #endregion
    }
}
