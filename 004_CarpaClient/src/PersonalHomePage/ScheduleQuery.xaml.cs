/*
 * A schedule calendar page built on a scheduler control. The constructor stores a visible date
 * range in PageParams: the scheduler's current month, widened to whole weeks. Initialize sizes the
 * control from the host window and binds it to the "schedulerdata" entry of the server context.
 * The add, update and delete handlers each check LIMIT_CRM_DATE_MANAGE first. They then open
 * ScheduleAction or ask for confirmation, and afterwards query GetScheduleList for the scheduler's
 * current page dates and pass the result to RefreshDataSource. Closing the form or losing focus
 * closes the scheduler's tooltip.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Carpa.Collections;
using Carpa.Net;
using Galbenia.Windows;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaServer.PersonalHomePage.Proxy;
using CarpaClient.Crm;
using CarpaClient.Plug;
using MessageBox = Galbenia.Windows.Common.MessageBox;

namespace CarpaClient.PersonalHomePage
{
    [WebServiceProxyType(typeof(ScheduleQueryServiceProxy))]
    public partial class ScheduleQuery : Form
    {
        /// <summary>
        /// Hides the base Service and casts it to the proxy type named in the WebServiceProxyType
        /// attribute.
        /// </summary>
        public new ScheduleQueryServiceProxy Service
        {
            get { return (ScheduleQueryServiceProxy)base.Service; }
        }

        private int showtype = 0;  //显示方式 0，月 1，周

        public ScheduleQuery()
        {
            InitializeComponent();
            // This runs after InitializeComponent because both range getters read
            // scheduler.CurrentDateTime.
            PageParams["schudlerbegin"] = GetBeginTime;
            PageParams["schudlerend"] =  GetEndTime;
        }

        /// <summary>
        /// Moves back from the 1st of the month to the Sunday on or before it, since DayOfWeek
        /// counts Sunday as 0. If the 1st is a Wednesday (3), the result is three days earlier; if
        /// the 1st is a Sunday, it is unchanged.
        /// </summary>
        private DateTime GetBeginTime
        {
            get
            {
                // Builds the 1st of the month by formatting the current date as year and month,
                // appending "-01" and parsing the result.
                DateTime firstday = Convert.ToDateTime(scheduler.CurrentDateTime.ToString("yyyy-MM") + "-01");
                int week = (int)firstday.DayOfWeek;
                return firstday = firstday.AddDays(-1 * week);
            }
        }

        /// <summary>
        /// Takes the last day of the month (the 1st plus one month minus one day) and moves forward
        /// to the Saturday on or after it. A last day on a Tuesday (2) gets 4 days added; a
        /// Saturday (6) gets 0.
        /// </summary>
        private DateTime GetEndTime
        {
            get
            {
                DateTime firstday = Convert.ToDateTime(scheduler.CurrentDateTime.ToString("yyyy-MM") + "-01");
                DateTime lastday = firstday.AddMonths(1).AddDays(-1);
                int week = (int)lastday.DayOfWeek;
                return lastday = lastday.AddDays(6 - week);   
            }
        }

        /// <summary>
        /// Builds twelve entries, with monthid 1 to 12 and monthname set to the number followed by
        /// " 月".
        /// </summary>
        private IHashObjectList AddMonth()
        {
            IHashObjectList data = new HashObjectList();
            for (int i = 1; i <= 12; i++)
            {
                HashObject hashobject = new HashObject();
                hashobject["monthid"] = i;
                hashobject["monthname"] = i.ToString() + " 月";
                data.Add(hashobject);
            }
            return data;
        }

        public override void Initialize()
        {
            base.Initialize();
            System.Windows.Size size =UIUtils.ApplicationHostSize;
            // SetScheduler returns the size unchanged, so the reassignment does not alter it.
            size = SetScheduler(size);
            InitSchudler(); 
        }

        private System.Windows.Size SetScheduler(System.Windows.Size size)
        {
            // The width follows the host and the height is fixed. With a 1400-wide host the
            // scheduler is 1000 by 200 and the outer sch is 1080 by 300.
            scheduler.Width = size.Width - 400;
            scheduler.Height = 200d;
            sch.Width = scheduler.Width + 80;
            sch.Height = scheduler.Height + 100;
            return size;
        }

        private System.Windows.Size SetChartsWidth_Height(System.Windows.Size size)
        {
            double w = 0.7 * size.Width;
            double h = size.Height - 280;
            return size;
        }

        private void InitSchudler()
        {
            DateTime firstday = Convert.ToDateTime(scheduler.CurrentDateTime.ToString("yyyy-MM") + "-01");
            int week = (int)firstday.DayOfWeek;
            DateTime lastday = firstday.AddMonths(1).AddDays(-1);
            int endweek = (int)lastday.DayOfWeek;
            firstday = firstday.AddDays(-1 * week);
            lastday = lastday.AddDays(6 - endweek);
            // The data comes from the server context entry "schedulerdata", reached by casting
            // ServerContext to GamlContext.
            scheduler.DataSource = (IHashObject)((GamlContext)ServerContext)["schedulerdata"];
        }

        private void Form_Loaded(object sender, EventArgs e)
        {
           scheduler.RefreshSchedulerList();
        }

        private void FormClosed(object sender, EventArgs e)
        {
            // The tooltip is closed both here and on focus loss so it is not left open over other
            // content.
            scheduler.tip.IsOpen = false;
        }

        private void Form_LostFocus(object sender, EventArgs e)
        {
            scheduler.tip.IsOpen = false;
        }

        public void doAddButtonClick(object sender, MyScheduler.SechedulerEventArgs e)
        {
            // CheckError receives the negated limit, so it raises the message only when the user
            // lacks the permission, before any dialog is created.
            UIUtils.CheckError(!Limit.LIMIT_CRM_DATE_MANAGE, "没有权限添加日程");
            PageAction action = ObjectFactory.Create<PageAction>(typeof(ScheduleAction));
            DateTime date = e.Date;
            action.PageParams["date"] = date;
            action.PageParams["view"] = 0;
            action.PageParams["oa"] = 0;
            action.PageParams["id"] ="";
            action.PageParams["isadd"] = true;
            // The Ok handler is attached before ExecuteModal, and it reloads the scheduler's
            // current page range rather than the range stored at construction.
            action.Form.Ok += (sender1,e1) =>
            {
                Service.GetScheduleList(scheduler.CurPageBeginDate, scheduler.CurPageEndDate, result =>
                    {
                        scheduler.RefreshDataSource(result);
                    });
            };
            action.ExecuteModal(this);
        }

        public void doModifyDate(object sender, MyScheduler.SechedulerEventArgs e)
        {
           Service.GetScheduleList(scheduler.CurPageBeginDate, scheduler.CurPageEndDate, result =>
            {
                scheduler.RefreshDataSource(result);
            });
        }

        public void doUpdateButtonClick(object sender, MyScheduler.SechedulerEventArgs e)
        {
           UIUtils.CheckError(!Limit.LIMIT_CRM_DATE_MANAGE, "没有权限查看日程");
            ScheduleAction frmAction = (ScheduleAction)ObjectFactory.Create<ScheduleAction>(typeof(ScheduleAction));
            // On Ok, the title, scheduletime and hint from the dialog's scheduledata are copied
            // into the clicked item, and then the page is reloaded from the server.
            frmAction.Form.Ok += (sender1, e1) =>
                    {
                        IHashObject SaveData = frmAction.Form.scheduledata.Value as IHashObject;
                        e.Scheduler["title"] = SaveData["title"];
                        e.Scheduler["scheduletime"] = SaveData["scheduletime"];
                        e.Scheduler["hint"] = SaveData["hint"];
                        Service.GetScheduleList(scheduler.CurPageBeginDate, scheduler.CurPageEndDate, result =>
                                {
                                    scheduler.RefreshDataSource(result);
                                });
                    };
            // The item's SchedulerId selects the record; isadd is not set here, unlike in the add
            // handler.
            frmAction.PageParams["id"] = e.Scheduler["SchedulerId"]; 
            frmAction.PageParams["view"] = 0;
            frmAction.PageParams["oa"] = 0;
            frmAction.ExecuteModal();
        }

        public void doDelButtonClick(object sender, MyScheduler.SechedulerEventArgs e)
        {
            UIUtils.CheckError(!Limit.LIMIT_CRM_DATE_MANAGE, "没有权限删除日程");

            // Nothing is deleted unless the user confirms. After a successful delete, the list
            // reloads only once the success message is dismissed; a failed delete only shows a
            // message.
            MessageBox.Confirm("您正要删除 " + e.Title + " ，本操作将永久删除该记录，请确认！", result =>
                                    {
                                        if (!result)
                                            return;
                                        int schedulerid = Convert.ToInt32(e.ShedulerID);
                                        Service.Delete(schedulerid, result1 =>
                                                            {
                                                                if (result1)
                                                                    MessageBox.Show("日程删除成功", () =>
                                                                             Service.GetScheduleList(scheduler.CurPageBeginDate, scheduler.CurPageEndDate, result2 =>
                                                                                    {
                                                                                        scheduler.RefreshDataSource(result2);
                                                                                    }));
                                                                else
                                                                    MessageBox.Show("日程删除失败");

                                                            });

                                    });
        }

        public void itemClick(object sender, MyScheduler.SechedulerEventArgs e)
        {
            // Clicking an item opens the same add dialog, using the clicked item's date.
            doAddButtonClick(sender, e);
        }
    }
}
