/*
 * Opens a filter dialog for a sales detail report and, on confirmation, opens
 * SaleDetailColletPtype with the entered values. The InputMode asks for goods, unit, warehouse,
 * department, date and bill code in sale bill mode. It maps "Rtype" to "rtypeclass" through
 * ModeName and adds a title label to the displayed items.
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
    class TSaleDetail_Ptype : BaseMenu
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
                BillMode = InputBillMode.Sale,
                //需要在标题显示的项
                Lable = { InputUnit.Title, InputUnit.Btype, InputUnit.Ktype, InputUnit.Dtype, InputUnit.Datetime, InputUnit.Ptype, InputUnit.BillCode }
            };
            action.PageParams["mode"] = mode;
            action.Form.Ok += (sender1, e1) =>
            {
                IHashObject para = action.result;
                // Mode "S" and flag "P" are written onto the dialog's result together with the
                // current user id; that same object becomes the page's parameters.
                para["mode"] = "S";
                para["flag"] = "P";
                para["operatorid"] = UserInfo.UserID;
                new SaleDetailColletPtype
                {
                    PageParams = para
                }.ExecuteMDI();
            };
            action.ExecuteModal();
        }
    }
}
