/*
 * Opens report windows from menu entries. Most classes here follow the same sequence in
 * ExecuteCreatPage. They build an input form action and describe its fields with an InputMode
 * (Units plus Lable entries) stored under PageParams["mode"]. They then attach an Ok handler and
 * show the form modally. When the user confirms, the handler copies the form's result into a new
 * report action's PageParams, overwrites or adds fixed keys, sets "operator" to the current user
 * id and opens the report with ExecuteMDI. TBuyOrderQueryDly skips the form and opens its report
 * directly with preset parameters.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Input;
using System.Windows.Media.Animation;
using System.ComponentModel;
using Galbenia.Windows.Controls;
using Carpa;
using Carpa.Collections;
using CarpaClientScheme.Input;
using CarpaClient.Tc;
using CarpaClient.Report;
using CarpaClient.Common;
using GraspControls;
using InputMode = CarpaClientScheme.Input.InputMode;

namespace CarpaClient.CreateMenu {
    /// <summary>
    /// Condition form for QryDataBuyOrderDetail; unlike TBuyOrderDly it also shows the
    /// QueryByJHDate and IsAudit fields and sends no "finished" or "sztypeid" keys.
    /// </summary>
    class TBuyOrderDetail : BaseMenu {
        public override void ExecuteCreatPage() {
            InputBasePageAction queryPageAction = new InputBasePageAction();
            queryPageAction.Form.Etype.Label = "经手人";
            InputMode queryMode = new InputMode();
            queryMode.DataMode = InputDataMode.Query;
            queryMode.Units.Add(InputUnit.Owner);
            // The product selector mode is looked up by the editor's own TypeName and ModeName;
            // the "mentype" parameter below is written into whatever object this lookup returns.
            queryPageAction.Form.Ptype.Mode = GraspSelectorManager.FindSelector(queryPageAction.Form.Ptype.TypeName, queryPageAction.Form.Ptype.ModeName);

            // Only when SysData.MenType is exactly 1 is "mentype" set; for any other value the
            // selector's Param keeps whatever it already held.
            if (CarpaClient.SysData.MenType == 1) {
                queryPageAction.Form.Ptype.Mode.Param["mentype"] = "1";
            }
            queryMode.Units.Add(InputUnit.Business);
            queryMode.Units.Add(InputUnit.Store);
            queryMode.Units.Add(InputUnit.Material);
            queryMode.Lable.Add(InputUnit.Query);
            // The form reads its field layout from this key, so the InputMode must be fully filled
            // in before it is stored and the form is shown.
            queryPageAction.PageParams["mode"] = queryMode;
            queryPageAction.Form.QueryByJHDate.IsVisible = true;
            queryPageAction.Form.IsAudit.IsVisible = true;
            // The handler is attached before ExecuteModal, so confirming the form starts the
            // report; e1 is never set to cancel, so confirmation always proceeds.
            queryPageAction.Form.Ok += (object sender1, CancelEventArgs e1) => {
                QryDataBuyOrderDetail action = new QryDataBuyOrderDetail();
                IHashObject values = queryPageAction.result;
                // Form values are copied first and the fixed keys are written afterwards, so
                // "vchtype" and "operator" replace any same-named values the form returned.
                values.CopyTo(action.PageParams);
                string mode = ExecuteParam.GetValue<string>("mode");
                // The menu's own "mode" parameter picks the voucher type: "b" gives 7, while any
                // other string, including a missing one, gives 8.
                action.PageParams["vchtype"] = mode == "b" ? 7 : 8;
                action.PageParams["operator"] = CarpaClient.UserInfo.UserID;
                action.ExecuteMDI(); 
            };
            // Shows the condition form; the report window only opens from inside the Ok handler.
            queryPageAction.ExecuteModal();
        }
    }
    /// <summary>
    /// Condition form for QryDataOrderStatistics, built with the same units and selector handling
    /// as TBuyOrderDetail but with a TBuyOrderDlyCondFormAction and without the extra visible
    /// fields.
    /// </summary>
    class TBuyOrderDly : BaseMenu {
        public override void ExecuteCreatPage() {
            TBuyOrderDlyCondFormAction queryPageAction = new TBuyOrderDlyCondFormAction();
            InputMode queryMode = new InputMode();
            queryMode.DataMode = InputDataMode.Query;
            queryMode.Units.Add(InputUnit.Owner);
            queryPageAction.Form.Ptype.Mode = GraspSelectorManager.FindSelector(queryPageAction.Form.Ptype.TypeName, queryPageAction.Form.Ptype.ModeName);

            if (CarpaClient.SysData.MenType == 1) {
                queryPageAction.Form.Ptype.Mode.Param["mentype"] = "1";
            }
            queryMode.Units.Add(InputUnit.Business);
            queryMode.Units.Add(InputUnit.Store);
            queryMode.Units.Add(InputUnit.Material);
            queryMode.Lable.Add(InputUnit.Query);
            queryPageAction.PageParams["mode"] = queryMode;
            queryPageAction.Form.Ok += (object sender1, CancelEventArgs e1) => {
                QryDataOrderStatistics action = new QryDataOrderStatistics();
                IHashObject values = queryPageAction.result;
                values.CopyTo(action.PageParams);
                string mode = ExecuteParam.GetValue<string>("mode");
                action.PageParams["vchtype"] = mode == "b" ? 7 : 8;
                // These two keys are always sent as an empty string and 0, whatever the form
                // returned for them.
                action.PageParams["sztypeid"] = "";
                action.PageParams["finished"] = 0;
                action.PageParams["operator"] = CarpaClient.UserInfo.UserID;
                action.ExecuteMDI();
            };
            queryPageAction.ExecuteModal();
        }
    }
    /// <summary>
    /// Opens QryDataOrderQuery at once with a fully preset parameter set and no condition form.
    /// </summary>
    class TBuyOrderQueryDly : BaseMenu {
        public override void ExecuteCreatPage() {
            QryDataOrderQuery action = new QryDataOrderQuery();
            // The voucher type here comes from the menu's "flag" parameter, not "mode"; "b" gives
            // 7, anything else gives 8, and the same flag is passed on unchanged.
            string mode = ExecuteParam.GetValue<string>("flag");
            action.PageParams["vchtype"] = mode == "b" ? 7 : 8;
            // Here "mode" holds the string "L", not an InputMode, because this key goes straight
            // to the report action.
            action.PageParams["mode"] = "L";
            action.PageParams["begindate"] = "";
            action.PageParams["enddate"] = "";
            action.PageParams["sztypeid"] = "";
            action.PageParams["ptypeid"] = "";
            // These identifiers are passed as the literal "00000", and the dates and other ids as
            // empty strings, since no form collects them.
            action.PageParams["btypeid"] = "00000";
            action.PageParams["etypeid"] = "00000";
            action.PageParams["ktypeid"] = "00000";
            action.PageParams["finished"] = 0;
            action.PageParams["operator"] = CarpaClient.UserInfo.UserID;
            action.PageParams["flag"] = mode;
            action.ExecuteMDI();
        }
    }
    /// <summary>
    /// Condition form for QrySaleOrderProductionStatistics; the voucher type is fixed at 8 and does
    /// not depend on any menu parameter.
    /// </summary>
    class TfrmSaleOrderProdCount : BaseMenu {
        public override void ExecuteCreatPage() {
            InputBasePageAction queryPageAction = new InputBasePageAction();
            // The BatchBillClear unit below is added to the Clone() result, not to the object
            // FindSelector returned directly.
            queryPageAction.Form.Ptype.Mode = GraspSelectorManager.FindSelector("ptype", "palltypemode").Clone();
            queryPageAction.Form.Ptype.Mode.Units.Add(GraspControls.Tc.SelectorUnit.BatchBillClear);
            queryPageAction.Form.Etype.Label = "经手人";
            InputMode queryMode = new InputMode();
            queryMode.DataMode = InputDataMode.Query;
            queryMode.Units.Add(InputUnit.Owner);
            queryMode.Units.Add(InputUnit.Business);
            queryMode.Units.Add(InputUnit.Store);
            queryMode.Units.Add(InputUnit.Material);
            queryMode.Lable.Add(InputUnit.Query);
            queryPageAction.PageParams["mode"] = queryMode;
            queryPageAction.Form.Ok += (object sender1, CancelEventArgs e1) => {
                QrySaleOrderProductionStatistics action = new QrySaleOrderProductionStatistics();
                IHashObject values = queryPageAction.result;
                values.CopyTo(action.PageParams);
                action.PageParams["vchtype"] = 8;
                action.PageParams["finished"] = 0;
                action.PageParams["operator"] = CarpaClient.UserInfo.UserID;
                action.ExecuteMDI();
            };
            queryPageAction.ExecuteModal();
        }
    }
    /// <summary>
    /// Chooses one of four form layouts for QryDataVchStat from the menu's "lvchtype" value; every
    /// layout sends that same value on as "vchtype".
    /// </summary>
    class TfrmQryDataVchStat : BaseMenu {
        public override void ExecuteCreatPage() {
            int vchtype = ExecuteParam.GetValue<int>("lvchtype");
            // There is no default branch, so a vchtype other than 16, 17, 21, 14, 9, 57, 126 or
            // 139 opens nothing.
            switch (vchtype) { 
                case 16:
                case 17:
                case 21:
                    {
                        InputBasePageAction queryPageAction = new InputBasePageAction();
                        // The Ktype control is fetched by name to relabel it;
                        // FindControl<GraspXWSelectorEdit> must find a control with this name, or
                        // the Label assignment fails.
                        queryPageAction.Form.FindControl<GraspXWSelectorEdit>("Ktype").Label = "出库仓库";
                        InputMode queryMode = new InputMode();
                        queryMode.DataMode = InputDataMode.Query;
                        queryMode.Units.Add(InputUnit.Store);
                        queryMode.Units.Add(InputUnit.Material);
                        // Only this layout adds ConQuery, both as a unit and as a label.
                        queryMode.Units.Add(InputUnit.ConQuery);
                        queryMode.Lable.Add(InputUnit.Query);
                        queryMode.Lable.Add(InputUnit.Store);
                        queryMode.Lable.Add(InputUnit.Material);
                        queryMode.Lable.Add(InputUnit.ConQuery);
                        queryPageAction.PageParams["mode"] = queryMode;
                        queryPageAction.Form.Ok += (object sender1, CancelEventArgs e1) => {
                            QryDataVchStat action = new QryDataVchStat();
                            IHashObject values = queryPageAction.result;
                            values.CopyTo(action.PageParams);
                            action.PageParams["ptypeid"] = "00000";
                            // The lambda captures vchtype, so the report gets the same number that
                            // chose this branch, for example 17 stays 17.
                            action.PageParams["vchtype"] = vchtype;
                            action.PageParams["btypeid"] = "00000";
                            action.PageParams["operator"] = CarpaClient.UserInfo.UserID;
                            action.ExecuteMDI();
                        };
                        queryPageAction.ExecuteModal();; 
                    }; break;
                // 14 and 9 share this block; case 57 below builds the same form and the same
                // parameters, including "ktypeid2".
                case 14:
                case 9:{
                        InputBasePageAction queryPageAction = new InputBasePageAction();
                        InputMode queryMode = new InputMode();
                        queryMode.DataMode = InputDataMode.Query;
                        queryMode.Units.Add(InputUnit.Store);
                        queryMode.Units.Add(InputUnit.Material);
                        queryMode.Lable.Add(InputUnit.Query);
                        queryMode.Lable.Add(InputUnit.Store);
                        queryMode.Lable.Add(InputUnit.Material);
                        queryPageAction.PageParams["mode"] = queryMode;
                        queryPageAction.Form.Ok += (object sender1, CancelEventArgs e1) => {
                            QryDataVchStat action = new QryDataVchStat();
                            IHashObject values = queryPageAction.result;
                            values.CopyTo(action.PageParams);
                            action.PageParams["ptypeid"] = "00000";
                            action.PageParams["vchtype"] = vchtype;
                            action.PageParams["btypeid"] = "00000";
                            action.PageParams["ktypeid2"] = "00000";
                            action.PageParams["operator"] = CarpaClient.UserInfo.UserID;
                            action.ExecuteMDI();
                        };
                        queryPageAction.ExecuteModal();
                    }; break;
                case 57:
                    { 
                        InputBasePageAction queryPageAction = new InputBasePageAction();
                        InputMode queryMode = new InputMode();
                        queryMode.DataMode = InputDataMode.Query;
                        queryMode.Units.Add(InputUnit.Store);
                        queryMode.Units.Add(InputUnit.Material);
                        queryMode.Lable.Add(InputUnit.Query);
                        queryMode.Lable.Add(InputUnit.Store);
                        queryMode.Lable.Add(InputUnit.Material);
                        queryPageAction.PageParams["mode"] = queryMode;
                        queryPageAction.Form.Ok += (object sender1, CancelEventArgs e1) => {
                            QryDataVchStat action = new QryDataVchStat();
                            IHashObject values = queryPageAction.result;
                            values.CopyTo(action.PageParams);
                            action.PageParams["ptypeid"] = "00000";
                            action.PageParams["vchtype"] = vchtype;
                            action.PageParams["btypeid"] = "00000";
                            action.PageParams["ktypeid2"] = "00000";
                            action.PageParams["operator"] = CarpaClient.UserInfo.UserID;
                            action.ExecuteMDI();
                        };
                        queryPageAction.ExecuteModal(); 
                    }; break;
                // For these two types the form shows the Atype field with a subject type, sends no
                // "btypeid" key and adds the DisplayClearbutton unit.
                case 126:
                case 139:
                    {
                        InputBasePageAction queryPageAction = new InputBasePageAction();
                        queryPageAction.Form.Atype.Label = "会计科目";
                        // Subject type follows the voucher type: 126 gives 21 and 139 gives 22;
                        // the else-if covers the only two values that can reach this block.
                        if (vchtype == 126) {
                            queryPageAction.Form.Atype.Subjecttype = 21;
                        } else if (vchtype == 139) {
                            queryPageAction.Form.Atype.Subjecttype = 22;
                        }
                        InputMode queryMode = new InputMode();
                        queryMode.DataMode = InputDataMode.Query;
                        queryMode.Units.Add(InputUnit.Business);
                        queryMode.Units.Add(InputUnit.Store);
                        queryMode.Units.Add(InputUnit.Material);
                        queryMode.Units.Add(InputUnit.DisplayClearbutton);
                        queryMode.Lable.Add(InputUnit.Query);
                        queryPageAction.PageParams["mode"] = queryMode;
                        queryPageAction.Form.Ok += (object sender1, CancelEventArgs e1) => {
                            QryDataVchStat action = new QryDataVchStat();
                            IHashObject values = queryPageAction.result;
                            values.CopyTo(action.PageParams);
                            action.PageParams["ptypeid"] = "00000";
                            action.PageParams["vchtype"] = vchtype;
                            action.PageParams["ktypeid2"] = "00000";
                            action.PageParams["operator"] = CarpaClient.UserInfo.UserID;
                            action.ExecuteMDI();
                        };
                        queryPageAction.ExecuteModal();
                    };break;
            }
        }
    }

    /// <summary>
    /// Plain query form with only the Query label; the Ok handler opens TArApDtype with "dtypeid"
    /// cleared to an empty string.
    /// </summary>
    class TArAp_Dtype : BaseMenu {
        public override void ExecuteCreatPage() {
            InputBasePageAction queryPageAction = new InputBasePageAction();
            InputMode queryMode = new InputMode();
            queryMode.DataMode = InputDataMode.Query;
            queryMode.Lable.Add(InputUnit.Query);
            queryPageAction.PageParams["mode"] = queryMode;
            queryPageAction.Form.Ok += (object sender1, CancelEventArgs e1) => {
                TArApDtype action = new TArApDtype();
                IHashObject values = queryPageAction.result;
                values.CopyTo(action.PageParams);
                action.PageParams["dtypeid"] = "";
                action.PageParams["operator"] = CarpaClient.UserInfo.UserID;
                action.ExecuteMDI();
            };
            queryPageAction.ExecuteModal();
        }
    }
    /// <summary>
    /// Same form as TArAp_Dtype, but it opens TArApRtype; it also clears the "dtypeid" key.
    /// </summary>
    class TArAp_Rtype : BaseMenu {
        public override void ExecuteCreatPage() {
            InputBasePageAction queryPageAction = new InputBasePageAction();
            InputMode queryMode = new InputMode();
            queryMode.DataMode = InputDataMode.Query;
            queryMode.Lable.Add(InputUnit.Query);
            queryPageAction.PageParams["mode"] = queryMode;
            queryPageAction.Form.Ok += (object sender1, CancelEventArgs e1) => {
                TArApRtype action = new TArApRtype();
                IHashObject values = queryPageAction.result;
                values.CopyTo(action.PageParams);
                action.PageParams["dtypeid"] = "";
                action.PageParams["operator"] = CarpaClient.UserInfo.UserID;
                action.ExecuteMDI();
            };
            queryPageAction.ExecuteModal();
        }
    }
    /// <summary>
    /// Same form again; it opens TArApEtype and clears "etypeid" rather than "dtypeid".
    /// </summary>
    class TArAp_Etype : BaseMenu {
        public override void ExecuteCreatPage() {
            InputBasePageAction queryPageAction = new InputBasePageAction();
            InputMode queryMode = new InputMode();
            queryMode.DataMode = InputDataMode.Query;
            queryMode.Lable.Add(InputUnit.Query);
            queryPageAction.PageParams["mode"] = queryMode;
            queryPageAction.Form.Ok += (object sender1, CancelEventArgs e1) => {
                TArApEtype action = new TArApEtype();
                IHashObject values = queryPageAction.result;
                values.CopyTo(action.PageParams);
                action.PageParams["etypeid"] = "";
                action.PageParams["operator"] = CarpaClient.UserInfo.UserID;
                action.ExecuteMDI();
            };
            queryPageAction.ExecuteModal();
        }
    }
    /// <summary>
    /// Single-select business form for TArApBtype; the chosen btype id decides the "parid" sent to
    /// the report.
    /// </summary>
    class TArAp_Btype : BaseMenu {
        public override void ExecuteCreatPage() {
            InputBasePageAction queryPageAction = new InputBasePageAction();
            queryPageAction.Form.Btype.Mode = GraspSelectorManager.FindSelector("btype", "balltypemode").Clone();
            // SingleSelect is added to a clone of the "balltypemode" selector, so the form yields
            // a single btypeid for the parid calculation below.
            queryPageAction.Form.Btype.Mode.Units.Add(GraspControls.Tc.SelectorUnit.SingleSelect);
            queryPageAction.Form.FindControl<GraspXWSelectorEdit>("Rtype").Label = "地区全名";
            // This InputMode leaves DataMode at its default instead of setting Query, and adds
            // SaleWay to the units.
            InputMode queryMode = new InputMode();
            queryMode.Units.Add(InputUnit.Business);
            queryMode.Units.Add(InputUnit.SaleWay);
            queryMode.Lable.Add(InputUnit.Business);
            queryPageAction.PageParams["mode"] = queryMode;
            queryPageAction.Form.Ok += (object sender1, CancelEventArgs e1) => {
                TArApBtype action = new TArApBtype();
                IHashObject values = queryPageAction.result;
                values.CopyTo(action.PageParams);

                // parid starts as the selected id; it is kept as is when the cached "sonnum" for
                // that id is non-zero.
                string btypeid = action.PageParams.GetValue<string>("btypeid");
                string parid = btypeid;

                // The cached value is turned into text and parsed; text that is not an integer
                // makes int.Parse throw a FormatException inside the Ok handler, and no report
                // opens.
                int sonnum = int.Parse(CarpaClient.AppUtilsClient.GetBaseInfoCacheKeyValue("btype", btypeid, "sonnum").ToString());
                if (sonnum == 0) {
                    // With sonnum 0 the last five characters are dropped: "0000100002" gives
                    // "00001". An id of five or fewer characters, such as "00001", gives "00000".
                    parid = btypeid.Length > 5 ? btypeid.Substring(0, btypeid.Length - 5) : "00000";
                }
                // The form's own values stay in PageParams from the copy above; "parid" and
                // "operator" are added on top of them.
                action.PageParams["parid"] = parid;
                action.PageParams["operator"] = CarpaClient.UserInfo.UserID;
                action.ExecuteMDI();
            };
            queryPageAction.ExecuteModal();
        }
    }
}
