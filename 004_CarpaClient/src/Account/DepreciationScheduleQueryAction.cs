/*
 * Collects the conditions for a depreciation schedule report and opens the yearly or monthly
 * schedule page. A flag of 0 means yearly and any other value monthly; the flag sets the heading
 * and the page opened on confirm. The initial date range comes from the server context, and
 * changing the branch asks the service for that branch's current period dates. The date, year and
 * period handlers each pull the end value up to the start when the end falls earlier. Confirm
 * validates the branch and dates, fills in default names and opens the report in a new tab unless
 * notre is present.
 */
using System;
using System.Windows.Controls;

using CarpaClient.Plug;
using CarpaClient.SelectScheme;
using CarpaServer.Account.Proxy;
using Galbenia.Common;
using Galbenia.Windows.Common;
using Carpa.Collections;
using Carpa.Net;
using Galbenia.Windows;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
namespace CarpaClient.Account
{
    /// <summary>
    /// 年度折旧计划表查询。
    /// </summary>
    public class DepreciationScheduleQueryAction : ReportBasePager<DepreciationScheduleQueryForm, DepreciationScheduleQueryServiceProxy>
    {

        /// <summary>
        /// 初始化方法。
        /// </summary>
        public override void Initialize()
        {
            // inputtype keeps the flag as a string, defaulting to "0", and is set before base
            // initialization runs.
            inputtype = base.PageParams.GetValue<string>("flag", "0");
            base.Initialize();
            // The branch panel is shown only when the system uses branches.
            this.Form.stypePanel.IsVisible = SysData.IfSType;

            // Flag 0, or no flag at all, selects the yearly heading, and any other value the
            // monthly one.
            if (base.PageParams.GetValue<int>("flag", 0) == 0)
                this.Form.reportlbl.Text = "年度折旧计划表查询";
            else
                this.Form.reportlbl.Text = "月度折旧计划表查询";

            // The start and end dates shown at first come from the data object in the server
            // context.
            HashObject data = this.ServerContext["data"] as HashObject;
            this.Form.DateStart.Text = data["startdate"].ToString();
            this.Form.DateEnd.Text = data["enddate"].ToString();
        }



        //根据默认方案配置控件
        protected override void doBeforeSchemeDataBind(SchemeAppEventArgs e)
        {
            base.doBeforeSchemeDataBind(e);
        }
        /// <summary>
        /// 日期改变。
        /// </summary>
        /// <param name="sender">事件发起者。</param>
        /// <param name="e">事件。</param>
        public void DateChange(object sender, System.EventArgs e)
        {
            // Runs only when both dates are filled; a start later than the end pulls the end up to
            // the start and reports the error.
            if (!string.IsNullOrEmpty(this.Form.DateStart.Text) && !string.IsNullOrEmpty(this.Form.DateEnd.Text))
            {
                if (DateTime.Compare(Convert.ToDateTime(this.Form.DateStart.Text), Convert.ToDateTime(this.Form.DateEnd.Text)) > 0)
                {
                    this.Form.DateEnd.Text = this.Form.DateStart.Text;
                    UIUtils.CheckError(true, "结束日期不能小于起始日期！");
                }
            }
        }

        /// <summary>
        /// 确定。
        /// </summary>
        /// <param name="sender">事件发起者。</param>
        /// <param name="e">事件。</param>
        public void doConfirm(object sender, System.EventArgs e)
        {
            //同时保存方案数据。
            IHashObject data = Form.SaveData(false, true);
            //勾选保存输入数据
            if (UserConfig.saveinput)
                schemeEvent.DefaultSchemeRegClick(true);
            //检查查询分支机构是否合法
            if (string.IsNullOrEmpty(data.GetValue<string>("stypeid")))
                UIUtils.CheckError(true, "请选择分支机构！");
            //检查开始日期和结束日期
            if (!string.IsNullOrEmpty(this.Form.DateStart.Text) && !string.IsNullOrEmpty(this.Form.DateEnd.Text))
            {
                if (DateTime.Compare(Convert.ToDateTime(this.Form.DateStart.Text), Convert.ToDateTime(this.Form.DateEnd.Text)) > 0)
                {
                    this.Form.DateEnd.Text = this.Form.DateStart.Text;
                    UIUtils.CheckError(true, "结束日期不能小于起始日期！");
                }
            }


            // An empty or missing department name becomes 所有部门 (all departments) for the report
            // heading.
            if (!data.ContainsKey("dfullname") || data.GetValue<string>("dfullname", string.Empty) == "")
            {
                data["dfullname"] = "所有部门";
            }
            // An empty or missing branch name becomes 所有分支机构 (all branches).
            if (!data.ContainsKey("sfullname") || data.GetValue<string>("sfullname", string.Empty) == "")
            {
                data["sfullname"] = "所有分支机构";
            }

            // When notre is present, nothing is opened; only the validation and defaults above
            // apply.
            if (!PageParams.ContainsKey("notre"))
            {
                int flag = PageParams.GetValue<int>("flag", 0);
                PageAction action;
                if (flag == 0)
                    action = ObjectFactory.Create<PageAction>(typeof(DepreciationScheduleOfYearAction));
                else
                    action = ObjectFactory.Create<PageAction>(typeof(DepreciationScheduleOfMonthAction));
                // FormParams is cleared before the yearly or monthly schedule page opens in a tab
                // with the collected data.
                FormParams.Clear();
                action.PageParams = data;
                action.ExecuteMDI();
                return;
            }

        }

