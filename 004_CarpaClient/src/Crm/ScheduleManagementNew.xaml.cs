/*
 * Drives a calendar page that shows schedule entries from the schedule service and lets the user
 * add, edit, delete and summarise them. The first load happens in Initialize, which computes a
 * date range covering whole weeks around the scheduler's current month and assigns the service
 * result to the scheduler's data source. Later changes use a different path: they ask the service
 * again, asynchronously, for the scheduler's current page range and pass the result to
 * RefreshDataSource. The tooltip popup is closed whenever the form closes or loses focus. The add,
 * edit and delete handlers all check the same permission flag before doing anything.
 */
using System;
using CarpaClient.Crm;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using Carpa.Net;
using Galbenia.Windows.Common;
using MyScheduler;
using CarpaClient.Plug;
using System.Windows.Controls;
using System.Windows;
using MessageBox = Galbenia.Windows.Common.MessageBox;
using SechedulerEventArgs = Galbenia.Windows.Controls.SechedulerEventArgs;

namespace CarpaClient.Crm
{
    /// <summary>
    /// 日程管理动作窗体类。
    /// </summary>
    [WebServiceProxyType(typeof(CarpaServer.Crm.Proxy.ScheduleManagementServiceProxy))]
    public partial class ScheduleManagementNew : Form
    {
        /// <summary>
        /// 代理对象：
        /// </summary>
        public new CarpaServer.Crm.Proxy.ScheduleManagementServiceProxy Service
        {
            // Casts the base service to the schedule proxy type, so every call below can use its
            // typed methods.
            get { return (CarpaServer.Crm.Proxy.ScheduleManagementServiceProxy)base.Service; }
        }

        /// <summary>
        /// 动作窗体类的构造函数。
        /// </summary>
        public ScheduleManagementNew()
        {
            InitializeComponent();
        }

        #region Funcs

        public override void Initialize()
        {
            // Data is loaded before the border height is set; 40 matches the height the day mode
            // uses in doRadioButtonListChange.
            InitSchudler();
            scheduler.BorderHight = 40;
        }

        /// <summary>
        /// Builds a date range made of whole Sunday-to-Saturday weeks that covers the current
        /// month, then loads it synchronously into DataSource.
        /// </summary>
        private void InitSchudler()
        {
            // Formatting as "yyyy-MM" and appending "-01" gives the first day of the current month
            // at midnight.
            DateTime tmp = Convert.ToDateTime(scheduler.CurrentDateTime.ToString("yyyy-MM") + "-01");
            // DayOfWeek counts from Sunday = 0, so this is how many days the month starts after a
            // Sunday.
            int day = (int)tmp.DayOfWeek;

            DateTime last = tmp.AddMonths(1).AddDays(-1);
            int lday = (int)last.DayOfWeek;

            // Steps back to the Sunday that starts the first week. For example, a month starting
            // on a Wednesday (3) moves back three days.
            tmp = tmp.AddDays((-1) * day);
            // Steps forward to the Saturday that ends the last week. For example, a month ending
            // on a Friday (5) moves forward 6 - 5 = 1 day.
            last = last.AddDays(6 - lday);
            scheduler.DataSource = this.Service.GetScheduleList(tmp, last);
        }

        private void Form_Loaded(object sender, EventArgs e)
        {
            scheduler.RefreshSchedulerList();
        }

        private void FormClosed(object sender, EventArgs e)
        {
            // Closes the scheduler's tooltip popup so it does not stay open over other forms after
            // this one closes.
            scheduler.tip.IsOpen = false;
        }

        private void Form_LostFocus(object sender, EventArgs e)
        {
            scheduler.tip.IsOpen = false;
        }
        #endregion

        #region 事件处理器

        /// <summary>
        /// The clicked button's Tag holds the integer value of a SchedulerMode. Switching modes
        /// always jumps back to today and reloads the data.
        /// </summary>
        public void doRadioButtonListChange(object sender, EventArgs e)
        {
            int value = Convert.ToInt32(((Galbenia.Windows.Controls.Button)sender).Tag);
            DateTime now = DateTime.Now;
            scheduler.CurrentDateTime = now;
            scheduler.SchedulerMode = (SchedulerMode)value;
            if (value == (int)SchedulerMode.Month)
            {
                scheduler.BorderHight = 50;
                scheduler.CurentDayColor = "Red";
            }
            if (value == (int)SchedulerMode.Week)
            {
                scheduler.BorderHight = 50;
                scheduler.CurentDayColor = "#99B8D5";
            }
            if (value == (int)SchedulerMode.Day)
            {
                scheduler.BorderHight = 40;
                scheduler.CurentDayColor = "Red";
            }
            // InitSchudler always computes the whole-week month range, whatever mode was chosen,
            // and then the list is redrawn.
            InitSchudler();
            scheduler.RefreshSchedulerList();
        }

