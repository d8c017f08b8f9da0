/*
 * Opens frmOutPkuCun in one of three modes read from the menu's "mode" parameter. "CKC" opens it
 * at once with fixed parameters. "CLC" and "CWC" first collect a begin date, product category and
 * product through a list-mode input action. The single cun form instance is created up front and
 * used by whichever branch runs. Any other mode opens nothing.
 */
namespace CarpaClient.CreateMenu
{
    using CarpaClient.Report;
    using Carpa.Collections;
    using CarpaClient.Tc;
    using CarpaClient;
    using CarpaClientScheme.Input;
    using System;
    using System.Collections.Generic;

    internal class TOutPkuCun : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            frmOutPkuCun cun = new frmOutPkuCun();
            // flag is only forwarded in the CKC branch; the CLC/CWC branch does not pass it on.
            int num = base.ExecuteParam.GetValue<int>("flag");
            // The mode is upper-cased, so the comparisons below match regardless of the case used
            // in the menu definition.
            string str = base.ExecuteParam.GetValue<string>("mode").ToUpper();
            if (str != null)
            {
                IHashObject pageParams;
                if (str == "CKC")
                {
                    pageParams = new HashObject();
                    pageParams["flag"] = num;
                    pageParams["mode"] = str;
                    // Instead of user-chosen conditions, CKC sends the fixed ids "00000" for
                    // ptypeid and btypeid and empty begin and end dates.
                    pageParams["ptypeid"] = "00000";
                    pageParams["btypeid"] = "00000";
                    pageParams["begindate"] = string.Empty;
                    pageParams["enddate"] = string.Empty;
                    pageParams["operator"] = UserInfo.UserID;
                    cun.PageParams = pageParams;
                    cun.ExecuteMDI();
                    return;
                }
                if ((str == "CLC") || (str == "CWC"))
                {
                    InputBasePageAction action = new InputBasePageAction();
                    action.Form.Ptype.Mode = GraspSelectorManager.FindSelector(action.Form.Ptype.TypeName, action.Form.Ptype.ModeName);
                    // Finance_Ptype is added to the object FindSelector returned, which was just
                    // assigned to the Ptype field.
                    action.Form.Ptype.Mode.Units.Add(GraspControls.Tc.SelectorUnit.Finance_Ptype);
                    InputMode mode = new InputMode();
                    mode.DataMode = InputDataMode.List;
                    mode.Units.Add(InputUnit.Dtlbegindate);
                    mode.Units.Add(InputUnit.Pcatid);
                    mode.Lable.Add(InputUnit.Ptypeid);
                    action.PageParams["mode"] = mode;
                    action.Form.Ok += (sender1, e1) => 
                    {
                        // The lambda reassigns the captured pageParams local, then the condition
                        // result becomes cun's parameters. mode is the upper-cased string, so the
                        // form sees "CLC" or "CWC".
                        pageParams = action.result;
                        cun.PageParams = pageParams;
                        cun.PageParams["mode"] = str;
                        cun.PageParams["operator"] = UserInfo.UserID;
                        cun.ExecuteMDI();
                    };
                    action.ExecuteModal();
                }
            }
        }
    }
}
