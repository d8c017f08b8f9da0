/*
 * Opens a filter dialog for a sales statistics report grouped by unit and, on confirmation, opens
 * GoodsSaleBtypeStat with the entered goods, unit, warehouse and date. The dialog asks for these
 * four items and shows them in its title, plus a title label, in sale bill mode.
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
    class TSaleQuery_Btype : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            InputBasePageAction action = new InputBasePageAction();
            var mode = new InputMode
            {
                DataMode = InputDataMode.MultiTypeMode,
                //记录需要输入的项
                Units = { InputUnit.Ptype, InputUnit.Btype, InputUnit.Ktype, InputUnit.Datetime },
                BillMode = InputBillMode.Sale,
                //需要在标题显示的项
                Lable = { InputUnit.Title, InputUnit.Ptype, InputUnit.Btype, InputUnit.Ktype, InputUnit.Datetime }
            };
            action.PageParams["mode"] = mode;
            action.Form.Ok += (sender1, e1) =>
            {
                IHashObject para = action.result;
                // Region and department are not asked for, so their ids are fixed to "00000"; mode
                // "O" and typeMode BtypeSaleOrder are also fixed.
                para["rtypeid"] = "00000";
                para["dtypeid"] = "00000";
                para["mode"] = "O";
                para["typeMode"] = TypeMode.BtypeSaleOrder;
                para["operator"] = UserInfo.UserID;
                new GoodsSaleBtypeStat
                {
                    PageParams = para
                }.ExecuteMDI();
            };
            action.ExecuteModal();
        }
    }
}
