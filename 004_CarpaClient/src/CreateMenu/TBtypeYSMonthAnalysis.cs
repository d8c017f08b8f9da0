/*
 * Builds a special input dialog with a business-unit selector extended by a Kind unit and a region
 * selector in the rtypeclass mode. On Ok, the result is copied into a Report.BtypeYSMonthAnalysis
 * page. The page also gets a parid derived from the chosen business unit and the current user's
 * ID, then opens as an MDI child.
 */
using System;
using System.Collections.Generic;
using GraspControls.Tc;
using CarpaClient.Common;
using Galbenia.Windows.Controls;
using CarpaClient.Tc;
using CarpaClient;

namespace CarpaClient.CreateMenu
{
    class TBtypeYSMonthAnalysis : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            InputSpecialPageAction action = new InputSpecialPageAction();
          
            action.Form.Btype.Mode = GraspSelectorManager.FindSelector("btype", "balltypemode").Clone();
            action.Form.Btype.Mode.Units.Add(SelectorUnit.Kind);
            action.Form.FindControl<GraspControls.GraspXWSelectorEdit>("Rtype").Label = "地区全名";
            CarpaClientScheme.Input.InputMode tempInputMode = new CarpaClientScheme.Input.InputMode();
            tempInputMode.Units.Add(CarpaClientScheme.Input.InputUnit.BType);
            tempInputMode.Units.Add(CarpaClientScheme.Input.InputUnit.RType);
            tempInputMode.ModeName["Rtype"] = "rtypeclass";
            action.PageParams["mode"] = tempInputMode;
            action.PageParams["type"] = 9;
            action.Form.Ok += (sender1, e1) =>
            {
                var queryParam = action.result;
                Report.BtypeYSMonthAnalysis page = new Report.BtypeYSMonthAnalysis();
                queryParam.CopyTo(page.PageParams);


                string btypeid = page.PageParams.GetValue<string>("btypeid");
                string parid = btypeid;

                // sonnum for the chosen business unit is read from the base-info cache as an
                // object; int.Parse throws if its string form is not an integer.
                int btypesonnum = int.Parse(AppUtilsClient.GetBaseInfoCacheKeyValue("btype", btypeid, "sonnum").ToString());
                // A unit with no children is replaced by its parent, found by dropping the last
                // five characters: btypeid "0000100002" with sonnum 0 gives parid "00001". An ID
                // of five characters or fewer falls back to "00000", and a unit with children
                // keeps its own ID.
                if (btypesonnum == 0)
                {
                    parid = btypeid.Length > 5 ? btypeid.Substring(0, btypeid.Length - 5) : "00000";
                }

                // parid and operator are written after CopyTo, so they go only into the page's
                // parameters.
                page.PageParams["parid"] = parid;      
                page.PageParams["operator"] = CarpaClient.UserInfo.UserID;
                page.ExecuteMDI();

            };
            action.ExecuteModal();
        }
    }    
}
