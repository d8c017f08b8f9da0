using System;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Common;
using Galbenia.Windows.Gaml;
using CarpaServer.Attendance.Proxy;
using Carpa.Collections;
using CarpaClient.Plug;

namespace CarpaClient.Attendance
{
    /// <summary>
    /// Punch detail of one employee for a period (AttendanceCXAction's drill-down; the server's
    /// AttendanceCXMXService lists it). From the selected day the user asks for leave or registers
    /// a missed punch: both open AttendanceRegistAction, whose otype "regist" saves through
    /// Gp_SaveManualRegist and any other otype through Gp_SaveLeaveHandle.
    /// </summary>
    public class AttendanceCXMXAction : ReportBasePager<AttendanceCXMXForm, AttendanceCXMXServiceProxy>
    {
        public AttendanceCXMXAction(AttendanceCXMXForm form)
            : base(form)
        { }

        public AttendanceCXMXAction()
        { }

        protected override AttendanceCXMXForm CreateForm()
        {
            return GamlReader.LoadForm<AttendanceCXMXForm>("Attendance/AttendanceCXMX.gaml");
        }

        public override void Initialize()
        {
            base.Initialize();
            Form.startdate.Text = PageParams.GetValue<string>("startdate", "");
            Form.enddate.Text = PageParams.GetValue<string>("enddate", "");
        }

        public override bool ExportLimit()
        {
            return Limit.LIMIT_TIMEWORK_DATA_MX_EXPORT;
        }

        public override bool PrintLimit()
        {
            return Limit.LIMIT_TIMEWORK_DATA_MX_PRINT;
        }

        public void doCellRendering(object sender, DataGridCellRenderingEventArgs e)
        {
            // The layout binds this handler, but neither the layout nor the detail procedure
            // (Web_QueryAttendanceCXMX) is in any file, so no column is known to be drawn
            // differently; the cells keep the grid's own rendering.
        }

        /// <summary>
        /// 请假处理
        /// </summary>
        public void LeaveHandle(object sender, EventArgs e)
        {
            UIUtils.CheckError(!Limit.LIMIT_TIMEWORK_ADDHOLODAY, "您没有此功能的权限！");
            OpenRegist("leave");
        }

        /// <summary>
        /// 补卡（手工登记上下班时间）
        /// </summary>
        public void ManualRegist(object sender, EventArgs e)
        {
            UIUtils.CheckError(!Limit.LIMIT_TIMEWORK_NEWCARD, "您没有此功能的权限！");
            OpenRegist("regist");
        }

        private void OpenRegist(string otype)
        {
            IHashObject row = Form.grid.SelectedRowData;
            UIUtils.CheckError(row == null, "请选择数据行！");
            // The row carries the day's id, date, employee and scheduled start and end times that
            // AttendanceRegistAction reads.
            PageAction action = ObjectFactory.Create<PageAction>(typeof(AttendanceRegistAction), new object[0]);
            action.PageParams = row.Clone();
            action.PageParams["otype"] = otype;
            // The page is one employee's detail: the drill-down passed its etypeid.
            if (!action.PageParams.ContainsKey("etypeid")) action.PageParams["etypeid"] = PageParams["etypeid"];
            action.ExecuteModal();
            action.Form.Closed += delegate(object sender1, EventArgs e1)
            {
                Form.grid.Pager.Refresh();
            };
        }
    }
}
