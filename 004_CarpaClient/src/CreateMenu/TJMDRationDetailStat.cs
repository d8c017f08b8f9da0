/*
 * Opens a modal special input page for choosing a delivery warehouse, a requesting store and
 * products. When it is confirmed, the chosen values become the parameters of a JMDRationDetailStat
 * report opened as an MDI page. The store fields are left as empty strings unless a real store id
 * was picked, and the report is set to "stat" mode for the current user.
 */
namespace CarpaClient.CreateMenu
{
    using CarpaClient.Common;
    using CarpaClient.Report;
    using CarpaClient.Tc;
    using Carpa.Collections;
    using Galbenia.Windows.Controls;
    using Galbenia.Windows.Common;
    using CarpaClient;
    using CarpaClientScheme.Input;
    using System.ComponentModel;
    using System.Windows;

    internal class TJMDRationDetailStat : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            InputSpecialPageAction action = new InputSpecialPageAction();
            action.Form.Ktype.Label = "配送仓库";
            action.Form.Mdtype.Label = "要货门店";
            // The product selector is resolved by its type and mode names, so that unit A can be
            // added to that selector's unit list.
            action.Form.Ptype.Mode = GraspSelectorManager.FindSelector(action.Form.Ptype.TypeName, action.Form.Ptype.ModeName);
            action.Form.Ptype.Mode.Units.Add(GraspControls.Tc.SelectorUnit.A);
            action.Form.Mdtype.Mode = GraspSelectorManager.FindSelector(action.Form.Mdtype.TypeName, action.Form.Mdtype.ModeName);
            action.Form.Mdtype.Mode.Param["mentype"] = "1,2";
            InputMode mode = new InputMode();
            mode.DataMode = InputDataMode.Value;
            mode.Units.Add(InputUnit.Ptype);
            mode.Units.Add(InputUnit.Ktype);
            mode.Lable.Add(InputUnit.Pubkey);
            mode.Lable.Add(InputUnit.Ptype);
            mode.Lable.Add(InputUnit.Ktype);
            action.PageParams["mode"] = mode;
            action.PageParams["type"] = 11;
            action.Form.Ok += delegate (object sender1, CancelEventArgs e1) {
                IHashObject tempValues = action.result;
                // Worked case: an mdtypeid of "00000" or "" gives menname and menid of "", while
                // an mdtypeid of "0001" gives that store's mdfullname and the id "0001".
                tempValues["menname"] = (tempValues.GetValue<string>("mdtypeid") == "") || (tempValues.GetValue<string>("mdtypeid") == "00000") ? "" : tempValues.GetValue<string>("mdfullname");
                tempValues["menid"] = (tempValues.GetValue<string>("mdtypeid") == "") || (tempValues.GetValue<string>("mdtypeid") == "00000") ? "" : tempValues.GetValue<string>("mdtypeid");
                JMDRationDetailStat tempAction = new JMDRationDetailStat();
                tempAction.PageParams = tempValues;
                tempAction.PageParams["mode"] = "stat";
                tempAction.PageParams["operator"] = UserInfo.UserID;
                tempAction.PageParams["flag"] = 0;
                tempAction.PageParams["sztypeid"] = "00000";
                tempAction.ExecuteMDI();
            };
            action.ExecuteModal();
        }
    }
}
