/*
 * Opens a filter dialog for a purchase detail report and, after the user confirms, opens
 * BuyDetailColletPtype with the entered values. ExecuteCreatPage fills an InputMode with the
 * inputs to ask for and the ones to show in the title, and passes it to the action under "mode".
 * It then attaches the Ok handler and only after that shows the dialog.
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
    class TBuyDetail_Ptype : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            InputBasePageAction action = new InputBasePageAction();
            var mode = new InputMode
            {

                DataMode = InputDataMode.MultiTypeMode,
                //记录需要输入的项
                Units = { InputUnit.Ptype, InputUnit.Btype, InputUnit.Ktype, InputUnit.Dtype, InputUnit.Datetime, InputUnit.BillCode },
                ModeName = { { "Rtype", "rtypeclass" } },
                BillMode = InputBillMode.Ordinary,
                //需要在标题显示的项
                Lable = { InputUnit.Title, InputUnit.Btype, InputUnit.Ktype, InputUnit.Dtype, InputUnit.Datetime, InputUnit.Ptype, InputUnit.BillCode }
            };
            action.PageParams["mode"] = mode;
            action.Form.Ok += (sender1, e1) =>
            {
                // The dialog's result object itself becomes the report's parameters, with fixed
                // mode and flag values and the current user added.
                IHashObject para = action.result;
                para["mode"] = "I";
                para["flag"] = "P";
                para["operatorid"] = UserInfo.UserID;
                new BuyDetailColletPtype
                {
                    PageParams = para
                }.ExecuteMDI();
            };
            action.ExecuteModal();
        }
    }
}
