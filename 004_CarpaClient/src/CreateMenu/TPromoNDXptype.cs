/*
 * Opens a promotion-by-goods report from a modal base-input form. Before the form is shown, the
 * goods, customer and warehouse selectors get their labels and search modes, and an InputMode
 * lists which units to show and label. On Ok, the form result gets a fixed cmode, a shortened
 * goods id in fitptypeid and the operator. It is then passed to a PromoNDXPtype report, with the
 * menu's ExecuteParam copied on top, and the report is opened with ExecuteMDI.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using Carpa.Collections;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using CarpaClientScheme;
using CarpaClientScheme.Input;
using CarpaClientScheme.Report;
using CarpaClient;
using CarpaClient;
using CarpaClient.Report;
using GraspControls;
using CarpaClient.Common;

using SelneFen.Report;
namespace CarpaClient.CreateMenu
{
    class TPromoNDXptype : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            InputBasePageAction formAction = new InputBasePageAction();

            formAction.Form.Ptype.Label = "商品";
            // The mode names choose which selector mode each field uses. All three use a
            // "nosearch" variant.
            formAction.Form.Ptype.ModeName = "pnosearch";
            formAction.Form.Ptype.LabelAlignLength = 4;
            formAction.Form.Btype.Label = "适用客户";
            formAction.Form.Btype.ModeName = "bnosearch";
            formAction.Form.Ktype.Label = "适用仓库";
            formAction.Form.Ktype.ModeName = "knosearch";
            formAction.Form.DataPanel.Caption = "促销日期选择";
            InputMode mode = new InputMode();
            mode.DataMode = InputDataMode.BackEndDate;
            mode.Units.Add(InputUnit.Ktype);
            mode.Units.Add(InputUnit.Btype);
            mode.Units.Add(InputUnit.Ptype);
            // Lable lists the units that get labels, and it starts with StartingPoint. Units lists
            // the selectors that are shown.
            mode.Lable.Add(InputUnit.StartingPoint);
            mode.Lable.Add(InputUnit.Btype);
            mode.Lable.Add(InputUnit.Ptype);
            mode.Lable.Add(InputUnit.Ktype);
            formAction.PageParams["mode"] = mode;

            formAction.Form.Ok += (sender1, e1) =>
            {
                IHashObject result = formAction.result;

                PromoNDXPtype action = new PromoNDXPtype();
                #region 设置参数
                result["cmode"] = "N";
                var value1 = result.GetValue<string>("ptypeid");
                // The last five characters of the goods id are dropped to give its parent level.
                // For example, "0000100002" becomes "00001". An id of five characters or fewer
                // gives "00000".
                result["fitptypeid"] = value1.Length > 5 ? value1.Substring(0, value1.Length - 5) : "00000";
                result["operator"] = UserInfo.UserID;

                action.PageParams = result;
                #endregion
                // ExecuteParam is copied after PageParams is assigned, so any key it shares with
                // the result overrides the result's value.
                this.ExecuteParam.CopyTo(action.PageParams);
                action.ExecuteMDI();
            };

            formAction.ExecuteModal();
        }
    }
}
