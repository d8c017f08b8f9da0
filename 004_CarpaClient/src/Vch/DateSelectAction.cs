/*
 * Lets the user choose between the current month and a custom date range. Initialize fills the
 * start and end date boxes from the server context, and the custom date panel is shown only while
 * option "1" is picked. btnOK validates only the custom range and returns at once for the current
 * month.
 */
using System;
using Carpa;
using Galbenia.Windows;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Common;
using Galbenia.Windows.Gaml;
using CarpaServer.vch.Proxy;


namespace CarpaClient.vch
{
    /// <summary>
    /// DateSelectAction用于处理DateSelectForm窗体的功能。
    /// </summary>
    public class DateSelectAction : PageAction<DateSelectForm, DateSelectServiceProxy>
    {
        #region overrides
        public override void Initialize()
        {
            base.Initialize();
            this.Form.dtStartDate.Text = ((GamlContext)ServerContext)["startDate"].ToString();
            this.Form.dtEndDate.Text = ((GamlContext)ServerContext)["endDate"].ToString();
        }
        #endregion
        public void DateSelectChange(object sender, EventArgs e)
        {
            // Any choice other than "1" hides the custom date panel.
            if (Form.rblDateLimit.Value.ToString() == "1") Form.customTime.IsVisible = true;
            else Form.customTime.IsVisible = false;
        }
        public void btnOK(object sender, EventArgs e)
        {
            string startdate, enddate;
            // A value that is neither "0" nor "1" matches no case and leaves the method without
            // any checks.
            switch (Form.rblDateLimit.Value.ToString())
            {
                //当前月
                case "0":
                    return;
                //自定义
                case "1":
                    startdate = Form.dtStartDate.Text;
                    enddate = Form.dtEndDate.Text;
                    // Empty start, empty end, and start after end are checked in that order; a
                    // start one day after the end gives CompareTo greater than 0 and the last
                    // message, while equal dates pass.
                    UIUtils.CheckError(string.IsNullOrEmpty(startdate), "请选择开始日期");
                    UIUtils.CheckError(string.IsNullOrEmpty(enddate), "请选择结束日期");
                    UIUtils.CheckError(Convert.ToDateTime(startdate).CompareTo(Convert.ToDateTime(enddate))>0, "开始日期不能大于结束日期");
                    return;
            }
        }
        public DateSelectAction(DateSelectForm form)
            : base(form)
        {
        }
        public DateSelectAction()
        {
        }
        protected override DateSelectForm CreateForm()
        {
            return GamlReader.LoadForm<DateSelectForm>("vch/DateSelect.gaml");
        }
    }
}
