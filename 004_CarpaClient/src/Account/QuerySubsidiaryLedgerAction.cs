/*
 * Drives the subsidiary-ledger query dialog. It fills the fiscal-year and period drop-downs and a
 * date range from the server for the chosen accounting unit, and keeps the period and date inputs
 * consistent as the user edits them. On confirm it validates the choices and opens
 * SubsidiaryLedgerAction with the saved form data. FyearChange, FperiodChange and DateTimeChange
 * each call Service.GetFyearOrFperiod with a different "type" and run in that order, because the
 * last two send the selected year and return early when none is selected. The Period and BillDate
 * radio buttons decide which pair of inputs is enabled and which checks doConfirm applies.
 */
using System;
using System.Windows;
using System.Windows.Browser;
using System.Windows.Controls;
using System.Windows.Documents;

using Galbenia.Windows.Controls;
using CarpaClient.Controls;
using Galbenia.Windows.Gaml;
using CarpaClient.Service;
using Carpa.Collections;
using CarpaClient.Plug;
using Galbenia.Windows.Common;
using CarpaClient.SelectScheme;
using CarpaServer.Account.Proxy;
using Carpa.Net;
using MessageBox = Galbenia.Windows.Common.MessageBox;
using RadioButton = Galbenia.Windows.Controls.RadioButton;
using ListItem = Galbenia.Windows.Controls.ListItem;
namespace CarpaClient.Account
{
	public class QuerySubsidiaryLedgerAction : ReportBasePager<QuerySubsidiaryLedgerForm, QuerySubsidiaryLedgerServiceProxy>
    {
        /// <summary>
        /// Date inputs start disabled to match the period mode checked below. Both default to
        /// SysData.CruDate, but DateTimeChange replaces them with the fiscal year's begin and end
        /// dates whenever a year gets selected. The level starts at "1", the same value CheckAll
        /// uses for its unchecked state.
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();
            if (AppUtilsClient.produceName=="V3")
                Form.StypeId.IsVisible = false; //v3版本暂时不要停用中的核算单位
            Form.BilldateStart.IsEnabled = false;
            Form.BilldateEnd.IsEnabled = false;

            Form.BilldateStart.Text = SysData.CruDate;
            Form.BilldateEnd.Text = SysData.CruDate;
            Form.Period.IsChecked = true;

            Form.Leveal.Text = "1";

            // Order matters: FyearChange sets Fyear.Value, which the next two calls need both as
            // their guard and as their "fyear" parameter.
            FyearChange();
            FperiodChange();
            DateTimeChange();
        }

        /// <summary>
        /// Builds the year list from the server's inclusive minfyear..maxfyear range (type 0, no
        /// year sent) for the current user and accounting unit, then selects the server's fyear.
        /// For example, a range spanning three years adds three items, each with the year as both
        /// Value and Text.
        /// </summary>
        private void FyearChange()
        {
            IHashObject param = new HashObject();
            param["etypeid"] = UserInfo.UserID;
            param["stypeid"] = Form.StypeId.Value;
            param["type"] = 0;
            param["fyear"] = null;

            int minfyear = 0;
            int maxfyear = 0;
            ListItem item1;
            IHashObject data = Service.GetFyearOrFperiod(param);
            minfyear = data.GetValue<int>("minfyear");
            maxfyear = data.GetValue<int>("maxfyear");

            Form.Fyear.DataSource = null;
            // The loop is inclusive, so if maxfyear is below minfyear no items are added.
            for (int i = minfyear; i <= maxfyear; i++)
            {
                item1 = new ListItem();
                item1.Value = i;
                item1.Text = i.ToString();
                Form.Fyear.Items.Add(item1);
            }
            Form.Fyear.Value = data.GetValue<int>("fyear");
        }
        /// <summary>
        /// Builds the period list for the selected year (type 1) and selects the current period in
        /// both the start and end drop-downs. It does nothing when no year is selected.
        /// </summary>
        private void FperiodChange()
        {
            if (Form.Fyear.Value == null) return;
            IHashObject param = new HashObject();
            param["etypeid"] = UserInfo.UserID;
            param["stypeid"] = Form.StypeId.Value;
            param["type"] = 1;
            param["fyear"] = Form.Fyear.Value;

            int minfperiod = 0;
            int maxfperiod = 0;
            ListItem item;
            IHashObject data = Service.GetFyearOrFperiod(param);
            minfperiod = data.GetValue<int>("minfperiod");
            maxfperiod = data.GetValue<int>("maxfperiod");

            Form.FPeriodStart.DataSource = null;
            Form.FPeriodEnd.DataSource = null;
            // The same ListItem instance is added to both drop-downs.
            for (int i = minfperiod; i <= maxfperiod; i++)
            {
                item = new ListItem();
                item.Value = i;
                item.Text = i.ToString();
                Form.FPeriodStart.Items.Add(item);
                Form.FPeriodEnd.Items.Add(item);
            }
            // The index is the current period's offset from the first period. With minfperiod 1
            // and fperiod 5 the index is 4, the fifth item the loop adds.
            int currentperiod = data.GetValue<int>("fperiod") - minfperiod;
            Form.FPeriodStart.SelectedIndex = currentperiod;
            Form.FPeriodEnd.SelectedIndex = currentperiod;
        }
        /// <summary>
        /// Fetches the year's begin and end dates (type 4) and writes them as short date strings
        /// into the date inputs, overwriting whatever was there.
        /// </summary>
        private void DateTimeChange()
        {
            if (Form.Fyear.Value == null) return;
            IHashObject param = new HashObject();
            param["etypeid"] = UserInfo.UserID;
            param["stypeid"] = Form.StypeId.Value;
            param["type"] = 4;
            param["fyear"] = Form.Fyear.Value;

            DateTime begindate;
            DateTime enddate;

            IHashObject data = Service.GetFyearOrFperiod(param);
            begindate = data.GetValue<DateTime>("begindate");
            enddate = data.GetValue<DateTime>("enddate");

            Form.BilldateStart.Text = begindate.ToShortDateString();
            Form.BilldateEnd.Text = enddate.ToShortDateString();
        }

