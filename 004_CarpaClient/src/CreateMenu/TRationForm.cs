/*
 * Defines two menu entries that each collect query conditions in a modal InputOrderPageAction
 * dialog and then open a bill page in MDI with those conditions. TApplyGoodsForm asks for date1,
 * ktype and etype and opens ApplyGoodsAction in mode "0". TRationManage1 also asks for ktype2 and
 * opens RationManageAction in mode "1". In both, the Loaded handler adjusts the Ptype selector and
 * the labels, and the Ok handler copies action.result into the new page's PageParams.
 */
using System.Windows;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using CarpaClient.Common;
using CarpaClient.Report;
using CarpaClient.Tc;
using CarpaClient;
using CarpaClientScheme.Input;
using CarpaServer.Report.Proxy;
using GraspControls;
using GraspControls.Tc;
using SelneFen.Report;
namespace CarpaClient.CreateMenu
{
    /// <summary>
    /// CreateMenu TApplyGoodsForm 要货单
    /// </summary>
    class TApplyGoodsForm : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            var action = new InputOrderPageAction();
            var inputMode = new InputMode();
            inputMode.DataMode = InputDataMode.query;
            inputMode.Units.Add(InputUnit.date1);           //订单日期
            inputMode.Units.Add(InputUnit.ktype);
            inputMode.Units.Add(InputUnit.etype);         //经手人
            // The InputMode stored under "mode" carries the chosen input units and the query data
            // mode to the dialog.
            action.PageParams["mode"] = inputMode;

            // Runs once the form is loaded: the Ptype selector's mode is resolved from its own
            // TypeName and ModeName and then gains the isgift unit, and the selector labels are
            // set.
            action.Form.Loaded += (sender, e) => {

                //商品构成
                GraspXWSelectorEdit PtypeEdit = action.Form.FindControl<GraspXWSelectorEdit>("Ptype");
                PtypeEdit.Mode = GraspSelectorManager.FindSelector(PtypeEdit.TypeName, PtypeEdit.ModeName);
                PtypeEdit.Mode.Units.Add(SelectorUnit.isgift);

                action.Form.FindControl<GraspXWSelectorEdit>("Ktype").Label = "要货仓库";
                action.Form.FindControl<GraspXWSelectorEdit>("Etype").Label = "经 手 人";
            };
            action.Form.Ok += (sender1, e1) =>
            {
                // action.result holds the conditions entered in the dialog. The keys set below are
                // written after it is assigned, so they take precedence over values with the same
                // names.
                IHashObject returnRowData = action.result;
                var workPage = new ApplyGoodsAction();
                workPage.PageParams = returnRowData;
                workPage.PageParams["mode"] = "0";      //表示 添加
                workPage.PageParams["operator"] = UserInfo.UserID;
                workPage.PageParams["ktypeid2"] = "00000";  //必须,否则会报异常 

                workPage.ExecuteMDI();
            };
            // Both handlers are attached before ExecuteModal, so they are in place when the dialog
            // loads and when it closes with Ok.
            action.ExecuteModal();
        }

    }
    /// <summary>
    /// CreateMenu TRationManage1  配货单
    /// </summary>
    class TRationManage1 : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            var action = new InputOrderPageAction();
            var inputMode = new InputMode();
            inputMode.DataMode = InputDataMode.query;
            inputMode.Units.Add(InputUnit.date1);         //订单日期
            inputMode.Units.Add(InputUnit.ktype2);
            inputMode.Units.Add(InputUnit.ktype);
            inputMode.Units.Add(InputUnit.etype);         //经手人
            action.PageParams["mode"] = inputMode;

            action.Form.Loaded += (sender, e) =>
            {
                //商品构成
                GraspXWSelectorEdit PtypeEdit = action.Form.FindControl<GraspXWSelectorEdit>("Ptype");
                PtypeEdit.Mode = GraspSelectorManager.FindSelector(PtypeEdit.TypeName, PtypeEdit.ModeName);
                PtypeEdit.Mode.Units.Add(SelectorUnit.isgift);

                action.Form.FindControl<GraspXWSelectorEdit>("Ktype2").Label = "配送仓库";
                action.Form.FindControl<GraspXWSelectorEdit>("Ktype").Label = "要货仓库";
                action.Form.FindControl<GraspXWSelectorEdit>("Etype").Label = "经 手 人";
                
            };

            // Same flow as TApplyGoodsForm, but mode "1" is passed and ktypeid2 is not set here,
            // since ktype2 is one of this dialog's own input units.
            action.Form.Ok += (sender1, e1) =>
            {
                IHashObject returnRowData = action.result;
                var workPage = new RationManageAction();
                workPage.PageParams = returnRowData;
                workPage.PageParams["mode"] = "1";  //表示 配货
                workPage.PageParams["operator"] = UserInfo.UserID;
                workPage.ExecuteMDI();
            };
            action.ExecuteModal();
        }
        
    }
}