        public void doAddButtonClick(object sender, SechedulerEventArgs e)
        {
            // Adding is refused with this message when the permission flag is false.
            UIUtils.CheckError(!Limit.LIMIT_CRM_DATE_MANAGE, "没有权限添加日程");

            PageAction frmAction = ObjectFactory.Create<PageAction>(typeof(ScheduleAction));
            DateTime date = e.Date;

            // "isadd" true together with an empty "id" sends the schedule form a new entry for the
            // clicked date.
            frmAction.PageParams["date"] = date;
            frmAction.PageParams["view"] = 0;
            frmAction.PageParams["oa"] = 0;
            frmAction.PageParams["id"] = "";
            frmAction.PageParams["isadd"] = true;
            // On Ok, the scheduler's current page range is fetched again asynchronously so the new
            // entry appears.
            frmAction.Form.Ok += delegate(object sender1, System.ComponentModel.CancelEventArgs e1)
            {
                Service.GetScheduleList(scheduler.CurPageBeginDate, scheduler.CurPageEndDate, delegate(IHashObject result)
                {
                    scheduler.RefreshDataSource(result);
                });
            };
            frmAction.ExecuteModal(this);
        }

        public void doUpdateButtonClick(object sender, SechedulerEventArgs e)
        {
            UIUtils.CheckError(!Limit.LIMIT_CRM_DATE_MANAGE, "没有权限查看日程");

            ScheduleAction frmAction = ObjectFactory.Create<ScheduleAction>(typeof(ScheduleAction));
            frmAction.Form.Ok += delegate(object sender1, System.ComponentModel.CancelEventArgs e1)
            {
                // The edited values are copied into the clicked entry right away; the reload that
                // follows then replaces the whole data source.
                IHashObject data = (IHashObject)frmAction.Form.scheduledata.Value;
                e.Scheduler["title"] = data["title"];
                e.Scheduler["scheduletime"] = data["scheduletime"];
                e.Scheduler["hint"] = data["hint"];

                Service.GetScheduleList(scheduler.CurPageBeginDate, scheduler.CurPageEndDate, delegate(IHashObject result)
                {
                    scheduler.RefreshDataSource(result);
                });
            };
            // The entry's "SchedulerId" tells the schedule form which record to open.
            frmAction.PageParams["id"] = e.Scheduler["SchedulerId"];
            frmAction.PageParams["view"] = 0;
            frmAction.PageParams["oa"] = 0;
            frmAction.ExecuteModal();
        }

        public void doDelButtonClick(object sender, SechedulerEventArgs e)
        {
            UIUtils.CheckError(!Limit.LIMIT_CRM_DATE_MANAGE, "没有权限删除日程");

            // Nothing is deleted unless the user confirms.
            MessageBox.Confirm("您正要删除 " + e.Title + " ，本操作将永久删除该记录，请确认！", delegate(bool result)
            {
                if (!result) return;
                // The entry id is converted to an int because the service's Delete takes an
                // integer.
                int usID = Convert.ToInt32(e.ShedulerID);
                Service.Delete(usID, delegate(bool result1)
                {
                    if (result1)
                    {
                        // The reload starts only after the success message is dismissed; when the
                        // delete fails, the data is left as it was.
                        MessageBox.Show("日程删除成功", delegate()
                        {
                            Service.GetScheduleList(scheduler.CurPageBeginDate, scheduler.CurPageEndDate, delegate(IHashObject result2)
                            {
                                scheduler.RefreshDataSource(result2);
                            });
                        });
                    }
                    else
                    {
                        MessageBox.Show("日程删除失败");
                    }
                });

            });
        }

        public void DayLabelClick(object sender, SechedulerEventArgs e)
        {
            // Clicking a day label follows the same path as the add button, including its
            // permission check.
            doAddButtonClick(sender, e);
        }

        //日程汇总
        public void doSummary(object sender, EventArgs e)
        {
            PageAction popup = ObjectFactory.Create<PageAction>(typeof(ScheduleQueryAction));
            popup.Form.Ok += delegate(object sender1, System.ComponentModel.CancelEventArgs e1)
            {
                // The filter values from the query popup are cloned into the summary page's
                // parameters, which then opens as an MDI page.
                IHashObject param = popup.Form.SaveData();
                PageAction senior = ObjectFactory.Create<PageAction>(typeof(SeniorSummaryAction));
                senior.PageParams = param.Clone();
                senior.ExecuteMDI();
            };
            popup.ExecuteModal();
        }


        /// <summary>
        /// 修改日期后刷新日程
        /// </summary>
        public void doModifyDate(object sender, SechedulerEventArgs e)
        {
            // Fetches the scheduler's current page range again so that entries match the new date.
            Service.GetScheduleList(scheduler.CurPageBeginDate, scheduler.CurPageEndDate, delegate(IHashObject result)
            {
                scheduler.RefreshDataSource(result);
            });
        }
        #endregion


    }

}