        /// <summary>
        /// Checking LevealCheck locks the level field at "9"; unchecking unlocks it and resets it
        /// to "1".
        /// </summary>
        public void CheckAll(object sender, EventArgs e)
        {
            Form.Leveal.IsEnabled = Form.LevealCheck.IsChecked ? false : true;
            Form.Leveal.Text = Form.LevealCheck.IsChecked ? "9" : "1";
        }

        /// <summary>
        /// Shared by both period drop-downs; the sender's Name tells which one changed. An empty
        /// opposite field is filled with the changed value; otherwise a start raised above the end
        /// pulls the end up with it. The trailing check covers an end lowered below the start: the
        /// end is reset to the start and an error is shown. Convert.ToInt32 expects numeric period
        /// text in both fields.
        /// </summary>
        public void PeriodChange(object sender, EventArgs e)
        {
            DropDownEdit FPeriod = (DropDownEdit)sender;
            if (FPeriod.Name.Equals("FPeriodStart") && string.IsNullOrEmpty(Form.FPeriodEnd.Text))
            {
                Form.FPeriodEnd.Text = Form.FPeriodStart.Text;
            }
            else if (FPeriod.Name.Equals("FPeriodEnd") && string.IsNullOrEmpty(Form.FPeriodStart.Text))
            {
                Form.FPeriodStart.Text = Form.FPeriodEnd.Text;
            }
            else
            {
                //FPEriodStart开始点击  如果开始期间大于Fperiod就赋值FPeriod
                if (FPeriod.Name.Equals("FPeriodStart") && Convert.ToInt32(Form.FPeriodStart.Text) > Convert.ToInt32(Form.FPeriodEnd.Text)) Form.FPeriodEnd.Text = Form.FPeriodStart.Text;
                //当开始的期间大于结束的期间的时候就提示

                if (Convert.ToInt32(Form.FPeriodStart.Text) > Convert.ToInt32(Form.FPeriodEnd.Text))
                {
                    Form.FPeriodEnd.Text = Form.FPeriodStart.Text;
                    UIUtils.CheckError(true, "结束期不能小于起始期！");
                }
            }
        }

