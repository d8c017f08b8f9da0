/*
 * Configures and confirms a branch (stype) selection dialog whose behaviour depends on page
 * parameters. The input parameter names the caller's mode, and keys such as SingleSel, selfverify,
 * styperequired and pro change the selector, its label colour and whether the level controls
 * appear. On confirm, the chosen stypeid is written back into PageParams. Depending on the mode,
 * the branch is then required, checked through the service, or accepted as it is before DoOk
 * closes the form. The level checkbox and saved schemes set Leveal to 10 and disable it while the
 * box is checked.
 */
using System;
using Galbenia.Windows.Controls;
using Carpa.Collections;
using Galbenia.Windows.Gaml;
using Galbenia.Windows.Common;
using CarpaClient.Plug;
using System.Windows.Controls;
using CarpaClient.SelectScheme;

namespace CarpaClient.Account
{
    [CommonAttribute.ExtendMap]
    public class AccountStypeInputAction : ReportBasePager<AccountStypeInputForm, CarpaServer.Account.Proxy.AccountStypeInputServiceProxy>
    {
        public override void Initialize()
        {
            // inputtype is filled from the input parameter before base.Initialize runs; a missing
            // parameter gives an empty string.
            inputtype = PageParams.GetValue<string>("input", "");
            base.Initialize();
            // showstops defaults to "1", so the selector's Params is "showstops=1" unless
            // selfverify overrides it below.
            string showstops = PageParams.GetValue<string>("showstops", "1");
            string temp = "showstops=" + showstops;

            //检查额是单选
            if (PageParams.GetValue<int>("SingleSel", 0) == 1)
            {
                this.Form.StypeName.TypeName = "rtstype";
            }
            if (PageParams.ContainsKey("selfverify"))
            {
                // This replaces temp rather than appending to it, so with selfverify the showstops
                // part is not passed; the selector is also made required and cleared.
                temp = ",durl=AccountingPeriod.gaml";
                this.Form.StypeName.Required = true;
                this.Form.StypeName.Value = "";
                this.Form.StypeName.Text = "";
            }
            this.Form.StypeName.Params = temp;
            // The label turns blue for styperequired 1 or for the inistypeinnerartotal mode, the
            // same mode in which doConfirm demands a branch.
            if (PageParams.GetValue<int>("styperequired") == 1 || PageParams.GetValue<string>("input") == "inistypeinnerartotal")
            {
                this.Form.StypeName.LabelTextColor = "blue";
            }
            if (PageParams.GetValue<string>("input") == "LIMIT_ASSET_SEARCH" || PageParams.GetValue<string>("input") == "损益表" || PageParams.ContainsKey("pro"))
            {
                this.Form.Leveal.IsVisible = true;
                this.Form.LevealCheck.IsVisible = true;
            }
            if (PageParams.ContainsKey("pro"))
            {
                // With pro, only the level is chosen: the branch selector is hidden, and doConfirm
                // closes without asking for a branch.
                this.Form.Title = "选择科目级别";
                this.Form.QueryTitle.Text = "选择科目级别";
                this.Form.StypeName.IsVisible = false;
            }
        }
        public void doConfirm(object sender, EventArgs e)
        {
            string message;
            IHashObject info;
            // stypeid is stored first, so every branch below, including those that close directly,
            // hands it back through PageParams.
            PageParams["stypeid"] = this.Form.StypeName.Value;
            if (UserConfig.saveinput) schemeEvent.DefaultSchemeRegClick(true);
            // In initial-stock mode an empty branch is rejected. Otherwise the service's
            // CheckStype returns a message, a non-empty one is shown through CheckError, and the
            // form is closed.
            if (PageParams.GetValue<bool>("isini", false) && PageParams.GetValue<string>("input", string.Empty) == "inistock")
            {
                if (Convert.ToString(Form.StypeName.Value) == string.Empty)
                {
                    UIUtils.CheckError(true, "请选择分支机构！");
                    return;
                }
                else
                {
                    message = this.Service.CheckStype(this.Form.StypeName.Value.ToString());
                    UIUtils.CheckError(!string.IsNullOrEmpty(message), message);

                    this.Form.DoOk();
                    return;
                }
            }
            if (PageParams.ContainsKey("pro"))
            {
                this.Form.DoOk();
            }
            else
                if (PageParams.GetValue<string>("input") == "inistypeinnerartotal")
                {
                    if (Convert.ToString(Form.StypeName.Value) == string.Empty)
                    {
                        MessageBox.Show("请选择分支机构");
                        return;
                    }
                    this.Form.DoOk();
                }
                else if (PageParams.GetValue<string>("input") == "LIMIT_ASSET_SEARCH")
                {
                    info = this.Form.SaveData();
                    // This asynchronous check uses the stypeid from the saved form data; a result
                    // of zero or less raises the message that the selection includes branches not
                    // yet opened.
                    this.Service.CheckStypeIsOpen(info.GetValue<string>("stypeid"), (re) =>
                    {
                        UIUtils.CheckError((re <= 0), "所选分支机构中包含了未开账的分支机构！");
                        this.Form.DoOk();
                    });
                }
                else
                    this.Form.DoOk();
        }
        public void CheckAll(object sender, EventArgs e)
        {
            // Checked: Leveal is disabled and set to "10". Unchecked: it is enabled and reset to
            // "1".
            this.Form.Leveal.IsEnabled = !this.Form.LevealCheck.IsChecked;
            this.Form.Leveal.Text = this.Form.LevealCheck.IsChecked ? "10" : "1";
        }
        protected override void doBeforeSchemeDataBind(CarpaClient.SelectScheme.SchemeAppEventArgs e)
        {
            base.doBeforeSchemeDataBind(e);
            // When a saved scheme is bound, a levealcheck value of "true" in any letter case
            // forces leveal to 10 and disables the field. Other values enable it, and without the
            // key the field is left as it is.
            if (e.DataSource.ContainsKey("levealcheck"))
            {
                if (e.DataSource.GetValue<string>("levealcheck").ToLower().Equals("true"))
                {

                    e.DataSource["leveal"] = 10;
                    this.Form.Leveal.IsEnabled = false;
                }
                else
                    this.Form.Leveal.IsEnabled = true;
            }

        }
        public AccountStypeInputAction(AccountStypeInputForm form) : base(form) { }
        public AccountStypeInputAction() { }
        protected override AccountStypeInputForm CreateForm()
        {
            return GamlReader.LoadForm<AccountStypeInputForm>("Account/AccountStypeInput.gaml");
        }
    }
}
