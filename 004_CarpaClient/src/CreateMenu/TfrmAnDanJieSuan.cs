/*
 * Opens bill-based settlement. A guard stops here unless the BalanceMode system setting is "0". An
 * input page with the yjdp and inputms units then collects conditions, and on Ok they are copied
 * into a new AccordBillBalance page opened with ExecuteMDI.
 */
using System;
using System.ComponentModel;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using CarpaClient.Common;
using CarpaClient.Report;
using CarpaClient;
using CarpaClientScheme.Input;

namespace CarpaClient.CreateMenu
{
    class TfrmAnDanJieSuan : BaseMenu
    {
        #region ICreateMenu 成员

        public override void ExecuteCreatPage()
        {
            // The condition is true whenever BalanceMode is anything other than "0", and it is
            // paired with the message that bill-based settlement is not in use.
            UIUtils.CheckError(((object)SysData.GetSysData("BalanceMode")).ToString() != "0", "系统采用的结算方式不是“按单结算”，不能使用本功能！");

            var action = new InputBasePageAction();
            var mode = new InputMode { DataMode = InputDataMode.InputHelperByControl };
            mode.Units.Add(InputUnit.yjdp);
            mode.Units.Add(InputUnit.inputms);
            mode.Lable.Add(InputUnit.yjdp);
            mode.Lable.Add(InputUnit.inputms);
            action.PageParams["mode"] = mode;
            action.Form.Ok += delegate(object inputsender, CancelEventArgs inpute)
            {
                var frm = new AccordBillBalance();
                var result = action.result;
                result.CopyTo(frm.PageParams);
                frm.ExecuteMDI();
            };
            action.ExecuteModal();
        }

        #endregion
    }
}