        /// <summary>
        /// Collects the form values, copies fyear into "year", validates, then opens the ledger
        /// page. Each UIUtils.CheckError call gets a condition that is true for invalid input, plus
        /// its message. The date checks compare each date's calendar year with the selected fiscal
        /// year text, so a date in another calendar year is flagged before the end-before-start
        /// check runs.
        /// </summary>
        public void doConfirm(object sender, EventArgs e)
        {
            IHashObject data = Form.SaveData(false, true);
            data["year"] = data["fyear"];

            // An error is raised when Service.IsSelfVerify returns true for the chosen accounting
            // unit.
            if (Service.IsSelfVerify((string)data.GetValue<string>("stypeid"))) UIUtils.CheckError(true, "请选择独立核算单位！");
            if (Form.Period.IsChecked)
            {
                UIUtils.CheckError((Form.FPeriodStart.Text == ""), "开始期间不能为空！");
                UIUtils.CheckError((Form.FPeriodEnd.Text == ""), "结束期间不能为空！");
                UIUtils.CheckError((int.Parse(Form.FPeriodEnd.Text) < int.Parse(Form.FPeriodStart.Text)), "结束期间不能小于起始期间！");                 
            }
            if (Form.BillDate.IsChecked)
            {
                UIUtils.CheckError((Form.BilldateStart.Text == ""), "开始日期不能为空！");
                UIUtils.CheckError((!(System.DateTime.Parse(Form.BilldateStart.Text).Year == int.Parse(Form.Fyear.Text))), "开始日期不在财务年度内！");
                UIUtils.CheckError((Form.BilldateEnd.Text == ""), "结束日期不能为空！");
                UIUtils.CheckError((!(System.DateTime.Parse(Form.BilldateEnd.Text).Year == int.Parse(Form.Fyear.Text))), "结束日期不在财务年度内！");
                UIUtils.CheckError((System.DateTime.Parse(Form.BilldateEnd.Text) < System.DateTime.Parse(Form.BilldateStart.Text)), "结束日期不能小于起始日期！");
            }
            // flag tells the ledger page which mode was used: 1 for periods, 2 for dates.
            data["flag"] = Form.Period.IsChecked ? 1 : 2;
            if(UserConfig.saveinput)schemeEvent.DefaultSchemeRegClick(true);//兼容自动保存
            // Without a "notre" page parameter, FormParams is cleared and a new
            // SubsidiaryLedgerAction is opened through ExecuteMDI with the saved data as its
            // PageParams. With the parameter, nothing further happens here.
            if (!PageParams.ContainsKey("notre"))
            {
                FormParams.Clear();
                PageAction action = ObjectFactory.Create<PageAction>(typeof(SubsidiaryLedgerAction));
                action.PageParams = data;
                action.ExecuteMDI();
            }
        }

        /// <summary>
        /// Applies a saved scheme's values to control states before binding. Flags are compared
        /// with the string "True", and a missing "period" key counts as period mode. When
        /// levealcheck is "True" the level is forced to 9 and locked.
        /// </summary>
        protected override void doBeforeSchemeDataBind(SchemeAppEventArgs e)
        {
            base.doBeforeSchemeDataBind(e);
            if (e.DataSource.GetValue<string>("levealcheck").Equals("True"))
            {
                e.DataSource["leveal"] = 9;
                Form.Leveal.IsEnabled = false;
            }
            else
                Form.Leveal.IsEnabled = true;

            if (e.DataSource.GetValue<string>("period", "True").Equals("True"))
            {
                Form.BilldateStart.IsEnabled = false;
                Form.BilldateEnd.IsEnabled = false;
                Form.FPeriodStart.IsEnabled = true;
                Form.FPeriodEnd.IsEnabled = true;
            }
            else
            {
                Form.FPeriodStart.IsEnabled = false;
                Form.FPeriodEnd.IsEnabled = false;
                Form.BilldateStart.IsEnabled = true;
                Form.BilldateEnd.IsEnabled = true;
            }

            // A non-empty saved unit reloads the year and period lists for that unit. This runs
            // before the year block so that a saved fyear overrides the year FyearChange selects.
            if (e.DataSource.ContainsKey("stypeid")&& e.DataSource["stypeid"]!="")
            {
                Form.StypeId.Value = e.DataSource["stypeid"];
                FyearChange();
                FperiodChange();
            }

            // Restoring the saved year needs its periods rebuilt, which also reselects the current
            // period in both drop-downs.
            if (e.DataSource.ContainsKey("fyear"))
            {
                Form.Fyear.Value = e.DataSource["fyear"];
                FperiodChange();
            }
        }

