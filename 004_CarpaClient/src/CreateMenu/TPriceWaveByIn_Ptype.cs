/*
 * Opens a filter dialog for a purchase price trend report and, on confirmation, opens
 * PriceWaveByInPtype with the chosen goods and unit. The InputMode uses DetailMode and no bill
 * mode, and asks only for goods and unit.
 */
using System.Windows;
using Galbenia.Windows.Controls;
using CarpaClient;
using CarpaClientScheme;
using CarpaClientScheme.Input;
using Carpa.Collections;
using CarpaServer.Common.Proxy;
using CarpaClient.Report;

namespace CarpaClient.CreateMenu
{
    class TPriceWaveByIn_Ptype : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            InputBasePageAction action = new InputBasePageAction();
            var mode = new InputMode
            {
                DataMode = InputDataMode.DetailMode,
                //记录需要输入的项 
                Units = { InputUnit.Ptype, InputUnit.Btype },
                BillMode = InputBillMode.None,
                //需要在标题显示的项
                Lable = { InputUnit.Ptype, InputUnit.Btype }
            };
            action.PageParams["mode"] = mode;
            action.Form.Ok += (sender1, e1) =>
            {
                IHashObject para = action.result;
                // Only the current user id is added to the dialog's result before it becomes the
                // page's parameters.
                para["operatorid"] = UserInfo.UserID;
                new PriceWaveByInPtype
                {
                    PageParams = para
                }.ExecuteMDI();
            };
            action.ExecuteModal();
        }
    }
}