        /// <summary>
        /// 会计年改变。
        /// </summary>
        /// <param name="sender">事件发起者。</param>
        /// <param name="e">事件。</param>
        public void YearChange(object sender, System.EventArgs e)
        {
            DropDownEdit obj = sender as DropDownEdit;
            // Period texts have 期 replaced by 月 so they can be compared with Convert.ToDateTime.
            string objString = this.Form.startMonth.Text.Replace("期", "月");
            string backString = this.Form.endMonth.Text.Replace("期", "月");

            // Editing the start year past the end year moves the end year, and the end month if it
            // is now earlier, up to match. No message is shown, because the next check re-reads
            // the years and finds them equal.
            if (obj.Name.Equals("startYear") && DateTime.Compare(Convert.ToDateTime(this.Form.startYear.Text), Convert.ToDateTime(this.Form.endYear.Text)) > 0)
            {
                this.Form.endYear.Text = this.Form.startYear.Text;
                if (DateTime.Compare(Convert.ToDateTime(objString), Convert.ToDateTime(backString)) > 0)
                    this.Form.endMonth.Text = this.Form.startMonth.Text;
            }
            // This block reports the error only when the end year was edited to fall before the
            // start year.
            if (DateTime.Compare(Convert.ToDateTime(this.Form.startYear.Text), Convert.ToDateTime(this.Form.endYear.Text)) > 0)
            {
                this.Form.endYear.Text = this.Form.startYear.Text;
                if (DateTime.Compare(Convert.ToDateTime(objString), Convert.ToDateTime(backString)) > 0)
                    this.Form.endMonth.Text = this.Form.startMonth.Text;
                UIUtils.CheckError(true, "结束年份不能小于起始年份！");
            }

        }

        /// <summary>
        /// 会计期间改变。
        /// </summary>
        /// <param name="sender">事件发起者。</param>
        /// <param name="e">事件。</param>
        public void MonthChange(object sender, EventArgs e)
        {
            DropDownEdit obj = sender as DropDownEdit;
            string objString = this.Form.startMonth.Text.Replace("期", "月");
            string backString = this.Form.endMonth.Text.Replace("期", "月");

            string startYearString = this.Form.startYear.Text;
            string endYearString = this.Form.endYear.Text;

            // Periods are compared only within the same year; across different years any periods
            // are accepted.
            if (startYearString == endYearString)
            {
                if (obj.Name.Equals("startMonth") && DateTime.Compare(Convert.ToDateTime(objString), Convert.ToDateTime(backString)) > 0)
                    this.Form.endMonth.Text = this.Form.startMonth.Text;

                // objString and backString were read before any change, so after a startMonth
                // change that moved the end period this check still fires. Either way, the end
                // period equals the start and the message shows.
                if (DateTime.Compare(Convert.ToDateTime(objString), Convert.ToDateTime(backString)) > 0)
                {
                    this.Form.endMonth.Text = this.Form.startMonth.Text;
                    UIUtils.CheckError(true, "结束期不能小于起始期！");
                }
            }
        }

        /// <summary>
        /// 分支机构信息发生改变.
        /// </summary>
        /// <param name="sender">事件发起者。</param>
        /// <param name="e">事件。</param>
        public void DoStypeChange(object sender, System.EventArgs e)
        {
            // Requests the current period dates for the chosen branch; the dates are updated in
            // the callback.
            Service.GetCurrentPeroidDate((string)this.Form.stypeFullName.Value, new WebServiceSucceedEventHandler<IHashObject>(delegate(IHashObject data)
            {
                //本期是否合法判断
                if (data.GetValue<int>("ishasperiod") == 1)
                {
                    // Both Text and Value are set so the displayed and saved dates agree.
                    this.Form.DateStart.Text = data.GetValue<string>("startdate");
                    this.Form.DateStart.Value = data["startdate"];
                    this.Form.DateEnd.Text = data.GetValue<string>("enddate");
                    this.Form.DateEnd.Value = data["enddate"];
                }
                else
                {
                    // A branch without a current period clears both dates and shows the server's
                    // message.
                    this.Form.DateStart.Text = "";
                    this.Form.DateEnd.Text = "";
                    MessageBox.Show(data.GetValue<string>("msg"));
                }
            }));
        }
        public DepreciationScheduleQueryAction(DepreciationScheduleQueryForm form)
            : base(form) { }
        public DepreciationScheduleQueryAction() { }
        /// <summary>
        /// 载入表单。
        /// </summary>
        /// <returns>表单对象。</returns>
        protected override DepreciationScheduleQueryForm CreateForm()
        {
            // Loads the page layout from its GAML definition.
            return GamlReader.LoadForm<DepreciationScheduleQueryForm>("Account/DepreciationScheduleQuery.gaml");
        }
    }
}