        /// <summary>
        /// Uses the same enable/disable pairs as doBeforeSchemeDataBind, chosen by the radio
        /// button's lower-cased Name. Any name other than "period" enables the date inputs.
        /// </summary>
        public void doChange(object sender, EventArgs e)
        {
            RadioButton rb = (RadioButton)sender;
            if (rb.Name.ToLower().Equals("period"))
            {
                Form.BilldateStart.IsEnabled = false;
                Form.BilldateEnd.IsEnabled = false;
                Form.FPeriodStart.IsEnabled = true;
                Form.FPeriodEnd.IsEnabled = true;
            }
            else
            {

                Form.FPeriodStart.IsEnabled = false;
                Form.FPeriodEnd.IsEnabled = false;
                Form.BilldateStart.IsEnabled = true;
                Form.BilldateEnd.IsEnabled = true;
            }
        }

        /// <summary>
        /// Shared by both date inputs. If the service reports the date as outside the selected
        /// year, the date is cleared and an error shown. Next, when a new start date is later than
        /// the end date, or the end date is empty, the end takes the start's value. The final
        /// comparison covers an end date moved before the start: the end is reset to the start and
        /// an error is shown.
        /// </summary>
        public void DateChange(object sender, EventArgs e)
        {
            DateEdit date = (DateEdit)sender;
            string chuandi = date.Text;
            if (!Service.IsBeyondDate(chuandi, Form.Fyear.Text))
            {
                date.Text = string.Empty;
                UIUtils.CheckError(true, "选择日期不在财务年度内");
            }
            if (date.Name.Equals("BilldateStart") && !string.IsNullOrEmpty(Form.BilldateEnd.Text) && DateTime.Compare(Convert.ToDateTime(Form.BilldateStart.Text), Convert.ToDateTime(Form.BilldateEnd.Text)) > 0)
                Form.BilldateEnd.Text = Form.BilldateStart.Text;
            else if (date.Name.Equals("BilldateStart") && string.IsNullOrEmpty(Form.BilldateEnd.Text))
                Form.BilldateEnd.Text = Form.BilldateStart.Text;
            if (!string.IsNullOrEmpty(Form.BilldateEnd.Text) && !string.IsNullOrEmpty(Form.BilldateStart.Text) && DateTime.Compare(Convert.ToDateTime(Form.BilldateStart.Text), Convert.ToDateTime(Form.BilldateEnd.Text)) > 0)
            {
                Form.BilldateEnd.Text = Form.BilldateStart.Text;
                UIUtils.CheckError(true, "结束日期不能小于起始日期！");
            }
              
        }

        /// <summary>
        /// Passes a callback to Service.GetCurrentPeroidDate for the newly chosen unit. If the
        /// reply has ishasperiod 1, the callback reloads years, periods and dates in the required
        /// order. Otherwise it clears both periods, shows the server's message and clears the unit
        /// selection.
        /// </summary>
        public void doStypeChange(object sender, EventArgs e)
        {
                Service.GetCurrentPeroidDate((string)Form.StypeId.Value, delegate(IHashObject data)
                {
                    if (data.GetValue<int>("ishasperiod") == 1)
                    {
                        FyearChange();
                        FperiodChange();
                        DateTimeChange();
                    }
                    else
                    {
                        Form.FPeriodStart.Text = "";
                        Form.FPeriodEnd.Text = "";
                        MessageBox.Show(data.GetValue<string>("msg"));
                        Form.StypeId.Text = "";
                    }
                });
        }

        /// <summary>
        /// Changing the year only rebuilds the period lists; the date inputs keep their values.
        /// </summary>
        public void doYearChange(object sender, EventArgs e)
        {
            FperiodChange();
        }
        public QuerySubsidiaryLedgerAction(QuerySubsidiaryLedgerForm form) : base(form) { }
        public QuerySubsidiaryLedgerAction() { }

		/// <summary>
		/// Loads the form layout from Account/QuerySubsidiaryLedger.gaml.
		/// </summary>
		protected override QuerySubsidiaryLedgerForm CreateForm()
		{
			return GamlReader.LoadForm<QuerySubsidiaryLedgerForm>("Account/QuerySubsidiaryLedger.gaml");
		}

        /// <summary>
        /// Performs the same steps as the callback in doStypeChange for a given server reply.
        /// </summary>
        private void hvb(IHashObject data)
        {
            if (data.GetValue<int>("ishasperiod") == 1)
            {
                FyearChange();
                FperiodChange();
                DateTimeChange();
            }
            else
            {
                Form.FPeriodStart.Text = "";
                Form.FPeriodEnd.Text = "";
                MessageBox.Show(data.GetValue<string>("msg"));
                Form.StypeId.Text = "";
            }
        }
    }
}
