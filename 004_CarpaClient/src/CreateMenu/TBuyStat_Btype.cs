/*
 * Opens a filter dialog for a purchase statistics report grouped by unit and, on confirmation,
 * opens GoodsBuyBtypeStat with the entered filters. The InputMode asks for goods, unit, warehouse
 * and date, and the same items are shown in the title. The Ok handler is attached before
 * ExecuteModal so it is in place when the dialog confirms.
 */
using System.Windows;
using Galbenia.Windows.Controls;
using CarpaClient;
using CarpaClientScheme;
using CarpaClientScheme.Input;
using Carpa.Collections;
using CarpaServer.Common.Proxy;
using CarpaClient.Report;

using SelneFen.Report;
namespace CarpaClient.CreateMenu
{
    class TBuyStat_Btype : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            InputBasePageAction action = new InputBasePageAction();
            var mode = new InputMode
            {
                DataMode = InputDataMode.MultiTypeMode,
                //记录需要输入的项
                Units = {  InputUnit.Ptype, InputUnit.Btype, InputUnit.Ktype, InputUnit.Datetime },
                BillMode = InputBillMode.Ordinary,
                //需要在标题显示的项
                Lable = { InputUnit.Title, InputUnit.Ptype, InputUnit.Btype, InputUnit.Ktype, InputUnit.Datetime }
            };
            action.PageParams["mode"] = mode;
            action.Form.Ok += (sender1, e1) =>
            {
                IHashObject para = action.result;
                // rtypeid and dtypeid are not among the dialog's inputs, so they are filled with
                // the fixed value "00000" before the page opens.
                para["rtypeid"] = "00000";
                para["dtypeid"] = "00000";
                para["mode"] = "I";
                para["typeMode"] = TypeMode.PtypeBuyFlow;
                para["operator"] = UserInfo.UserID;
                new GoodsBuyBtypeStat
                {
                    PageParams = para
                }.ExecuteMDI();
            };
            action.ExecuteModal();
        }
    }
}
