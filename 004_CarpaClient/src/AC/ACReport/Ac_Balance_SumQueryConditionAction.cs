/*
 * Builds the query conditions for a balance summary report: a fiscal-year list and matching start
 * and end period lists, with ranges the service returns for the current user and the selected
 * Stype. FyearChange fills the years and selects the service's default year; FperiodChange then
 * reads that year to fill the periods. Every path that refreshes the lists calls them in that
 * order. On submit, the page checks the year, may save the inputs as the default scheme, and opens
 * the summary report with the form's data unless PageParams holds "notre". It then closes with OK.
 */
using SelneFen.AC.ACReport;
namespace CarpaClient.AC.ACReport
{
    using CarpaClient;
    using Carpa.Collections;
    using Galbenia.Windows.Common;
    using Galbenia.Windows.Controls;
    using System;
    using System.Runtime.CompilerServices;

    public class Ac_Balance_SumQueryConditionAction : ReportBasePager<Ac_Balance_SumQueryConditionForm, CarpaServer.AC.ACReport.Proxy.Ac_Balance_SumQueryConditionServiceProxy>
    {
        /// <summary>
        /// Years are loaded before periods because FperiodChange returns early while Fyear.Value is
        /// still null.
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();
            this.FyearChange();
            this.FperiodChange();
        }

        private void FyearChange()
        {
            IHashObject queryData = new HashObject();
            queryData["etypeid"] = UserInfo.UserID;
            queryData["stypeid"] = base.Form.Stype.Value;
            // In this query, type 0 with a null fyear asks for the year range; FperiodChange sends
            // type 1 with a year to get that year's period range.
            queryData["type"] = 0;
            queryData["fyear"] = null;
            int minYear = 0;
            int maxYear = 0;
            IHashObject minyearandfperiod = base.Service.GetFyearOrFperiod(queryData);
            minYear = minyearandfperiod.GetValue<int>("minfyear");
            maxYear = minyearandfperiod.GetValue<int>("maxfyear");
            base.Form.Fyear.DataSource = null;
            // One item per year from minfyear to maxfyear, both ends included, so equal bounds
            // give a single item.
            for (int i = minYear; i <= maxYear; i++)
            {
                ListItem item = new ListItem {
                    Value = i,
                    Text = i.ToString()
                };
                base.Form.Fyear.Items.Add(item);
            }
            // Selects the default year from the same service response, not necessarily the first
            // item.
            base.Form.Fyear.Value = minyearandfperiod.GetValue<int>("fyear");
        }

        private void FperiodChange()
        {
            // With no year selected there is no period range to ask for, so both period lists keep
            // whatever they held.
            if (base.Form.Fyear.Value == null)
            {
                return;
            }
            IHashObject queryData = new HashObject();
            queryData["etypeid"] = UserInfo.UserID;
            queryData["stypeid"] = base.Form.Stype.Value;
            queryData["type"] = 1;
            queryData["fyear"] = base.Form.Fyear.Value;
            int minPeriod = 0;
            int maxPeriod = 0;
            IHashObject minyearandfperiod = base.Service.GetFyearOrFperiod(queryData);
            minPeriod = minyearandfperiod.GetValue<int>("minfperiod");
            maxPeriod = minyearandfperiod.GetValue<int>("maxfperiod");
            base.Form.dropForm.DataSource = null;
            base.Form.dropTo.DataSource = null;
            for (int i = minPeriod; i <= maxPeriod; i++)
            {
                ListItem item = new ListItem {
                    Value = i,
                    Text = i.ToString()
                };
                // The same ListItem instance goes into both the start list and the end list.
                base.Form.dropForm.Items.Add(item);
                base.Form.dropTo.Items.Add(item);
            }
            // Items start at minPeriod, so the default period becomes an index by subtracting it:
            // minfperiod 3 and fperiod 5 give index 2, which selects item "5" in both lists.
            int j = minyearandfperiod.GetValue<int>("fperiod") - minPeriod;
            base.Form.dropForm.SelectedIndex = j;
            base.Form.dropTo.SelectedIndex = j;
        }

