/*
 * Menu entry for AccountYearDec. A modal condition dialog collects the query. Its Ok handler adds
 * the current user's id to the result under "operatorid" and then opens the report as an MDI
 * window with that result. Nothing opens unless the dialog is confirmed.
 */
using CarpaClient;
using CarpaClient.Report.finance;
using System;
using Galbenia.Windows.Controls;
using Carpa.Collections;
using SelneFen.Report.finance;
using SelneFen;
using CarpaClient.CreateMenu;

namespace SelneFen.CreateMenu
{
    internal class TAccountYearDec : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            AccountYearDecCondAction inputAction = new AccountYearDecCondAction();
            inputAction.Form.Ok += new EventHandler<System.ComponentModel.CancelEventArgs>((sender1, e1) =>
            {
                IHashObject result = inputAction.result;
                result["operatorid"] = UserInfo.UserID;
                AccountYearDec refReport = new AccountYearDec();
                refReport.PageParams = result;
                refReport.ExecuteMDI();
            });
            inputAction.ExecuteModal();
        }
    }
}
