/*
 * Menu entries for gift use and gift information. The info entry reuses the shared date input page
 * and narrows its Ptype selector to gift items. On Ok it builds a SQL filter fragment from the
 * chosen dates, then opens the list page as an MDI window.
 */
using Galbenia.Windows.Controls;
using Carpa.Collections;
using CarpaClient.Other.VipGift;
using CarpaClient.Tc;
using CarpaClient;
using CarpaClient.Common;
using CarpaClientScheme.Input;
using CarpaServer.Common.Proxy;
using GraspControls.Tc;

namespace CarpaClient.CreateMenu
{
    public class TfrmVipGiftUse : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            AppUtilsClient.CheckActiveThrowMessage();
            LimitUtils.Limit(793, OperatorLimit.Edit, 1);
            VipGiftUseAction action = new VipGiftUseAction();
            action.ExecuteModal();
        }
    }

    public class TfrmVipGiftInfo : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            InputBasePageAction action = new InputBasePageAction();
            InputMode inputMode = new InputMode();
            inputMode.DataMode = InputDataMode.Date;
            inputMode.Lable.Add(InputUnit.Date);
            action.PageParams["mode"] = inputMode;
            // A clone of the selector mode found for the Ptype control gets the GiftPtype unit and
            // becomes that control's mode.
            SelectorMode selectorMode = GraspSelectorManager.FindSelector(action.Form.Ptype.TypeName, action.Form.Ptype.ModeName).Clone();
            selectorMode.Units.Add(SelectorUnit.GiftPtype);
            action.Form.Ptype.Mode = selectorMode;
            action.Form.Ok += (sender, e) =>
            {
                VipGiftInfoManage manage = new VipGiftInfoManage();
                IHashObject result = action.result;
                result.CopyTo(manage.PageParams);
                string begindate = result.GetValue<string>("begindate", string.Empty);
                string enddate = result.GetValue<string>("enddate", string.Empty);
                string whereSql = string.Empty;
                // The filter is added only when a begin date exists. It keeps records whose begin
                // or end date falls within the range, or that span the whole range.
                if (!string.IsNullOrEmpty(begindate))
                {
                    whereSql = string.Format(" and ((m.Date_Begin BETWEEN '{0}' AND '{1}' ) or (m.Date_End BETWEEN '{0}' AND '{1}') or (m.Date_Begin < '{0}' and m.Date_End > '{1}'))", EscapeSql(begindate), EscapeSql(enddate));
                }
                // The ordering clause is always appended, so with no begin date WhereSql holds
                // only the order by.
                whereSql += " order by m.OrderNO";
                IHashObject query = new HashObject();
                query["QryType"] = "VipGiftInfo_list";
                query["OperatorID"] = UserInfo.UserID;
                query["WhereSql"] = whereSql;
                query.CopyTo(manage.PageParams);
                manage.ExecuteMDI();
            };
            action.ExecuteModal();
        }

        /// <summary>
        /// Doubles each single quote so a date value stays inside its quoted literal, e.g. it's
        /// becomes it''s; null is returned as null.
        /// </summary>
        private static string EscapeSql(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }
    }
}