        public void doSubmit(object sender, EventArgs e)
        {
            // An empty year text is passed to CheckError with the message "Please select a year!".
            UIUtils.CheckError(base.Form.Fyear.Text == "", "请选择年度！");
            if (UserConfig.saveinput)
            {
                this.schemeEvent.DefaultSchemeRegClick(true);
            }
            // Without "notre", a new summary report page is opened in the MDI area with the form's
            // saved data as its parameters. With it, only DoOk runs.
            if (!base.PageParams.ContainsKey("notre"))
            {
                Galbenia.Windows.Controls.PageAction mc = CarpaClient.Plug.ObjectFactory.Create<Galbenia.Windows.Controls.PageAction>(typeof(Ac_Balance_SumQueryAction), new object[0]);
                mc.PageParams = base.Form.SaveData();
                mc.ExecuteMDI();
            }
            base.Form.DoOk();
        }

        public void PeriodChange(object sender, EventArgs e)
        {
            Galbenia.Windows.Controls.DropDownEdit edit = (Galbenia.Windows.Controls.DropDownEdit) sender;
            // If one list is empty, it copies the other list's text, so one choice fills both
            // ends.
            if (edit.Name.Equals("dropForm") && string.IsNullOrEmpty(base.Form.dropTo.Text))
            {
                base.Form.dropTo.Text = base.Form.dropForm.Text;
            }
            else if (edit.Name.Equals("dropTo") && string.IsNullOrEmpty(base.Form.dropForm.Text))
            {
                base.Form.dropForm.Text = base.Form.dropTo.Text;
            }
            else
            {
                // When both lists have text and start is greater than end, end is set to start:
                // start 5 and end 3 become 5 and 5. The message "End period cannot be less than
                // start period!" goes to CheckError only when the change came from dropTo.
                if (!(((base.Form.dropForm.Text == string.Empty) || (base.Form.dropTo.Text == string.Empty)) || (Convert.ToInt32(base.Form.dropForm.Text) <= Convert.ToInt32(base.Form.dropTo.Text))))
                {
                    base.Form.dropTo.Text = base.Form.dropForm.Text;
                    UIUtils.CheckError(((DropDownEdit) sender).Name == "dropTo", "结束期不能小于起始期！");
                }
            }
        }

        protected override void doBeforeSchemeDataBind(CarpaClient.SelectScheme.SchemeAppEventArgs e)
        {
            base.doBeforeSchemeDataBind(e);
            IHashObject data = e.DataSource;
            // Stype is restored first because the year list depends on it. An empty stypeid leaves
            // the current lists alone.
            if (data.ContainsKey("stypeid") && (data.GetValue<string>("stypeid") != ""))
            {
                base.Form.Stype.Value = data["stypeid"];
                this.FyearChange();
                this.FperiodChange();
            }
            if (data.ContainsKey("fyear"))
            {
                // Setting the year alone only needs the periods reloaded.
                base.Form.Fyear.Value = data["fyear"];
                this.FperiodChange();
            }
        }

        public void doStypeChange(object sender, EventArgs e)
        {
            this.FyearChange();
            this.FperiodChange();
        }

        public void doFyearChange(object sender, EventArgs e)
        {
            this.FperiodChange();
        }

        public Ac_Balance_SumQueryConditionAction(Ac_Balance_SumQueryConditionForm form) : base(form)
        {
        }

        public Ac_Balance_SumQueryConditionAction()
        {
        }

        protected override Ac_Balance_SumQueryConditionForm CreateForm()
        {
            return Galbenia.Windows.Gaml.GamlReader.LoadForm<Ac_Balance_SumQueryConditionForm>("AC/ACReport/Ac_Balance_SumQueryCondition.gaml");
        }
    }
}
