/*
 * Shows the business-statistics report in one of three modes chosen by the page parameter "ntype":
 * "m" for monthly, "y" for an arbitrary date range, and any other value for daily. That one value
 * sets the title, the date hint and the grid's configuration id, and decides which export and
 * print permissions apply. Rows whose item1 is the inbound total or income line are drawn in blue.
 */
using System;
using System.Windows;
using Carpa.Collections;
using Galbenia.Windows;
using Galbenia.Windows.Gaml;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Common;
using CarpaServer.QP.Stat.Proxy;

namespace CarpaClient.QP.Stat {
    /// <summary>
    /// 经营情况统计
    /// 经营日/月报表
    /// </summary>
    public class StatReportAction : ReportBasePager<StatReportForm, StatReportServiceProxy> {

        #region -- 加载view界面

        public override void Initialize() {
            base.Initialize();
            var title = PageParams["ntype"].ToString()== "m"?"营业月报表":(PageParams["ntype"].ToString() == "y"? "营业任意时间报表" : "营业日报表");
            // The hint follows the same choice. "m" shows mstartdate至menddate, "y" shows
            // startdate至enddate, and any other value shows only singledate, so the page must be
            // opened with the date keys of its mode.
            var hint = PageParams["ntype"].ToString()=="m"? PageParams["mstartdate"].ToString() + "至" +PageParams["menddate"].ToString():(PageParams["ntype"].ToString()=="y"? PageParams["startdate"].ToString()+"至"+PageParams["enddate"].ToString(): PageParams["singledate"].ToString());
            Form.Title = title;
            Form.repName.Text = title;
            Form.printGrid.ReportName = title;
            Form.hint.Text = hint;
            Form.sfullname.IsVisible = SysData.IfSType;
            // An empty sfullname falls back to the generic "所辖分支机构" label.
            Form.sfullname.Text = string.IsNullOrEmpty(PageParams.GetValue<string>("sfullname")) ? "所辖分支机构" : PageParams.GetValue<string>("sfullname");
        }

        /// <summary>
        /// 重写 - 导出权限
        /// </summary>
        public override bool ExportLimit() { return PageParams["ntype"].ToString() == "m" ? Limit.LIMIT_QP_YYMONTHREPORT_EXPORT : (PageParams["ntype"].ToString() == "y" ? Limit.LIMIT_QP_YYYEARREPORT_EXPORT : Limit.LIMIT_QP_YYDAYREPORT_EXPORT); }

        /// <summary>
        /// 重写 - 打印权限
        /// </summary>
        public override bool PrintLimit() { return PageParams["ntype"].ToString() == "m" ? Limit.LIMIT_QP_YYMONTHREPORT_PRINT : (PageParams["ntype"].ToString() == "y" ? Limit.LIMIT_QP_YYYEARREPORT_PRINT : Limit.LIMIT_QP_YYDAYREPORT_PRINT); }

        public void doRowRendering(object sender, DataGridRowRenderingEventArgs e) {
            var data = (IHashObject)e.RowData;
            var item1 = data.GetValue<string>("item1");
            // Only these two exact item1 labels are recoloured; every other row keeps its default
            // text colour.
            if (item1 == "本期入库总额" || item1 == "本期收入") {
                e.TextColor = "blue";
            }
        }

        #endregion

        public void doFormLoading(object sender, EventArgs e) {
            // Maps the mode to a grid configuration: "m" gives 1, "y" gives 2 and any other value
            // gives 3.
            Form.grid.ConfigID = PageParams["ntype"].ToString()=="m"?1:(PageParams["ntype"].ToString()=="y"?2:3);
        }

        public StatReportAction(StatReportForm form)
            : base(form) {
        }

        public StatReportAction() { }

        #region -- gaml文件 创建/加载 - 必须重写的方法

        protected override StatReportForm CreateForm() { return GamlReader.LoadForm<StatReportForm>("QP/Stat/StatReport.gaml"); }

        #endregion
    }
}
