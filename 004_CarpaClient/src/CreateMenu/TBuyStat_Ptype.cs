/*
 * Opens a filter dialog for a goods purchase statistics report and, on confirmation, opens
 * GoodsBuyStat with the entered goods, unit, warehouse and date filters. The InputMode lists the
 * same four inputs in the dialog and in its title. The Ok handler is attached before ExecuteModal
 * so it exists when the dialog confirms.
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
    class TBuyStat_Ptype : BaseMenu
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
                // Region and department are not inputs here, so their ids get the fixed value
                // "00000"; mode "B" and typeMode PtypeBuyFlow are also fixed.
                para["rtypeid"] = "00000";
                para["dtypeid"] = "00000";
                para["mode"] = "B";
                para["typeMode"] = TypeMode.PtypeBuyFlow;
                para["operator"] = UserInfo.UserID;
                new GoodsBuyStat
                {
                    PageParams = para
                }.ExecuteMDI();
            };
            action.ExecuteModal();
        }
    }

}
