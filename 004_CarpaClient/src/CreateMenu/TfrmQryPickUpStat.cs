/*
 * Opens a pick-up statistics report. The menu's ExecuteParam gives a mode string that picks the
 * form type and is passed on as cmode. The modal form uses warehouse, staff and bill-number
 * inputs. Its staff and department selectors use cloned modes with AREA removed. On Ok, the chosen
 * staff id is stored in sztypeid, and etypeid is replaced by its parent id before the report
 * opens.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using Carpa.Collections;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using CarpaClient;
using CarpaClient.Report;
using CarpaClient.Common;
using CarpaClient.Tc;
using GraspControls.Tc;
using CarpaClientScheme.Input;

using SelneFen.Report;
namespace CarpaClient.CreateMenu
{
    class TfrmQryPickUpStat : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            string nMode = this.ExecuteParam.GetValue<string>("mode");

            InputSpecialPageAction formAction = new InputSpecialPageAction();

            formAction.Form.BaseTypePanel.Caption = "条件查询";

            // AREA is removed from the Clone() result and not from the selector returned by
            // FindSelector.
            var val = GraspSelectorManager.FindSelector(formAction.Form.Etype.TypeName, formAction.Form.Etype.ModeName).Clone();
            val.Units.Remove(SelectorUnit.AREA);
            formAction.Form.Etype.Mode = val;

            var val1 = GraspSelectorManager.FindSelector(formAction.Form.Dtype.TypeName, formAction.Form.Dtype.ModeName).Clone();
            val1.Units.Remove(SelectorUnit.AREA);
            formAction.Form.Dtype.Mode = val1;

            InputMode mode = new InputMode();
            mode.DataMode = InputDataMode.BackEndDate;
            mode.Units.Add(InputUnit.Ktype);
            mode.Units.Add(InputUnit.Etype);
            mode.Units.Add(InputUnit.Billid);          
            mode.Lable.Add(InputUnit.StartingPoint);
            mode.BillMode = InputBillMode.UI;

            formAction.PageParams["mode"] = mode;
            // A mode of "p" gives form type 12. Any other value, including null, gives 4.
            formAction.PageParams["type"] = nMode == "p" ? 12 : 4;
            formAction.Form.Ptype.ModeName = "palltypemodenoall";
            formAction.Form.Ok += (sender1, e1) =>
            {
                IHashObject result = formAction.result;

                QryPickUpStat action = new QryPickUpStat();
                result["cmode"] = nMode;
                var nStr = result.GetValue<string>("etypeid");
                // The full chosen staff id is kept in sztypeid, because the next line replaces
                // etypeid with the id that ReportCommon.GetParentId returns.
                result["sztypeid"] = nStr;
                result["etypeid"] = ReportCommon.GetParentId(nStr);
                result["operator"] = UserInfo.UserID;
                action.PageParams = result;
                action.ExecuteMDI();
            };

            formAction.ExecuteModal();
        }
    }
}
