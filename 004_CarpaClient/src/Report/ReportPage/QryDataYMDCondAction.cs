/*
 * Collects a year, month or day report condition from a tabbed form and writes it into PageParams
 * for the caller. DoFormLoaded fills defaults, picks the starting tab from the incoming "mode"
 * parameter and loads the year list from the service. DoOK checks the input on the selected tab
 * and stores the chosen year in tmpYearperiod. CopyData then reads that field and the form to set
 * the outgoing keys. Tab indexes 0, 1 and 2 match modes Y, M and D throughout.
 */
using System;
using System.Collections;

using Galbenia.Windows.Controls;
using Carpa.Collections;

namespace CarpaClient.Report.ReportPage
{
	public class QryDataYMDCondAction : PageAction<QryDataYMDCondForm,CarpaServer.Report.ReportPage.Proxy.QryDataYMDCondServiceProxy>
	{
        /// <summary>
        /// DoOK sets this year for tab 0 or tab 1, and CopyData sends it out as "yearperiod". On
        /// tab 2 it keeps the value from an earlier call, which is zero at first.
        /// </summary>
        private int tmpYearperiod;

        public override void Initialize()
		{
			base.Initialize();
            
        }

        internal void DoFormLoaded(Object sender, EventArgs e)
        {
            Form.Month.Value = CarpaClient.SysData.Period;
            Form.StatisDate.Value = DateTime.Now;

            Form.FindControl<TextLabel>("HintLabel").IsVisible = !CarpaClient.SysData.FINANCE;
            // The mode defaults to "Y" and is upper-cased before the switch. An unknown mode
            // leaves the tab selection as the form set it.
            string mode = PageParams.GetValue<String>("mode", "Y");
            switch (mode.ToUpper())
            {
                case "Y":
                    this.Form.PageControl.SelectedTabIndex = 0;
                    break;
                case "M":
                    this.Form.PageControl.SelectedTabIndex = 1;
                    break;
                case "D":
                    this.Form.PageControl.SelectedTabIndex = 2;
                    break;
                default:
                    break;
            }

            // Both year pickers share one list and start at index 0. When ChooseYear2 is at index
            // 0, DoOK uses SysData.Period as the month limit; at any other index it asks the
            // service.
            IList yearperiod = Service.GetYearinfo();

            this.Form.ChooseYear.DataSource = yearperiod;
            this.Form.ChooseYear2.DataSource = yearperiod;
            this.Form.ChooseYear.SelectedIndex = 0;
            this.Form.ChooseYear2.SelectedIndex = 0;

            // Focus moves to the OK button after the current dispatch, and again each time a tab
            // is selected.
            Form.Dispatcher.BeginInvoke(()=>
            {
                Form.bDoOK.Focus(true);
            });
            Form.PageControl.Selected += (sender1, e1) =>
            {
                Form.bDoOK.Focus(true);
            };
        }

        internal void DoOK(Object sender, EventArgs e)
		{
            switch (this.Form.PageControl.SelectedTabIndex)
            {
                case 0:
                    this.tmpYearperiod = Int32.Parse(this.Form.ChooseYear.Value.ToString());
                    break;
                case 1:
                    int month = Int32.Parse(this.Form.Month.Value.ToString());
                    int maxmonth;
                    // Example: with ChooseYear2 at index 0 and SysData.Period set to 6, month 7 or
                    // month 0 fails the range check, while months 1 to 6 pass. For other years the
                    // limit is "period" from the first row that GetPeriod returns, with 0 as the
                    // default.
                    if (this.Form.ChooseYear2.SelectedIndex == 0)
                    {
                        maxmonth = CarpaClient.SysData.Period;
                    }
                    else
                    {
                        IList list = this.Service.GetPeriod(this.Form.ChooseYear2.Value.ToString());
                        IHashObject hashper = (IHashObject)(list[0]);
                        maxmonth = hashper.GetValue<Int32>("period", 0);
                    }
                    if (month > maxmonth || month < 1)
                    {
                        this.Form.Month.Focus();
                        Galbenia.Windows.Common.UIUtils.CheckError(true, "请输入正确的会计月！");
                    }
                    this.tmpYearperiod = Int32.Parse(this.Form.ChooseYear2.Value.ToString());
                    break;
                case 2:
                    break;
                default:
                    break;
            }
            CopyData();

		}

        public void CopyData()
        {
            string datestr = string.Empty;
            string mode1 = String.Empty;
            bool showDayNull = false;//无数据项不显示
            // Only the day tab uses the picked date. The year and month tabs start from today, and
            // the month tab then replaces only the month.
            DateTime sysTime = this.Form.PageControl.SelectedTabIndex == 2 ? 
                DateTime.Parse(this.Form.StatisDate.Value.ToString()) : DateTime.Now;
            int year = sysTime.Year;
            int month = sysTime.Month;
            int day = sysTime.Day;
            switch (this.Form.PageControl.SelectedTabIndex)
            {
                case 0:
                    showDayNull = this.Form.ShowMonthZero.IsChecked;
                    mode1 = "Y";
                    // For tabs 0 and 1, datestr holds today's year rather than the selected year,
                    // which is sent out separately as "yearperiod".
                    datestr = DateTime.Now.ToString("yyyy");
                    break;
                case 1:
                    showDayNull = this.Form.ShowDayZero.IsChecked;
                    month = Int32.Parse(this.Form.Month.Value.ToString());
                    mode1 = "M";
                    datestr = DateTime.Now.ToString("yyyy");
                    break;
                case 2:
                    mode1 = "D";
                    datestr = DateTime.Parse(this.Form.StatisDate.Value.ToString()).ToString("yyyy-MM-dd");
                    break;
                default:
                    break;
            }
            int yearperiod = this.tmpYearperiod;
            PageParams["mode"] = mode1;
            PageParams["yearperiod"] = yearperiod;
            PageParams["y"] = year;
            PageParams["m"] = month;
            PageParams["d"] = day;
            PageParams["bnull"] = showDayNull;
            PageParams["date"] = datestr;
        }

        public QryDataYMDCondAction(QryDataYMDCondForm form)
            : base(form)
        {
        }

        public QryDataYMDCondAction()
        {
        }

        protected override QryDataYMDCondForm CreateForm()
        {
            return Galbenia.Windows.Gaml.GamlReader.LoadForm<QryDataYMDCondForm>("Report/ReportPage/QryDataYMDCond.gaml");
        }
    }
}
