/*
 * Sets up a report input dialog and confirms it. Initialize adapts the form from page parameters:
 * it switches the branch selector type in single-select mode, hides the date range when a period
 * is given, and prefills the dates. doConfirm saves the entered values as the default scheme when
 * the user setting asks for it, then closes the form with OK.
 */
using System;
using Carpa.Collections;

using Galbenia.Windows.Controls;
using Galbenia.Windows.Common;
using Galbenia.Windows.Gaml;
using CarpaClient.Base;
using CarpaServer.Account.Proxy;

namespace CarpaClient.Account
{
    public class AccountStypeDtypeInputAction : ReportBasePager<AccountStypeDtypeInputForm, AccountStypeDtypeInputServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
            // Only a SingleSel value of exactly 1 changes the selector type; any other value keeps
            // the layout's default.
            if (PageParams.GetValue<int>("SingleSel") == 1)
            {
                Form.StypeName.TypeName = "rtstype";
            }
            // When the caller passes a period, the date range is hidden; a missing
            // "period" leaves the date range shown.
            if (!String.IsNullOrEmpty(Convert.ToString(PageParams["period"])))
            {
                Form.startdate.IsVisible = false;
                Form.enddate.IsVisible = false;
                Form.dataLable.IsVisible = false;
            }
            // The dates are set after the visibility check, so the hidden fields still carry the
            // system default range.
            Form.startdate.Text = SysData.MonthProcDate;
            Form.enddate.Text = SysData.CruDate;
        }
        public void doConfirm(object sender, EventArgs e)
        {
            if (UserConfig.saveinput)
                schemeEvent.DefaultSchemeRegClick(true);
            Form.DoOk();
        }
        public AccountStypeDtypeInputAction(AccountStypeDtypeInputForm form)
            : base(form)
        {
        }

        public AccountStypeDtypeInputAction()
        {
        }

        protected override AccountStypeDtypeInputForm CreateForm()
        {
            return GamlReader.LoadForm<AccountStypeDtypeInputForm>("Account/AccountStypeDtypeInput.gaml");
        }

    }
}
