/*
 * Fills a year picker from the "YearList" entry of ServerContext and a month picker from the
 * service's months for the chosen year. It preselects the rows named "本年" and "本月" and reloads the
 * months whenever the year changes. On OK it takes the form's saved data, adds a combined period
 * name and the month's start and end dates, keeps the result in DateParms and then calls the
 * form's DoOk. The OK handler reads SelectedItem from both pickers, so Initialize must have bound
 * their lists first.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Galbenia.Windows.Controls;
using Carpa.Collections;
using Galbenia.Windows.Gaml;
using GraspControls.Tc;
using CarpaClient.Tc;
using Galbenia.Windows.Common;
using CarpaServer.Report.ReportPage.Proxy;


using GraspControls;
namespace CarpaClient.Report.ReportPage
{
    public class FixedDepreciationQryAction : PageAction<FixedDepreciationQryForm, FixedDepreciationQryServiceProxy>
    {
        /// <summary>
        /// Starts empty and is replaced as a whole by DoOKClick, so it holds the form data plus the
        /// period keys only after OK has been pressed.
        /// </summary>
        public IHashObject DateParms = new HashObject();

        /// <summary>
        /// 初始化Form
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();
            // The FixedAssets selector is set up before the pickers are filled.
            InitControl();
            IList yearlist = ServerContext["YearList"] as IList;
            base.Form.Year.DataSource = yearlist;
            int i = 0;
            IHashObject yearrow = new HashObject();
            // When several rows are named "本年" the last one wins; when none is, index 0 is
            // selected and yearrow stays the empty object created above.
            foreach (IHashObject row in yearlist)
            {
                if (row.GetValue("yearname", string.Empty) == "本年")
                {
                    yearrow = row;
                    i = yearlist.IndexOf(yearrow);
                }
            }
            base.Form.Year.SelectedIndex = i;
            int yearperiod = yearrow.GetValue<int>("yearperiod");
            // Months depend on the selected year's yearperiod, so they can only be loaded after
            // the year row is found.
            IList monlist = base.Service.LoadMonth(yearperiod);
            int y = 0;
            // Same rule as for years: the last "本月" row wins, otherwise the first month is
            // selected.
            foreach (IHashObject row in monlist)
            {
                if (row.GetValue<string>("monthname") == "本月")
                {
                    y = monlist.IndexOf(row);
                }
            }
            base.Form.Month.DataSource = monlist;
            base.Form.Month.SelectedIndex = y;
     
          
            // From here on, each change of year rebuilds the month list through DoYearChange.
            base.Form.Year.Change += this.DoYearChange;

        }

        /// <summary>
        /// 初始化编辑界面
        /// </summary>

        private void InitControl()
        {
            GraspXWSelectorEdit fixedassets = this.Form.FindControl<GraspXWSelectorEdit>("FixedAssets");
            // The mode is looked up from the control's own TypeName and ModeName, and the OldCode
            // unit is then removed from that mode.
            fixedassets.Mode = GraspSelectorManager.FindSelector(fixedassets.TypeName, fixedassets.ModeName);
            fixedassets.Mode.Units.Remove(SelectorUnit.OldCode);

        }

     

      
        /// <summary>
        /// The month list is rebuilt with the Initialize rule, so the month resets to "本月" or index
        /// 0 instead of keeping the earlier choice.
        /// </summary>
        private void DoYearChange(object sender, EventArgs e)
        {
            IHashObject yearrow = base.Form.Year.SelectedItem as IHashObject;
            int yearperiod = yearrow.GetValue<int>("yearperiod");
            IList monlist = base.Service.LoadMonth(yearperiod);
            int i = 0;
            foreach (IHashObject row in monlist)
            {
                if (row.GetValue<string>("monthname") == "本月")
                {
                    i = monlist.IndexOf(row);
                }
            }
            base.Form.Month.DataSource = monlist;
         
            base.Form.Month.SelectedIndex = i;
            
        }



        #region 事件

        internal void DoOKClick(object sender, EventArgs e)
        {
            
                DateParms = base.Form.SaveData();
                IHashObject yearrow = base.Form.Year.SelectedItem as IHashObject;
                IHashObject monrow = base.Form.Month.SelectedItem as IHashObject;
                // The period name joins the year name and the month name, e.g. "本年" + "本月" gives
                // "本年本月"; a missing name adds an empty string.
                DateParms["monthname"] = yearrow.GetValue<string>("yearname",string.Empty) + monrow.GetValue<string>("monthname",string.Empty);
                // Dates are copied as strings from the month row and are empty when the row lacks
                // them.
                DateParms["startdate"] = monrow.GetValue<string>("startdate", string.Empty);
                DateParms["enddate"] = monrow.GetValue<string>("enddate", string.Empty);
            // Runs only after DateParms is complete, so code that reads it after DoOk sees the
            // chosen period.
            base.Form.DoOk();
        }
        #endregion

        public FixedDepreciationQryAction(FixedDepreciationQryForm form) : base(form) { }

        public FixedDepreciationQryAction()
        {
        }
        protected override FixedDepreciationQryForm CreateForm()
        {
            return GamlReader.LoadForm<FixedDepreciationQryForm>("Report/ReportPage/FixedDepreciationQry.gaml");
        }
    }
}
