/*
 * Collects the input for a money summary report. The year list and both period lists are filled
 * from ranges that GetFyearOrFperiod returns for the current user and Stype. The three Combin
 * options are kept in line with MoneyType and with how many Stype ids are chosen. On confirm, the
 * form data is packed into QueryData and either returned through DoOk or handed to a new
 * TEMoneySummaryReportAction. FyearChange must run before FperiodChange, because the period query
 * uses the selected year.
 */
using System;
using CarpaServer.Teller.Proxy;
using Galbenia.Windows.Controls;
using Carpa.Collections;
using Galbenia.Windows.Gaml;
using System.Windows.Controls;
using System.Windows;
using CarpaClient.Teller;
using CarpaClient.SelectScheme;
using CarpaClient.Common;


namespace CarpaClient.Teller
{
    public class TEMoneySummaryReportInputAction : ReportBasePager<TEMoneySummaryReportInputForm, TEMoneySummaryReportInputServiceProxy>
    {
        /// <summary>
        /// Set by doConfirm to the last confirmed input, including the derived periodrange and
        /// combination keys.
        /// </summary>
        public Carpa.Collections.IHashObject QueryData { get; set; }

        public override void Initialize()
        {
            base.Initialize();
            //加载数据
            this.Form.Combin0.IsChecked = this.Form.Combin0.IsEnabled;
            // Combin1 is shown only when produceName is "A8"; for "V3", Combin2 gets a different
            // label.
            this.Form.Combin1.IsVisible = AppUtilsClient.produceName == "A8" ? true : false;

            if (AppUtilsClient.produceName == "V3")
            {
                this.Form.Combin2.Text = "金融机构";
            }

            // The year list is built first because FperiodChange returns early without a selected
            // year.
            FyearChange();
            FperiodChange();
        }

        private void FyearChange()
        {
            IHashObject DT = new HashObject();
            DT["etypeid"] = UserInfo.UserID;
            DT["stypeid"] = this.Form.Stype.Value;
            DT["type"] = 0;//年份
            // Type 0 asks for the year range, so no year is sent.
            DT["fyear"] = null;

            int minFYear = 0, maxFYear = 0;
            ListItem LItem;
            IHashObject Result = Service.GetFyearOrFperiod(DT);
            minFYear = Result.GetValue<int>("minfyear");
            maxFYear = Result.GetValue<int>("maxfyear");
            
            this.Form.Fyear.DataSource = null;
            // One item per year in the inclusive range; minfyear 5 and maxfyear 7 give items 5, 6
            // and 7. If min exceeds max, no items are added.
            for (int i = minFYear; i <= maxFYear; i++)
            {
                LItem = new ListItem();
                LItem.Value = i;
                LItem.Text = i.ToString();
                this.Form.Fyear.Items.Add(LItem);
            }

            this.Form.Fyear.Value = Result.GetValue<int>("fyear");
        }

        private void FperiodChange()
        {
            // With no year selected, the period lists are left as they were.
            if(this.Form.Fyear.Value == null)
                return;

            IHashObject DT = new HashObject();
            DT["etypeid"] = UserInfo.UserID;
            DT["stypeid"] = this.Form.Stype.Value;
            DT["type"] = 1;//期间
            DT["fyear"] = this.Form.Fyear.Value;

            int minFPeriod = 0, maxFPeriod = 0;
            ListItem LItem;
            IHashObject Result = Service.GetFyearOrFperiod(DT);
            minFPeriod = Result.GetValue<int>("minfperiod");
            maxFPeriod = Result.GetValue<int>("maxfperiod");

            this.Form.dropForm.DataSource = null;
            this.Form.dropTo.DataSource = null;
            for (int i = minFPeriod; i <= maxFPeriod; i++)
            {
                LItem = new ListItem();
                LItem.Value = i;
                LItem.Text = i.ToString();
                this.Form.dropForm.Items.Add(LItem);
                // The same ListItem object is added to both lists.
                this.Form.dropTo.Items.Add(LItem);
            }

            // The selected index is the offset from the first period: minfperiod 1 and fperiod 4
            // give index 3, the fourth item in both lists.
            int idx = Result.GetValue<int>("fperiod") - minFPeriod;
            this.Form.dropForm.SelectedIndex = idx;
            this.Form.dropTo.SelectedIndex = idx;
        }

        protected override void doBeforeSchemeDataBind(SchemeAppEventArgs e)
        {
            base.doBeforeSchemeDataBind(e);

            // Money type 1 stores all three combination flags as the string "False", matching the
            // cleared state doMoneyTypeChange gives type 1.
            if (e.DataSource.GetValue<int>("moneytype", 0) == 1)
            {
                e.DataSource["combin0"] = "False";
                e.DataSource["combin1"] = "False";
                e.DataSource["combin2"] = "False";
            }

            // A stored Stype rebuilds both the year and the period lists for that Stype.
            if (e.DataSource.ContainsKey("stypeid") && e.DataSource["stypeid"] != "")
            {
                this.Form.Stype.Value = e.DataSource["stypeid"];
                FyearChange();
                FperiodChange();
            }
            // A stored year then replaces the year chosen by FyearChange, and only the periods are
            // rebuilt.
            if (e.DataSource.ContainsKey("fyear"))
            {
                this.Form.Fyear.Value = e.DataSource["fyear"];
                FperiodChange();
            }
        }
        internal void doConfirm(object sender, EventArgs e)
        {
            IHashObject DT = this.Form.SaveData();
            // Only a start after the end is refused; equal periods are accepted.
            if (DT.GetValue<int>("startfperiod") > DT.GetValue<int>("endfperiod"))
            {
                 Galbenia.Windows.Common.MessageBox.Show("开始期间大于结束期间，请调整！");
                 return;
            }
            // For example, periods 3 and 5 give "3 - 5".
            DT["periodrange"] = DT.GetValue<string>("startfperiod", "") + " - " + DT.GetValue<string>("endfperiod", "");
            // 0 if Combin0 is checked, else 1 if Combin1 is, else 2, even when none of them is
            // checked.
            DT["combination"] = this.Form.Combin0.IsChecked == true ? 0 : this.Form.Combin1.IsChecked == true ? 1 : 2;
            this.QueryData = DT;

            if (UserConfig.saveinput)
            {
                schemeEvent.DefaultSchemeRegClick(true);
            }

            // With notre = 1 the form ends through DoOk. Otherwise the data goes to a new report
            // action through doExecuteMdiClose together with this form.
            if (PageParams.GetValue<int>("notre") == 1)
            {
                this.Form.DoOk();
            }
            else
            {
                new ActionFormEvent().doExecuteMdiClose(CarpaClient.Plug.ObjectFactory.Create<PageAction>(typeof(TEMoneySummaryReportAction)), DT, Form);
            }
        }

