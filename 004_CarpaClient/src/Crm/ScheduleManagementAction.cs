/*
 * Drives a schedule page built around a scheduler control, whose date starts from the form's
 * currentdate field. Add and edit open the schedule page modally, and when it returns OK they
 * either reload the whole list or change just the affected item in place. Delete confirms, calls
 * the service and removes the item only after the success message is closed. View buttons fetch
 * the server date before switching the scheduler mode, and the summary button chains a query
 * dialog into an MDI summary page.
 */
using System;
using Carpa.Collections;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaClient.Plug;
using CarpaServer.Crm.Proxy;

namespace CarpaClient.Crm
{
	public class ScheduleManagementAction
		: PageAction<ScheduleManagementForm, ScheduleManagementServiceProxy>
	{
		public override void Initialize()
		{
			base.Initialize();
            // currentdate's value is cast directly, so it must hold a DateTime when Initialize
            // runs.
            Form.scheduler.CurrentDateTime = (DateTime)Form.currentdate.Value;
		}
        /// <summary>
        /// 添加按钮的处理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doAddButtonClick(object sender, SechedulerEventArgs e)
        {
            var frmAction = ObjectFactory.Create<ScheduleAction>(typeof(ScheduleAction));
            // The new entry is preset to the clicked cell's date; an empty id and isadd true open
            // the page in add mode.
            frmAction.PageParams["date"] = e.Date;
            frmAction.PageParams["view"] = 0;
            frmAction.PageParams["oa"] = 0;
            frmAction.PageParams["id"] = "";
            frmAction.PageParams["isadd"] = true;
            frmAction.Form.Ok += new EventHandler<System.ComponentModel.CancelEventArgs>(
                (sender1, e1) =>
                {
                    // A needRefresh value of "1" reloads the whole list; any other value inserts
                    // only the single item returned in scheduledata.
                    if (frmAction.Form.needRefresh.Value.ToString() == "1")
                    {
                        Form.scheduler.RefreshSchedulerList();
                    }
                    else
                    {
                        Form.scheduler.AddScheduler(frmAction.Form.scheduledata.Value as IHashObject);
                    }
                }
            );

            // Unlike the edit dialog, this one is opened with the page form passed to
            // ExecuteModal.
            frmAction.ExecuteModal(Form);
        }
        /// <summary>
        /// 修改按钮的处理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doUpdateButtonClick(object sender, SechedulerEventArgs e)
        {
            var frmAction = ObjectFactory.Create<ScheduleAction>(typeof(ScheduleAction));

            frmAction.Form.Ok += new EventHandler<System.ComponentModel.CancelEventArgs>(
                (sender1, e1) =>
                {
                    var data = (IHashObject)frmAction.Form.scheduledata.Value;

                    // Only title, scheduletime and hint are copied onto the existing item before
                    // it is redrawn; its other fields keep their old values.
                    e.Scheduler["title"] = data["title"];
                    e.Scheduler["scheduletime"] = data["scheduletime"];
                    e.Scheduler["hint"] = data["hint"];
                    Form.scheduler.UpdateScheduler(e.Scheduler);
                });

            // The page loads the existing entry by the item's SchedulerId.
            frmAction.PageParams["id"] = e.Scheduler["SchedulerId"];
            frmAction.PageParams["view"] = 0;
            frmAction.PageParams["oa"] =0;
            frmAction.ExecuteModal();
        }
        /// <summary>
        /// 删除按钮的处理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doDelButtonClick(object sender, SechedulerEventArgs e)
        {
            MessageBox.Confirm("您正要删除 " + e.Title + " ，本操作将永久删除该记录，请确认！",
                (result) =>
                {
                    // A cancelled confirmation stops here without calling the service.
                    if (!result) return;
                    // Convert.ToInt32 gives 0 for a null id and throws FormatException on a
                    // non-numeric string.
                    int Dateid = Convert.ToInt32(e.ShedulerID);
                    Service.Delete(Dateid,
                        (result1) =>
                        {
                            if (result1)
                            {
                                MessageBox.Show("日程删除成功", () =>
                                {
                                    // The item is removed from the scheduler only after the
                                    // success message is dismissed.
                                    Form.scheduler.DeleteScheduler(e.Scheduler);
                                });
                            }
                            else
                            {
                                MessageBox.Show("日程删除失败");
                            }
                        }
                    );
                });
        }
        /// <summary>
        /// 点击视图按钮执行的方法
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doRadioButtonListChange(object sender, EventArgs e)
        {
            // The clicked button's Tag becomes the view mode, so Tag "1" gives (SchedulerMode)1;
            // sender must be a Button or the cast throws.
            int i = Convert.ToInt32(((Button)sender).Tag);
            Service.GetServerDate((result) =>
            {
                // The date, mode and reload are set only inside the callback, after the server
                // date arrives.
                Form.scheduler.CurrentDateTime = result;
                Form.scheduler.SchedulerMode = (SchedulerMode)i;
                Form.scheduler.RefreshSchedulerList();
            });
        }
        /// <summary>
        /// 双击查看
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void itemClick(object sender, SechedulerEventArgs e)
        {
            // Opening an item switches the scheduler to day view on that item's date.
            Form.scheduler.CurrentDateTime = e.Date;
            Form.scheduler.SchedulerMode = SchedulerMode.Day;
        }
        /// <summary>
        /// 日程统计按钮
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doSummary(object sender, EventArgs e)
        {
            var popup = ObjectFactory.Create<PageAction>(typeof(ScheduleQueryAction));
            popup.Form.Ok += new EventHandler<System.ComponentModel.CancelEventArgs>(
                (sender1, e1) =>
                {
                    var data = popup.Form.SaveData();
                    var frmSummary = ObjectFactory.Create<PageAction>(typeof(SeniorSummaryAction));
                    // The summary page receives a Clone of the saved query data rather than the
                    // query form's own object.
                    frmSummary.PageParams = data.Clone();
                    // The summary opens as an MDI page, not a modal dialog.
                    frmSummary.ExecuteMDI();
                }
            );
            popup.ExecuteModal();
        }
        public ScheduleManagementAction(ScheduleManagementForm form)
            : base(form)
        {
        }
        public ScheduleManagementAction()
        {
        }
        protected override ScheduleManagementForm CreateForm()
        {
            // The view is built from its GAML definition.
            return GamlReader.LoadForm<ScheduleManagementForm>("Crm/ScheduleManagement.gaml");
        }
	}
}
