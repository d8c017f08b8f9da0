/*
 * Paged attendance summary report. Initialize fills the date range and branch caption from the
 * page parameters, and SysData.IfSType shows or hides the branch field and grid column.
 * doGridPagerRefresh opens AttendanceCXInputAction as a modal dialog. On its Ok, the chosen
 * conditions are copied back to the header fields and the grid is reloaded with them. A double
 * click or detail command opens AttendanceCXMXAction in an MDI window for the selected row, over a
 * date range picked through CommonHelper.GetDateRange, and only when LIMIT_TIMEWORK_DATA_MX allows
 * it.
 */
using System;
using Galbenia.Windows.Controls;
using CarpaServer.Attendance.Proxy;
using Carpa.Collections;
using CarpaClient.Report;
using CarpaClient.Common;
using CarpaClient.Plug;
using Galbenia.Windows.Gaml;

namespace CarpaClient.Attendance
{
    public class AttendanceCXAction : ReportBasePager<AttendanceCXForm, AttendanceCXServiceProxy>
    {
        public AttendanceCXAction(AttendanceCXForm form)
            : base(form)
        { }

        public AttendanceCXAction()
        { }

        protected override AttendanceCXForm CreateForm()
        {
            return GamlReader.LoadForm<AttendanceCXForm>("Attendance/AttendanceCX.gaml");
        }

        public override void Initialize()
        {
            base.Initialize();
            Form.startdate.Text = PageParams["startdate"].ToString();
            Form.enddate.Text = PageParams["enddate"].ToString();
            // An empty sfullname means no single branch was chosen, so the caption shows 所辖分支机构
            // instead.
            Form.stype.Text = PageParams["sfullname"].ToString() == "" ? "所辖分支机构" : PageParams["sfullname"].ToString();
            Form.stype.IsVisible = SysData.IfSType;
            Form.grid.FindColumn("stypeid").IsVisible = SysData.IfSType;
        }

        public override bool ExportLimit()
        {
            return Limit.LIMIT_TIMEWORK_DATASUM_EXPORT;
        }

        public override bool PrintLimit()
        {
            return Limit.LIMIT_TIMEWORK_DATASUM_PRINT;
        }

        public void doRowMouseEnter(object sender, DataGridRowMouseEnterEventArgs e)
        {
            // Row tooltips appear only when the user may view details, the same check
            // RowDoubleClick makes.
            if (!Limit.LIMIT_TIMEWORK_DATA_MX) return;
            new SetTipLineTraveler().Set(sender, e);
        }

        /// <summary>
        /// 双击或右键-->查看明细
        /// </summary>       
        public void doShowDetail(object sender, System.EventArgs e)
        {
            var row = Form.grid.SelectedRowData;
            if (row == null) return;
            CommonHelper.GetDateRange((start, end) =>
            {
                // para is the selected row object itself, so the keys set below are also written
                // onto that row's data.
                IHashObject para = row;
                para["etypeid"] = row["etypeid"];
                // Dates are converted to strings before being handed to the detail page as its
                // PageParams.
                para["startdate"] = DateToStr.doDateToStr(start,"");
                para["enddate"] = DateToStr.doDateToStr(end,"");
                para["stypeid"] = row.GetValue<string>("stypeid");
                PageAction action = ObjectFactory.Create<PageAction>(typeof(AttendanceCXMXAction), new object[0]);
                action.PageParams = para;
                action.ExecuteMDI();
            });
        }

        /// <summary>
        /// 查询条件按钮
        /// </summary>       
        public void doGridPagerRefresh(object sender, EventArgs e)
        {
            IHashObject where = new HashObject();
            where["notre"] = 1;

            var action = ObjectFactory.Create<PageAction>(typeof(AttendanceCXInputAction), new object[0]);
            action.PageParams = where;
            action.ExecuteModal();
            // SaveData on the dialog form supplies startdate, enddate and an optional sfullname,
            // which drive both the header fields and the query.
            action.Form.Ok += new EventHandler<System.ComponentModel.CancelEventArgs>(delegate(object sender1, System.ComponentModel.CancelEventArgs e1)
            {
                IHashObject para = action.Form.SaveData();
                Form.startdate.Text = para["startdate"].ToString();
                Form.enddate.Text = para["enddate"].ToString();
                if (string.IsNullOrEmpty(para.GetValue<string>("sfullname")))
                {
                    Form.stype.Text = "所辖分支机构";
                }
                else
                {
                    Form.stype.Text = para["sfullname"].ToString();
                }
                // The dialog's saved data is passed straight to the grid refresh as the query
                // conditions.
                GridPagerRefresh.doGridPagerRefresh(para, null, null, Form.grid);
            });
        }

        public void RowDoubleClick(object sender, EventArgs e)
        {
            if (!Limit.LIMIT_TIMEWORK_DATA_MX) return;
            doShowDetail(sender, e);
        }
    }
}
