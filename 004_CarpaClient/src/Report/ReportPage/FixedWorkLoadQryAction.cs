/*
 * Runs a dialog that picks a start and an end accounting period from year and month drop-downs.
 * Initialize fills both year lists from the server-supplied "YearList", selects the entry named
 * "本年", loads its months through Service.LoadMonth and selects "本月" in both month lists. Changing
 * either year reloads only that side's months. On OK, the form data plus start date, end date and
 * a display range are stored in DateParms after checking that the start is not later than the end.
 */
using Carpa.Collections;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaClient.Common;
using CarpaClient.Tc;
using CarpaClient;
using GraspControls;
using GraspControls.Tc;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows;
using CarpaServer.Report.ReportPage.Proxy;

namespace CarpaClient.Report.ReportPage
{
    public class FixedWorkLoadQryAction : PageAction<FixedWorkLoadQryForm, FixedWorkLoadQryServiceProxy>
    {
        /// <summary>
        /// Holds an empty HashObject until DoOKClick replaces it with the saved form data plus
        /// "startdate", "enddate" and "monthname".
        /// </summary>
        public IHashObject DateParms = new HashObject();
        public override void Initialize()
        {
            base.Initialize();


            InitControl();

            IList yearList = this.ServerContext["YearList"] as IList;
            // Both year drop-downs share the same list object.
            Form.sYear.DataSource = yearList;
            Form.eYear.DataSource = yearList;
            int year = 0;
            IHashObject YearCurrent = new HashObject();
            // Keeps the last entry named "本年", and if no entry matches, index 0 is selected.
            foreach (IHashObject item in yearList)
            {
                if (item.GetValue<string>("yearname", string.Empty) == "本年")
                {
                    YearCurrent = item;
                    year = yearList.IndexOf(YearCurrent);
                }
            }
            Form.sYear.SelectedIndex = year;
            Form.eYear.SelectedIndex = year;
            // The months of the current year are loaded once and shared by both month drop-downs.
            IList monthList = Service.LoadMonth(YearCurrent.GetValue<int>("yearperiod"));
            int month = 0;
            foreach (IHashObject item in monthList)
            {
                if (item.GetValue<string>("monthname") == "本月")
                {
                    month = monthList.IndexOf(item);
                }
            }

            Form.eMonth.DataSource = Form.sMonth.DataSource = monthList;
            Form.eMonth.SelectedIndex = Form.sMonth.SelectedIndex = month;

            // The reload handlers are attached only after the initial selections are set.
            Form.sYear.Change += DosYearChange;
            Form.eYear.Change += DoeYearChange;
        }

        private void InitControl()
        {
            // Removes the tax-rate unit from the fixed-asset selector's mode.
            GraspXWSelectorEdit Fixed = Form.FindControl<GraspXWSelectorEdit>("FixedAssets");
            Fixed.Mode = GraspSelectorManager.FindSelector(Fixed.TypeName, Fixed.ModeName);
            Fixed.Mode.Units.Remove(SelectorUnit.税率);

        }
        private void DosYearChange(object sender, EventArgs e)
        {
            IHashObject yearItem = Form.sYear.SelectedItem as IHashObject;
            int yearperiod = yearItem.GetValue<int>("yearperiod");
            IList monthList = Service.LoadMonth(yearperiod);
            Form.sMonth.DataSource = monthList;
            int month = 0;
            foreach (IHashObject item in monthList)
            {
                // Selects the last month entry whose period is 13, or index 0 if there is none.
                if (item.GetValue<int>("period") == 13)
                {
                    month = monthList.IndexOf(item);
                }
            }
            Form.sMonth.SelectedIndex = month;
        }
        /// <summary>
        /// Mirrors DosYearChange for the end year and end month.
        /// </summary>
        private void DoeYearChange(object sender, EventArgs e)
        {
            IHashObject yearItem = Form.eYear.SelectedItem as IHashObject;
            int yearperiod = yearItem.GetValue<int>("yearperiod");
            IList monthList = Service.LoadMonth(yearperiod);
            Form.eMonth.DataSource = monthList;
            int month = 0;
            foreach (IHashObject item in monthList)
            {
                if (item.GetValue<int>("period") == 13)
                {
                    month = monthList.IndexOf(item);
                }
            }
            Form.eMonth.SelectedIndex = month;
        }
        internal void DoOKClick(object sender, EventArgs e)
        {
            // DateParms is replaced here, so keys from an earlier OK do not carry over.
            DateParms = Form.SaveData();
            IHashObject yearItem = Form.sYear.SelectedItem as IHashObject;
            IHashObject monthItem = Form.sMonth.SelectedItem as IHashObject;
            string monthname = yearItem.GetValue<string>("yearname", string.Empty) + monthItem.GetValue<string>("monthname", string.Empty);
            // If the month item has no date, the current time is used, and the end date defaults
            // the same way.
            DateTime startdate = monthItem.GetValue<DateTime>("startdate", DateTime.Now);
            yearItem = Form.eYear.SelectedItem as IHashObject;
            monthItem = Form.eMonth.SelectedItem as IHashObject;
            string endmonth = yearItem.GetValue<string>("yearname", string.Empty) + monthItem.GetValue<string>("monthname", string.Empty);
            DateTime enddate = monthItem.GetValue<DateTime>("enddate", DateTime.Now);
            // The check runs before any date keys are written to DateParms or the form is closed.
            UIUtils.CheckError(startdate > enddate, "开始期间不能大于结束期间！");
            // The dates are stored as short date strings, so their format follows the current
            // culture.
            DateParms["startdate"] = startdate.ToShortDateString();
            DateParms["enddate"] = enddate.ToShortDateString();
            // Builds the display text as start year and month, then " 至 ", then end year and
            // month.
            DateParms["monthname"] = monthname + " 至 " + endmonth;
            Form.DoOk();
        }
        public FixedWorkLoadQryAction(FixedWorkLoadQryForm form) : base(form)
        {
        }
        public FixedWorkLoadQryAction()
            : base()
        {
        }

        protected override FixedWorkLoadQryForm CreateForm()
        {
            return GamlReader.LoadForm<FixedWorkLoadQryForm>("Report/ReportPage/FixedWorkLoadQry.gaml");
        }
    }

}
