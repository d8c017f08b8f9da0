/*
 * Gathers report parameters into the public result hash, which is replaced at the end of DoOK. The
 * dialog has two exclusive modes: period mode enables the voucher-number bounds, and date mode
 * enables the begin and end dates. OnPeriodChange and OnDateChange flip both check boxes and the
 * enabled inputs together through SetIsEnabled. Changing a begin or end month moves the matching
 * date through ReportCommon.SetFtypePeriodDate.
 */
using System;
using System.Windows;
using Carpa.Collections;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaClient.Common;
using CarpaClient;
using CarpaClient.Common;
using CarpaServer.Report.finance.Proxy;

namespace CarpaClient.Report.finance
{
    /// <summary>
    /// FtypCollectInput页面的编程类。  一级科目汇总
    /// </summary>
    public class FtypeCollectInputAction : PageAction<FtypeCollectInputForm, FtypeCollectInputServiceProxy>
    {
        // 返回结果数据
        public IHashObject result = new HashObject();

        public override void Initialize()
        {
            base.Initialize();

            this.Form.BeginMonth.Change += OnBeginMonthChange;
            this.Form.EndMonth.Change += OnEndMonthChange;
            ReportCommon.LoadPeriod(this.Form.BeginMonth, true, true, 0);
            ReportCommon.LoadPeriod(this.Form.EndMonth, true, true, 0);
            ReportCommon.SetFtypePeriodDate(this.Form.BeginDate, "B", "-1");
            ReportCommon.SetFtypePeriodDate(this.Form.EndDate, "E", "-1");
            // The dialog opens in period mode, so the date pickers start disabled even though both
            // dates were seeded with "-1".
            this.Form.Period.IsChecked = true;
            this.Form.BeginDate.IsEnabled = false;
            this.Form.EndDate.IsEnabled = false;
        }

        internal void DoOK(object sender, EventArgs e)
        {
            // Month texts are compared as integers in both modes, and Convert.ToInt32 throws on
            // non-numeric text.
            UIUtils.CheckError(Convert.ToInt32(this.Form.BeginMonth.Text) > Convert.ToInt32(this.Form.EndMonth.Text), "开始期间不能大于结束期间！");
            if (this.Form.Date.IsChecked)
            {
                DateTime? s = this.Form.BeginDate.Date;
                DateTime? y = this.Form.EndDate.Date;
                UIUtils.CheckError(s.HasValue && y.HasValue && s.Value > y.Value, "开始日期不能大于结束日期！");
                DateTime exists3 = ReportCommon.GetPeriodDate(this.Form.BeginMonth.Text, "B");
                // In date mode the begin date may not be earlier than GetPeriodDate for the begin
                // month with "B", nor the end date later than GetPeriodDate for the end month with
                // "E".
                UIUtils.CheckError(exists3 > this.Form.BeginDate.Date || ReportCommon.GetPeriodDate(this.Form.EndMonth.Text, "E") < this.Form.EndDate.Date, "所选日期在所选期间的日期之外，请重新选择！");
            }
            else
            {
                string beginID = this.Form.StartID.Text;
                string endID = this.Form.EndID.Text;
                // Voucher numbers are compared only when both are filled in, so a start of 5 with
                // no end passes; Convert.ToUInt32 throws on negative or non-numeric text.
                if (!string.IsNullOrEmpty(beginID) && !string.IsNullOrEmpty(endID))
                {
                    UIUtils.CheckError(Convert.ToUInt32(beginID) > Convert.ToUInt32(endID), "凭证号的开始值不能大于结束值！");
                }
            }

            // The form's own SaveData result is overlaid with these keys. CollectSort falls back
            // to the literal " -1" when no voucher type is selected, istail is 1 or 0, and
            // ChargeUp is the raw selected index.
            this.result = this.Form.SaveData();
            this.result["PeriodStart"] = this.Form.BeginMonth.Text;
            this.result["PeriodEnd"] = this.Form.EndMonth.Text;
            this.result["CollectSort"] = this.Form.DocumentChr.SelectedIndex >= 0 ? ((IHashObject)this.Form.DocumentChr.SelectedItem).GetValue<string>("vouchertype") : " -1";
            this.result["FtypeLevel"] = this.Form.TypeLevel.Text;
            this.result["istail"] = this.Form.EndLevel.IsChecked ? 1 : 0;
            this.result["ChargeUp"] = this.Form.ChargeType.SelectedIndex;

            // IsChenage is "XH" in period mode and "RQ" in date mode; the voucher-number and date
            // texts are stored in either mode, so only IsChenage tells which pair applies.
            this.result["IsChenage"] = this.Form.Period.IsChecked ? "XH" : "RQ";
            this.result["XHStart"] = this.Form.StartID.Text;
            this.result["XHEnd"] = this.Form.EndID.Text;
            this.result["DateStart"] = this.Form.BeginDate.Text;
            this.result["DateEnd"] = this.Form.EndDate.Text;
        }

        private void OnEndMonthChange(object sender, EventArgs e)
        {
            ReportCommon.SetFtypePeriodDate(this.Form.EndDate, "E", this.Form.EndMonth.Text);
        }

        private void OnBeginMonthChange(object sender, EventArgs e)
        {
            ReportCommon.SetFtypePeriodDate(this.Form.BeginDate, "B", this.Form.BeginMonth.Text);
        }
        
        internal void OnEndLevelClick(object sender, EventArgs e)
        {
            if (this.Form.EndLevel.IsChecked)
            {
                // Checking EndLevel selects the last entry of TypeLevel's data source, which must
                // be an IList, and locks the list; unchecking only re-enables it and keeps the
                // selection.
                this.Form.TypeLevel.SelectedIndex = ((System.Collections.IList)this.Form.TypeLevel.DataSource).Count - 1;
                this.Form.TypeLevel.IsEnabled = false;
            }
            else
            {
                this.Form.TypeLevel.IsEnabled = true;
            }
        }

        internal void OnPeriodChange(object sender, EventArgs e)
        {
            // Unlike OnDateChange, switching back to period mode also resets both dates from the
            // current months.
            this.Form.Period.IsChecked = true;
            this.Form.Date.IsChecked = false;
            SetIsEnabled(true);
            ReportCommon.SetFtypePeriodDate(this.Form.BeginDate, "B", this.Form.BeginMonth.Text);
            ReportCommon.SetFtypePeriodDate(this.Form.EndDate, "E", this.Form.EndMonth.Text);
        }

        private void SetIsEnabled(bool IsPeriod)
        {
            // One flag drives both pairs: the voucher-number inputs follow IsPeriod, and the date
            // inputs follow its opposite.
            this.Form.StartID.IsEnabled = this.Form.EndID.IsEnabled = IsPeriod;
            this.Form.BeginDate.IsEnabled = this.Form.EndDate.IsEnabled = !IsPeriod;
        }

        internal void OnDateChange(object sender, EventArgs e)
        {
            this.Form.Period.IsChecked = false;
            this.Form.Date.IsChecked = true;
            SetIsEnabled(false);
        }
        
        public FtypeCollectInputAction(FtypeCollectInputForm form)
            : base(form)
        {
        }

        public FtypeCollectInputAction()
        {
        }

        protected override FtypeCollectInputForm CreateForm()
        {
            return GamlReader.LoadForm<FtypeCollectInputForm>("Report/finance/FtypeCollectInput.gaml");
        }
    }
}
