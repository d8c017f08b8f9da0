/*
 * Shows the current user's schedule entries in a calendar control and keeps them in step with add,
 * edit, delete and date-change actions. Initialize loads a month view padded out to whole weeks
 * with a synchronous service call and assigns the result as the scheduler's data source. The mode
 * buttons move the view to today, change mode and colour, then load again in the same way. Every
 * edit path ends by calling RefreshScheduleDataList, which asks the service asynchronously for the
 * scheduler's current page range and passes the result to RefreshDataSource.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Galbenia.Windows.Common;
using Carpa.Collections;
using Carpa.Net;
using Galbenia.Windows.Controls;

using CarpaServer.Crm.Proxy;
using CarpaClient;
using MyScheduler;

namespace CarpaClient.Crm
{
    [WebServiceProxyType(typeof(FrmCrmScheduleServiceProxy))]
    public partial class FrmCrmSchedule
    {
        #region Properties

        /// <summary>
        /// Hides the base Service property and casts it to this form's schedule proxy, which the
        /// WebServiceProxyType attribute names.
        /// </summary>
        public new FrmCrmScheduleServiceProxy Service
        {
            get { return (FrmCrmScheduleServiceProxy)base.Service; }
        }

        #endregion

        #region Constructors

        public FrmCrmSchedule()
        {
            // Required to initialize variables
            InitializeComponent();
        }

        #endregion

        #region Public Methods

        public override void Initialize()
        {
            InitSchudler();
            // Uses the same border height that every mode branch in doRadioButtonListChange sets.
            scheduler.BorderHight = 50;
        }
        
        #endregion

        #region Private Methods

        /// <summary>
        /// Loads entries for the month of scheduler.CurrentDateTime, so callers must set that date
        /// before calling this.
        /// </summary>
        private void InitSchudler()
        {

            DateTime currdate = scheduler.CurrentDateTime;
            // Formatting as year and month and appending "-01" gives the first day of that month.
            DateTime startTime = Convert.ToDateTime(currdate.ToString("yyyy-MM") + "-01");//开始时间
            int beginfromweek = (int)startTime.DayOfWeek;
            DateTime endTime = startTime.AddMonths(1).AddDays(-1);//结束时间

            int endfromweek = (int)endTime.DayOfWeek;
            // DayOfWeek counts from Sunday as 0, so the grid starts on a Sunday: if the 1st is a
            // Wednesday (3), the start moves back 3 days.
            startTime = startTime.AddDays(-1 * beginfromweek);
            // Moves the end forward to the following Saturday: a last day on a Friday (5) gains 6
            // - 5 = 1 day, and a Saturday gains none.
            endTime = endTime.AddDays(6 - endfromweek);

            IHashObject schParm = new HashObject();
            schParm["szbegindate"] = startTime;
            schParm["szenddate"] = endTime;
            // Loads use mode "S" and deletes use "D"; both send the code in the cmode key.
            schParm["cmode"] = "S";
            schParm["createid"] = UserInfo.UserID;
            IHashObject DRSchedules = Service.GetScheduleList(schParm);
            scheduler.DataSource = DRSchedules;
        }
      
        private void Form_Loaded(object sender, EventArgs e)
        {

            // Runs after Initialize has already set DataSource.
            scheduler.RefreshSchedulerList();
        }

        private void FormClosed(object sender, EventArgs e)
        {
            // The tooltip is closed so it does not stay on screen once the form closes.
            this.scheduler.tip.IsOpen = false;
        }

        private void Form_LostFocus(object sender, EventArgs e)
        {
            this.scheduler.tip.IsOpen = false;
        }

        #endregion
        #region 增加11/28
        public void doRadioButtonListChange(object sender, EventArgs e)
        {
            // The button's Tag holds the mode number, which is cast straight to SchedulerMode.
            int CmdArgument = Convert.ToInt32(((Galbenia.Windows.Controls.Button)sender).Tag);

            DateTime curdate = DateTime.Now;
            // Moves the view to today, so InitSchudler below loads today's month.
            scheduler.CurrentDateTime = curdate;

            scheduler.SchedulerMode = (SchedulerMode)CmdArgument;

            // Tags 1 and 2 mark the current day in red and tag 0 in black; any other tag keeps the
            // previous colour.
            if (CmdArgument == 1)
            {
                scheduler.BorderHight = 50;
                scheduler.CurentDayColor = "Red";
            }
            if (CmdArgument == 0)
            {
                scheduler.BorderHight = 50;
                scheduler.CurentDayColor = "Black";
            }
            if (CmdArgument == 2)
            {
                scheduler.BorderHight = 50;

                scheduler.CurentDayColor = "Red";
            }
            InitSchudler();
            scheduler.RefreshSchedulerList();
        }
        /// <summary>
        /// Opens the entry dialog for a new entry on the clicked date; calid 0 is what this form
        /// sends when an entry is added.
        /// </summary>
        public void doAddButtonClick(object sender, MyScheduler.SechedulerEventArgs e)
        {

            CrmScheduleInputAction action = new CrmScheduleInputAction();
            DateTime rqDate = e.Date;
            action.PageParams["createdate"] = rqDate;
            action.PageParams["calid"] = 0;
            // The reload runs on Closed, so it happens whether the dialog was saved or cancelled.
            action.Form.Closed += (sender1, e1) => {

                this.RefreshScheduleDataList(this.scheduler.CurPageBeginDate, this.scheduler.CurPageEndDate);
            
                                                   };
            action.ExecuteModal(this);
            


        }
        /// <summary>
        /// Opens the same dialog with the chosen entry's SchedulerId as calid, and reloads only
        /// when the dialog raises Ok.
        /// </summary>
        public void doUpdateButtonClick(object sender, MyScheduler.SechedulerEventArgs e)
        {
            

            CrmScheduleInputAction action = new CrmScheduleInputAction();
            action.PageParams["calid"] = e.Scheduler["SchedulerId"];
            action.ExecuteModal();
            action.Form.Ok += (sender1, e1) =>
                {
                    this.RefreshScheduleDataList(this.scheduler.CurPageBeginDate, this.scheduler.CurPageEndDate);
                };
            
        }
        public void doDelButtonClick(object sender, MyScheduler.SechedulerEventArgs e)
        {
            // Nothing is deleted unless the user confirms; the reload runs in the service callback
            // and does not check the returned value.
            Galbenia.Windows.Common.MessageBox.Confirm("日程 【" + e.Title + "】 将被删除,是否继续？", (result) =>
            {
                if (!result)
                {
                    return;
                }
                int calid = Convert.ToInt32(e.ShedulerID);
                IHashObject _parms = new HashObject();
                _parms["cmode"] = "D";
                _parms["calid"] = calid;
                this.Service.ModifySchedule(_parms, delegate(int result1)
                {
                    this.RefreshScheduleDataList(this.scheduler.CurPageBeginDate, this.scheduler.CurPageEndDate);
                });

             });
 
        }
        /// <summary>
        /// Clicking a day label has the same effect as the add button and uses the clicked date.
        /// </summary>
        public void DayLabelClick(object sender, MyScheduler.SechedulerEventArgs e)
        {
            doAddButtonClick(sender, e); //点击天无异于新增
        }
        #endregion
        #region 增加11/29
        /// <summary>
        /// Asks for summary criteria in a modal dialog, and when it raises Ok opens the summary
        /// page as an MDI child.
        /// </summary>
        public void doSummary(object sender, EventArgs e)
        {
         
            CrmScheduleQtyAction action = new CrmScheduleQtyAction();
          
            action.ExecuteModal();
            action.Form.Ok += (sender1, e1) =>
            {
                IHashObject pageParms = action.Form.SaveData(); ;
               CrmScheduleSummary csAction = new CrmScheduleSummary();
                // Cloning means that adding the mode and user id below does not change the
                // dialog's own saved data.
                csAction.PageParams = pageParms.Clone();
                csAction.PageParams["cmode"] = "Q";
                csAction.PageParams["createid"] = UserInfo.UserID;
                csAction.ExecuteMDI();
            };
        }
        public void doModifyDate(object sender, MyScheduler.SechedulerEventArgs e)
        {
            this.RefreshScheduleDataList(this.scheduler.CurPageBeginDate, this.scheduler.CurPageEndDate);
        }
        #endregion
        /// <summary>
        /// Used by all edit paths; unlike InitSchudler it updates the existing data source instead
        /// of replacing it.
        /// </summary>
        private void RefreshScheduleDataList(DateTime beginDate, DateTime endDate)
        {
            IHashObject schParm = new HashObject();
            schParm["szbegindate"] = beginDate;
            schParm["szenddate"] = endDate;
            schParm["cmode"] = "S";
            schParm["createid"] = UserInfo.UserID;
            this.Service.GetScheduleList(schParm, (IHashObject result) =>
            {
                this.scheduler.RefreshDataSource(result);
            });


        }
    }
}
