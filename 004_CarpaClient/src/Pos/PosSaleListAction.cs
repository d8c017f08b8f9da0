/*
 * Backs a list page that queries by a date range. doConfirm validates the saved start and end
 * dates and refreshes the grid pager. Two time-edit handlers normalize typed times through
 * setChangeTime, which falls back to the start or end of the day when the text is not a valid
 * time.
 */
using System;
using Galbenia.Windows.Gaml;
using Galbenia.Windows.Controls;
using Carpa.Collections;
using CarpaServer.Pos.Proxy;
using Galbenia.Windows;
using Galbenia.Windows.Common;

namespace CarpaClient.Pos
{
    public class PosSaleListAction : PageAction<PosSaleListForm, PosSaleListServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
        }

        /// <summary>
        /// Parses the text as a time on today's date and returns it in the current culture's long
        /// time format. If parsing fails, a start field gets "00:00:00" and an end field gets
        /// "23:59:59"; for example, "25:00" fails and becomes "23:59:59" in an end field.
        /// </summary>
        private string setChangeTime(string time, bool isStart)
        {
            var t = DateTime.Now.ToString("yyyy-MM-dd");
            t = t + " " + time;
            DateTime d;
            if (DateTime.TryParse(t, out d))
            {
                return d.ToLongTimeString();
            }
            else
            {
                return isStart ? "00:00:00" : "23:59:59";
            }
        }

        #region 构造函数
        /// <summary>
        /// 新建方法
        /// </summary>
        /// <param name="form"></param>
        public PosSaleListAction(PosSaleListForm form) : base(form) { }

        /// <summary>
        /// 打开方式
        /// </summary>
        public PosSaleListAction() : base() { }

        /// <summary>
        /// 加载视图
        /// </summary>
        /// <returns></returns>
        protected override PosSaleListForm CreateForm()
        {
            return GamlReader.LoadForm<PosSaleListForm>("Pos/PosSaleList.gaml");
        }

        #endregion
        internal void doConfirm(object sender, EventArgs e)
        {
            IHashObject data = Form.SaveData();

            // Dates are read as strings; a non-empty value that DateTime.Parse cannot read throws
            // at the comparison below.
            string StartDate = data.GetValue<string>("startdate");
            string EndDate = data.GetValue<string>("enddate");

            if (string.IsNullOrEmpty(StartDate))
            {
                // Each of these message callbacks returns focus to the startDate control.
                MessageBox.Show("开始日期不能为空,请选择", () => { this.Form.startDate.Focus(); });
                return;
            }
            else if (string.IsNullOrEmpty(EndDate))
            {
                MessageBox.Show("结束日期不能为空,请选择", () => { this.Form.startDate.Focus(); });
                return;
            }
            if (DateTime.Parse(StartDate) > DateTime.Parse(EndDate))
            {
                MessageBox.Show("开始日期时间不能大于结束日期时间", () => { this.Form.startDate.Focus(); });
                return;
            }
            // The grid is looked up as an XWGrid, and the refresh is skipped when no such control
            // is found.
            DataGrid gridctrl = Form.GetControl<XWGrid>("grid");
            if (gridctrl != null)
            {
                gridctrl.Pager.Refresh(data);
            }
        }

        internal void doChangeStartTime(object sender, EventArgs e)
        {
            // The sender is cast to TextEdit, and its text is replaced with the normalized time or
            // the default.
            var settimeEit = (TextEdit)sender;
            settimeEit.Text = setChangeTime(settimeEit.Text, true);
        }

        internal void doChangeEndTime(object sender, EventArgs e)
        {
            var settimeEit = (TextEdit)sender;
            settimeEit.Text = setChangeTime(settimeEit.Text, false);
        }

    }
}
