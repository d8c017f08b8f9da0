/*
 * Drives a dialog that either records a manual attendance registration or files a leave request,
 * depending on the "otype" page parameter. Initialize adapts the form to the mode. In registration
 * mode it also pre-fills the times from an existing record or from the caller's parameters.
 * doConfirm merges the form values with the page parameters and submits them through ManualRegist,
 * then shows a success text for the mode.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Galbenia.Windows.Controls;
using CarpaServer.Attendance.Proxy;
using Galbenia.Windows.Gaml;
using Carpa.Collections;
using Galbenia.Windows.Common;
namespace CarpaClient.Attendance
{
    /// <summary>
    /// This action is used to handle the "/Attendance/AttendanceRegist" PageAction.
    /// </summary>
    public class AttendanceRegistAction : PageAction<AttendanceRegistForm, AttendanceRegistServiceProxy>
    {
        /// <summary>
        /// This strategy action is the init action of this page. It is
        /// executed after page UI object initialized. You can do any action.
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();
            // Any otype other than "regist" is handled as a leave request, and the comparison is
            // case-sensitive.
            if (PageParams["otype"].ToString() == "regist")
            {
                Form.registstarttime.Label = "登记上班时间";
                Form.registendtime.Label = "登记下班时间";
                Form.LeaveReason.IsVisible = false;
                // This is a synchronous call keyed by the page id; a null or empty result means no
                // manual registration exists yet, so the caller's start and end times are shown
                // instead.
                var temp = Service.GetManualRegist(PageParams["id"].ToString());
                if (temp == null || temp.Count == 0)
                {
                    Form.registstarttime.Value = PageParams["starttime"];
                    Form.registendtime.Value = PageParams["endtime"];
                }
                else
                {
                    Form.registstarttime.Value = temp["registstarttime"];
                    Form.registendtime.Value = temp["registendtime"];
                }
            }
            else
            {
                Form.registstarttime.IsVisible = false;
                Form.registendtime.IsVisible = false;
                Form.registreason.Label = "请假原因";
            }
        }

        public void doConfirm(object sender, EventArgs e)
        {
            IHashObject data = Form.SaveData();
            // The page parameters are written after SaveData, so they overwrite form fields with
            // the same key; the employee id comes from the "etypeid" parameter but is sent under
            // "employeeid".
            data["attendancetimeid"] = PageParams["id"];
            data["otype"] = PageParams["otype"];
            data["date"] = PageParams["date"];
            data["employeeid"] = PageParams["etypeid"];
            Service.ManualRegist(data, () =>
            {
                // This runs only after ManualRegist returns, and it re-reads otype to choose the
                // success text for the current mode.
                string message = PageParams["otype"].ToString() == "regist" ? "补打卡成功！" : "请假操作成功！";
                new MessageBoxDelegate().doMessageBoxDelegateClose(message, Form);
            });
        }

        /// <summary>
        /// Create the form
        /// </summary>
        public AttendanceRegistAction(AttendanceRegistForm form) : base(form) { }
        public AttendanceRegistAction() : base() { }
        protected override AttendanceRegistForm CreateForm()
        {
            return GamlReader.LoadForm<AttendanceRegistForm>("Attendance/AttendanceRegist.gaml");
        }
    }
}
