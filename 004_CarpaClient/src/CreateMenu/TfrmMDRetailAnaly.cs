/*
 * Collects conditions for a store retail analysis and opens FrmMDRetailAnaly with them. The store
 * selector gets its mode from the selector manager and a mentype of "3", and the page runs with
 * type 7. On Ok the chosen store becomes menname and menid, and the current user is added as
 * operator. The whole result is then copied into the report's PageParams.
 */
using System;
using Carpa.Collections;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using CarpaClient.Common;
using CarpaClient.Report;
using CarpaClient;
using CarpaClientScheme.Input;
using System.ComponentModel;

namespace CarpaClient.CreateMenu
{
    class TfrmMDRetailAnaly : BaseMenu
    {
         #region ICreateMenu 成员

        public override void ExecuteCreatPage()
        {
            var action = new InputSpecialPageAction();
            var mode = new InputMode() { DataMode = InputDataMode.InputHelperByControl };
            mode.Units.Add(InputUnit.pp);
            mode.Lable.Add(InputUnit.yj);
            // The mode must be assigned here first, because the mentype on the next line is
            // written into this looked-up mode's Param.
            action.Form.Mdtype.Mode = Tc.GraspSelectorManager
                .FindSelector(action.Form.Mdtype.TypeName, action.Form.Mdtype.ModeName);
            action.Form.Mdtype.Mode.Param["mentype"] = "3";
            action.PageParams["mode"] = mode;
            action.PageParams["type"] = 7;
            action.Form.Ok += delegate(object sender1, CancelEventArgs e1)
            {
                IHashObject result = action.result;
                
            	var frm = new FrmMDRetailAnaly();
                // An mdtypeid of "" or "00000" gives an empty menname. Any other id passes
                // mdfullname through, so a store id such as "00001" carries that store's full
                // name.
                result["menname"] = ((result.GetValue<string>("mdtypeid") == "") || (result.GetValue<string>("mdtypeid") == "00000"))?"":result.GetValue<string>("mdfullname");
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
