/*
 * Drives a condition dialog for a report pager. On start it fills both date boxes with
 * SysData.CruDate, loads the year list and then the two period lists from the service, and starts
 * in period mode. The lists are chained: a branch change reloads the years, and a year change
 * reloads both period lists. FyearChange must therefore run before FperiodChange. The radio
 * handlers choose which pair of inputs is enabled, and the change handlers check each edit as it
 * is made. doConfirm validates the active mode, adds branch name and mode fields to the saved
 * data, and hands that data on.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Carpa;
using Carpa.Collections;
using Carpa.Net;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using CarpaClient;
using CarpaClient.Common;
using CarpaClient.SelectScheme;
using CarpaServer.AC.Proxy;
using System.Windows.Browser;
using MessageBox = Galbenia.Windows.Common.MessageBox;


namespace CarpaClient.AC
{
    public class F_B_ConditionAction : ReportBasePager<F_B_ConditionForm, F_B_ConditionServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
            base.Form.startDate.Text = SysData.CruDate;
            base.Form.endDate.Text = SysData.CruDate;
            // Years must load first, because FperiodChange reads Form.Fyear.Value and returns
            // early when it is null.
            FyearChange();
            FperiodChange();
            // Passing true enables the period drop-downs and disables the date boxes, so period
            // mode is the starting mode.
            SetControlIsEnable(true);
        }

        private void FyearChange()
        {
            IHashObject param = new HashObject();
            param["etypeid"] = UserInfo.UserID;
            param["stypeid"] = Form.StypeId.Value;
            // Type 0 is the year request to GetFyearOrFperiod, and its reply is read for minfyear,
            // maxfyear and fyear; no year is passed because none is chosen yet.
            param["type"] = 0;
            param["fyear"] = null;
       
            int startFyear = 0;
            int endFyear = 0;
            ListItem item;
            IHashObject fyear= Service.GetFyearOrFperiod(param);
            startFyear = fyear.GetValue<int>("minfyear");
            endFyear = fyear.GetValue<int>("maxfyear");
            Form.Fyear.DataSource = null;
            // Both bounds are inclusive, so minfyear 2020 and maxfyear 2022 add the items 2020,
            // 2021 and 2022; if the minimum exceeds the maximum, no item is added.
            for (int ys = startFyear; ys <= endFyear; ys++)
            {
                item = new ListItem();
                item.Value = ys;
                item.Text = ys.ToString();
                Form.Fyear.Items.Add(item);
            }
            // Selects the year the service returns as fyear.
            Form.Fyear.Value = fyear.GetValue<int>("fyear");
        }

        private void FperiodChange()
        {
            if (Form.Fyear.Value == null) return;
            IHashObject param = new HashObject();
            param["etypeid"] = UserInfo.UserID;
            param["stypeid"] = Form.StypeId.Value;
            param["type"] = 1;
            param["fyear"] = Form.Fyear.Value;

            int startFperiod = 0;
            int endFperiod = 0;
            ListItem item;
            IHashObject fperiods = Service.GetFyearOrFperiod(param);
            startFperiod = fperiods.GetValue<int>("minfperiod");
            endFperiod = fperiods.GetValue<int>("maxfperiod");
            Form.dropFBegin.DataSource = null;
            Form.dropFEnd.DataSource = null;
            for (int ys = startFperiod; ys <= endFperiod; ys++)
            {
                item = new ListItem();
                item.Value = ys;
                item.Text = ys.ToString();
                Form.dropFBegin.Items.Add(item);
                // The same ListItem instance is added to both the begin and the end list.
                Form.dropFEnd.Items.Add(item);
            }
            // The index is an offset from the first listed period: with minfperiod 1 and fperiod
            // 5, both lists select index 4, which shows 5.
            int i = fperiods.GetValue<int>("fperiod") - startFperiod;
            Form.dropFBegin.SelectedIndex = i;
            Form.dropFEnd.SelectedIndex = i;
        }

        //选择非保存方案还原操作 
        protected override void doBeforeSchemeDataBind(SchemeAppEventArgs e)
        {
            base.doBeforeSchemeDataBind(e);
            // Restores the saved mode. If both flags are true, the date mode is applied last and
            // wins.
            if (e.DataSource.ContainsKey("rdofperiod") && Convert.ToBoolean(e.DataSource["rdofperiod"]))
                SetControlIsEnable(true);
            if (e.DataSource.ContainsKey("rdodate") && Convert.ToBoolean(e.DataSource["rdodate"]))
                SetControlIsEnable(false);
            // A non-empty saved branch reloads years and periods for that branch before the saved
            // year is applied below.
            if (e.DataSource.ContainsKey("stypeid") && e.DataSource["stypeid"] != "")
            {
                Form.StypeId.Value = e.DataSource["stypeid"];
                FyearChange();
                FperiodChange();
            }
            // The saved year is set only after the year list exists, and the periods are then
            // reloaded for it.
            if (e.DataSource.ContainsKey("fyear"))
            {
                Form.Fyear.Value = e.DataSource["fyear"];
                FperiodChange();
            }
        }

        public void doConfirm(object sender, EventArgs e)
        {
            IHashObject FData = Form.SaveData(false, true);
            if (Form.rdoFperiod.IsChecked)
            {
                UIUtils.CheckError(Form.dropFBegin.Text == "", "开始期间不能为空，请确认!");
                UIUtils.CheckError(Form.dropFEnd.Text == "", "截止期间不能为空，请确认!");
                // Periods are compared as parsed integers, so 10 counts as later than 9.
                UIUtils.CheckError(int.Parse(Form.dropFBegin.Text) > int.Parse(Form.dropFEnd.Text), "开始期间不能大于截止期间，请确认！");
            }
            else
            {
                UIUtils.CheckError(Form.startDate.Text == "", "开始日期不能为空，请确认!");
                // In date mode both dates must fall in the selected year; year 2023 with a start
                // of 2022-12-31 fails this check.
                UIUtils.CheckError(FData.GetValue<int>("fyear") != FData.GetValue<DateTime>("startdate").Year, "年度与开始时间不在同一年度，请确认！");
                UIUtils.CheckError(Form.endDate.Text == "", "截止日期不能为空，请确认!");
                UIUtils.CheckError(FData.GetValue<int>("fyear") != FData.GetValue<DateTime>("enddate").Year, "年度与结束时间不在同一年度，请确认！");
                UIUtils.CheckError(DateTime.Parse(Form.startDate.Text) > DateTime.Parse(Form.endDate.Text), "开始日期不能大于截止日期，请确认！");
                // A true result from IsBeyondData is reported as a date earlier than the account
                // set's start.
                UIUtils.CheckError(Service.IsBeyondData(Form.startDate.Text), "开始时间不能小于账套启用时间！");
                UIUtils.CheckError(Service.IsBeyondData(Form.endDate.Text), "截止时间不能小于账套启用时间！");
            }
            // The branch must be independent in either mode.
            UIUtils.CheckError(Service.GetIsSelfVerifyByStypeID(Form.StypeId.Value.ToString()) != 1, "所选分支机构不为独立分支机构，请确认！");
            FData["stypefullname"] = Form.StypeId.Text;

            // isselected records the mode: 0 for period, 1 for date.
            if (Form.rdoFperiod.IsChecked)
                FData["isselected"] = 0;
            else
                FData["isselected"] = 1;
            // When saveinput is set, the current input is registered as the default scheme before
            // moving on.
            if (UserConfig.saveinput) schemeEvent.DefaultSchemeRegClick(true);
            // A notre page parameter of 1 calls Form.DoOk. Otherwise a reconciliation list action
            // is created and passed to doExecuteMdiClose along with FData and this form.
            if (base.PageParams.GetValue<int>("notre") == 1)
            {
                base.Form.DoOk();
            }
            else
            {
                ActionFormEvent ActionForms = new ActionFormEvent();
                ActionForms.doExecuteMdiClose(CarpaClient.Plug.ObjectFactory.Create<PageAction>(typeof(FinancialBussinesReconciliationListAction), new object[0]), FData, base.Form);
            }
        }

        public void rdoQCheck(object sender, EventArgs e)
        {
            SetControlIsEnable(true);
        }

        public void rdoDCheck(object sender, EventArgs e)
        {

            SetControlIsEnable(false);
        }

        /// <summary>
        /// True means period mode and false means date mode; the period pair and the date pair are
        /// always set opposite to each other.
        /// </summary>
        private void SetControlIsEnable(bool enabled)
        {
            Form.dropFBegin.IsEnabled = enabled;
            Form.dropFEnd.IsEnabled = enabled;
            Form.startDate.IsEnabled = !enabled;
            Form.endDate.IsEnabled = !enabled;
        }

        public void doStypeChange(object sender, EventArgs e)
        {
            // Only the year list is reloaded here.
            FyearChange();
        }

        public void doFyearChange(object sender, EventArgs e)
        {
            FperiodChange();
        }

        public void doQStarChange(object sender, EventArgs e)
        {
            UIUtils.CheckError(Form.dropFBegin.Text == "", "开始期间不能为空，请确认!");
            if (Form.dropFEnd.Value != null && Form.dropFEnd.Value.ToString() != "")
            {
                // A begin period after the end silently moves the end to match it; doQEndChange
                // does the same but shows a message first.
                if (Form.dropFBegin.SelectedIndex > Form.dropFEnd.SelectedIndex)
                {
                    Form.dropFEnd.SelectedIndex = Form.dropFBegin.SelectedIndex;
                }
            }
        }

        public void doQEndChange(object sender, EventArgs e)
        {
            UIUtils.CheckError(Form.dropFEnd.Text == "", "截止期间不能为空，请确认!");
            if (Form.dropFEnd.Value != null && Form.dropFEnd.Value.ToString() != "")
            {
                if (Form.dropFBegin.SelectedIndex > Form.dropFEnd.SelectedIndex)
                {
                    MessageBox.Show("截止期间不能小于开始期间");
                    Form.dropFEnd.SelectedIndex = Form.dropFBegin.SelectedIndex;
                }
            }
        }

        public void doDateChange(object sender, EventArgs e)
        {
            // Form.Fyear.Value must be set, because its text is parsed as the year.
            int fyear = int.Parse(Form.Fyear.Value.ToString());
            DateEdit temp = sender as DateEdit;
            // Tag "1" marks the start box and Tag "2" the end box, so an empty box is reported
            // only when it raised the event.
            UIUtils.CheckError(Form.startDate.Text == "" && temp.Tag.ToString() == "1", "开始日期不能为空，请确认!");
            UIUtils.CheckError(Form.endDate.Text == "" && temp.Tag.ToString() == "2", "截止日期不能为空，请确认!");
            //开始日期的年份必须等于年度
            UIUtils.CheckError(temp.Text != "" && DateTime.Parse(temp.Text).Year != fyear, "选择时间跟选中年度不在同一年，请确认！");
            UIUtils.CheckError(Form.startDate.Text != "" && Form.endDate.Text != "" && DateTime.Parse(Form.startDate.Text) > DateTime.Parse(Form.endDate.Text), "结束日期不能小于开始日期，请确认！");
            // A date before the account set's start is cleared before the error is raised.
            if (Service.IsBeyondData(Form.startDate.Text))
            {
                Form.startDate.Text = "";
                UIUtils.CheckError(true, "开始时间不能小于账套启用时间");
            }
            if (Service.IsBeyondData(Form.endDate.Text))
            {
                Form.endDate.Text = "";
                UIUtils.CheckError(true, "截止时间不能小于账套启用时间！");
            }
        }

        public F_B_ConditionAction(F_B_ConditionForm form)
            :base(form)
        { }
        public F_B_ConditionAction()
            : base()
        { }
        protected override F_B_ConditionForm CreateForm()
        {
            return Galbenia.Windows.Gaml.GamlReader.LoadForm<F_B_ConditionForm>("AC/F_B_Condition.gaml");
        }
    }
}
