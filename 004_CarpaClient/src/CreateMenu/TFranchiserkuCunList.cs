/*
 * Collects a store, limited to mentype "1", and a region whose selector gains a KYLB unit. On Ok,
 * it adds list mode, pricemode 1, ucode 0, cmode "N" and the user ID to the dialog result. The
 * result is then used to open a Report.FranchiserkuCun page as an MDI child. Before the page
 * opens, its nPubPrice is set according to a system setting.
 */
using CarpaClient.Common;
using Galbenia.Windows.Controls;
using CarpaClient.Tc;
using GraspControls.Tc;
using Carpa.Collections;
using CarpaClientScheme.Input;
using CarpaServer.Common.Proxy;

namespace CarpaClient.CreateMenu
{
    class TFranchiserkuCunList : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            InputSpecialPageAction action = new InputSpecialPageAction();

         

            action.Form.Mdtype.Label = "加 盟 店";
            action.Form.Mdtype.Mode = GraspSelectorManager.FindSelector(action.Form.Mdtype.TypeName, action.Form.Mdtype.ModeName);
            action.Form.Mdtype.Mode.Param["mentype"] = "1";
            action.Form.Rtype.Mode = GraspSelectorManager.FindSelector(action.Form.Rtype.TypeName, action.Form.Rtype.ModeName);
            action.Form.Rtype.Mode.Units.Add(SelectorUnit.KYLB);
            InputMode tempInputMode = new InputMode();
            tempInputMode.Units.Add(CarpaClientScheme.Input.InputUnit.MDType);
            tempInputMode.Units.Add(CarpaClientScheme.Input.InputUnit.RType);
            action.PageParams["mode"] = tempInputMode;
            action.PageParams["type"] = 11;
            action.Form.Ok += (sender1, e1) =>
            {
                var queryParam = action.result;
                // These keys are written into the dialog result, so they reach the page together
                // with the store and region the user chose.
                queryParam["treeOrList"] = TreeOrList.List;
                queryParam["pricemode"] = 1;
                queryParam["ucode"] = 0;
                queryParam["cmode"] = "N";
                queryParam["operator"] = CarpaClient.UserInfo.UserID;
                
                Report.FranchiserkuCun page = new Report.FranchiserkuCun();

                //控制加盟店进销存报表的单价，如果系统参数启用用户价格即用户价，未启用则用公价。
                if (CarpaClient.SysCon.SysConUserPrice)
                {
                    // nPubPrice is assigned before PageParams and ExecuteMDI, so it is already set
                    // when the page opens. Without the setting it stays fixed at 1.
                    page.nPubPrice = page.GetPubPriceByLimit();
                }
                else
                {
                    page.nPubPrice = 1;
                }
                page.PageParams = queryParam;
                page.ExecuteMDI();
            };
            action.ExecuteModal();
        }
    }
}
