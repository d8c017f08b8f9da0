/*
 * Opens a filter dialog for a goods sales statistics report and, on confirmation, opens
 * GoodsSaleStat with the entered filters. Region, department, mode and typeMode are set to fixed
 * values. P_Type is asked for in the dialog but is not among the title items.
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
    class TSaleQuery_Ptype : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            InputBasePageAction action = new InputBasePageAction();
            var mode = new InputMode
            {
                DataMode = InputDataMode.MultiTypeMode,
                //记录需要输入的项
                Units = { InputUnit.Ptype, InputUnit.Btype, InputUnit.Ktype, InputUnit.Datetime,InputUnit.P_Type },
                BillMode = InputBillMode.Sale,
                //需要在标题显示的项
                Lable = { InputUnit.Title, InputUnit.Ptype, InputUnit.Btype, InputUnit.Ktype, InputUnit.Datetime }
            };
            action.PageParams["mode"] = mode;
            action.Form.Ok += (sender1, e1) =>
            {
                IHashObject para = action.result;
                para["rtypeid"] = "00000";
                para["dtypeid"] = "00000";
                para["mode"] = "S";
                para["typeMode"] = TypeMode.PtypeSaleOrder;
                para["operator"] = UserInfo.UserID;
                new GoodsSaleStat
                {
                    PageParams = para
                }.ExecuteMDI();
            };
            // The dialog is shown only when FindPopupForm returns null for this form's Url.
            // Otherwise the action is built and its Ok handler attached, but ExecuteModal is not
            // called.
            if (PageManager.FindPopupForm(action.Form.Url) == null)
            {
                action.ExecuteModal();
            }
        }
    }
}