        public void doFyearChange(object sender, EventArgs e)
        {
            FperiodChange();
        }

        public void doStypeChange(object sender, EventArgs e)
        {
            // Both lists are rebuilt for the new Stype before the combination options are reset.
            FyearChange();
            FperiodChange();
            if (Form.MoneyType.Value != null && (int)Form.MoneyType.Value == 0)
            {
                string strStypeid = (this.Form.Stype.Value ?? "").ToString();
                // Ids split on ',' or ';', so "3,7" counts as two; a null Value becomes "", which
                // counts as one.
                string[] strStypeids = strStypeid.Split(new char[] { ',', ';' });
                this.Form.Combin0.IsEnabled = true;
                this.Form.Combin0.IsChecked = true;
                // More than one id forces Combin1 and disables Combin0.
                if (strStypeids.Length > 1)
                {
                    this.Form.Combin1.IsChecked = true;                                    
                    this.Form.Combin0.IsEnabled = false;
                }
            }
        }

        internal void doMoneyTypeChange(object sender, EventArgs e)
        {
            // Starts from everything enabled with Combin0 checked. Null or type 1 then disables
            // the group and clears all three checks. The (int) casts require Value to be a boxed
            // int.
            this.Form.Combin.IsEnabled = true;
            this.Form.Combin0.IsChecked = true;
            this.Form.isContain.IsEnabled = true;
            if (Form.MoneyType.Value == null || (int)Form.MoneyType.Value == 1)
            {
                this.Form.Combin.IsEnabled = false;
                this.Form.Combin0.IsChecked = false;
                this.Form.Combin1.IsChecked = false;
                this.Form.Combin2.IsChecked = false;
                this.Form.isContain.IsEnabled = false;
            }
            else if (Form.MoneyType.Value != null && (int)Form.MoneyType.Value == 0)
            {
                string strStypeid = (this.Form.Stype.Value ?? "").ToString();
                string[] strStypeids = strStypeid.Split(new char[] { ',', ';' });
                this.Form.Combin0.IsEnabled = true;
                if (strStypeids.Length > 1)
                {
                    this.Form.Combin1.IsChecked = true;
                    this.Form.Combin0.IsEnabled = false;
                }
            }
        }
        internal void doMoneyTypeBind(object sender, EventArgs e)
        {
            // Same rules as doMoneyTypeChange, except that Combin0 is not checked first, so a
            // selection restored by binding is kept.
            this.Form.Combin.IsEnabled = true;
            this.Form.isContain.IsEnabled = true;
            if (Form.MoneyType.Value == null || (int)Form.MoneyType.Value == 1)
            {
                this.Form.Combin.IsEnabled = false;
                this.Form.Combin0.IsChecked = false;
                this.Form.Combin1.IsChecked = false;
                this.Form.Combin2.IsChecked = false;
                this.Form.isContain.IsEnabled = false;
            }
            else if (Form.MoneyType.Value != null && (int)Form.MoneyType.Value == 0)
            {
                string strStypeid = (this.Form.Stype.Value ?? "").ToString();
                string[] strStypeids = strStypeid.Split(new char[] { ',', ';' });
                this.Form.Combin0.IsEnabled = true;
                if (strStypeids.Length > 1)
                {
                    this.Form.Combin1.IsChecked = true;
                    this.Form.Combin0.IsEnabled = false;
                }
            }
        }
        internal void doStypeDataBind(object sender, EventArgs e)
        {
            // Only changes whether Combin0 is enabled; no check state is altered.
            if (Form.MoneyType.Value != null && (int)Form.MoneyType.Value == 0)
            {
                string strStypeid = (this.Form.Stype.Value ?? "").ToString();
                string[] strStypeids = strStypeid.Split(new char[] { ',', ';' });
                this.Form.Combin0.IsEnabled = true;
                if (strStypeids.Length > 1)
                {
                    this.Form.Combin0.IsEnabled = false;
                }
            }
        }


        public TEMoneySummaryReportInputAction(TEMoneySummaryReportInputForm form)
            : base(form)
        {
        }

        public TEMoneySummaryReportInputAction()
        {
        }

        protected override TEMoneySummaryReportInputForm CreateForm()
        {
            return GamlReader.LoadForm<TEMoneySummaryReportInputForm>("Teller/TEMoneySummaryReportInput.gaml");
        }
    }
}
