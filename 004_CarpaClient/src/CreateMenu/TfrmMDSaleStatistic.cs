/*
 * Sets up a store-filtered input page with the brand unit, mentype "3" on the store selector and
 * page type 7, and opens FrmMDSaleStatistic on Ok. The store id and name are blanked for an
 * mdtypeid of "" or "00000", and otherwise passed on as menid and menname. The current user is
 * added as operator.
 */
using System;
using System.ComponentModel;
using Carpa.Collections;
using Galbenia.Windows.Common;
using CarpaClient.Common;
using CarpaClient.Report;
using CarpaClient;
using CarpaClientScheme.Input;

namespace CarpaClient.CreateMenu
{

    class TfrmMDSaleStatistic : BaseMenu
    {
        #region ICreateMenu 成员

        public override void ExecuteCreatPage()
        {
            var action = new InputSpecialPageAction();
            var mode = new InputMode() { DataMode = InputDataMode.InputHelperByControl };
            mode.Units.Add(InputUnit.pp);
            mode.Lable.Add(InputUnit.yj);
            action.Form.Mdtype.Mode = Tc.GraspSelectorManager.FindSelector(action.Form.Mdtype.TypeName, action.Form.Mdtype.ModeName);
            // Puts mentype "3" into the Param of the selector mode found on the line above, so
            // that assignment must stay first.
            action.Form.Mdtype.Mode.Param["mentype"] = "3";
            action.PageParams["mode"] = mode;
            action.PageParams["type"] = 7;
            action.Form.Ok += delegate(object sender1, CancelEventArgs e1)
            {
                IHashObject result = action.result;
            	var frm = new FrmMDSaleStatistic();
            	result["menname"] = ((result.GetValue<string>("mdtypeid") == "") || (result.GetValue<string>("mdtypeid") == "00000")) ? "" : result.GetValue<string>("mdfullname");
                // menid follows the same test as menname, so the two are either both empty or both
                // taken from the chosen store.
                result["menid"] = ((result.GetValue<string>("mdtypeid") == "") || (result.GetValue<string>("mdtypeid") == "00000")) ? "" : result.GetValue<string>("mdtypeid");
                result["operator"] = UserInfo.UserID;
            	result.CopyTo(frm.PageParams);
            	frm.ExecuteMDI();
            };
            action.ExecuteModal();
        }



        #endregion
    }
}
