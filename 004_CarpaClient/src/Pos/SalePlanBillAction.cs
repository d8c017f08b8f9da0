/*
 * Controls the layout of a bill form. SetDateTimeType switches between the by-day, by-week and
 * by-month modes and shows the matching WeekDays or setmonth panel. SetMonthType chooses whether a
 * monthly plan is set by day of month or by week and weekday, and enables only that choice's
 * selectors. Initialize hides priceType or condition according to the BillType page parameter and
 * starts in the by-day mode, and the event handlers route later user changes through the same
 * helpers.
 */
using System;
using Galbenia.Windows.Gaml;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using System.Windows.Controls;
using CarpaServer.Pos.Proxy;
using CarpaClient.Selector;
using Galbenia.Windows;
using Galbenia.Windows.Common;
namespace CarpaClient.Pos
{
    public class SalePlanBillAction : PageAction<SalePlanBillForm, SalePlanBillServiceProxy>     
    {

        private void SetDateTimeType(string type)
        {

            // Codes "1", "2" and "3" map to DateTimeType indexes 0, 1 and 2; WeekDays is visible
            // only for "2" and setmonth only for "3", and any other code changes nothing.
            switch (type)
            {
                case "1": //按日
                    Form.DateTimeType.SelectedIndex = 0;
                    this.Form.WeekDays.IsVisible = false;
                    this.Form.setmonth.IsVisible = false;
                    break;
                case "2": //按周
                    Form.DateTimeType.SelectedIndex = 1;
                    this.Form.WeekDays.IsVisible = true;
                    this.Form.setmonth.IsVisible = false;
                    break;
                case "3": //按月
                    Form.DateTimeType.SelectedIndex = 2;
                    this.Form.WeekDays.IsVisible = false;
                    this.Form.setmonth.IsVisible = true;
                    break;
            }

        }

        private void SetMonthType(string type)
        {

            // Both modes reset all three selects to index 0 and enable only the selects for the
            // chosen mode, so switching modes discards earlier choices; codes other than "1" and
            // "2" do nothing.
            switch (type)
            {
                case "1": //按天生成
                    this.Form.MonthDay.IsChecked = true;
                    this.Form.MonthWeek.IsChecked = false;
                    this.Form.MonthDaySelect.IsEnabled = true;
                    this.Form.MonthDaySelect.SelectedIndex = 0;
                    this.Form.MonthWeekSelect.IsEnabled = false;
                    this.Form.MonthWeekDaySelect.IsEnabled = false;
                    this.Form.MonthWeekSelect.SelectedIndex = 0;
                    this.Form.MonthWeekDaySelect.SelectedIndex = 0;
                    break;
                case "2": //按星期
                    this.Form.MonthDay.IsChecked = false;
                    this.Form.MonthWeek.IsChecked = true;
                    this.Form.MonthDaySelect.IsEnabled = false;
                    this.Form.MonthDaySelect.SelectedIndex = 0;
                    this.Form.MonthWeekSelect.IsEnabled = true;
                    this.Form.MonthWeekDaySelect.IsEnabled = true;
                    this.Form.MonthWeekSelect.SelectedIndex = 0;
                    this.Form.MonthWeekDaySelect.SelectedIndex = 0;
                    break;
            }

        }

        #region 事件处理
        /// <summary>
        /// 时间类型改变事件
        /// </summary>
        internal void DateTimeTypeChang(object sender, EventArgs e)
        {
            // The selected value is passed as a string, so it takes effect only if it is "1", "2"
            // or "3"; a null Value throws here.
            SetDateTimeType(this.Form.DateTimeType.Value.ToString());
        }

        /// <summary>
        /// 单选框改变事件
        /// </summary>
        internal void SetMonthType(object sender, EventArgs e)
        {
            // The two checks are independent; if both boxes were checked, the "2" layout would run
            // last and win.
            if (this.Form.MonthDay.IsChecked) SetMonthType("1");
            if (this.Form.MonthWeek.IsChecked) SetMonthType("2");
        }
        #endregion 

        #region 构造函数
        /// <summary>
        /// 新建方法
        /// </summary>
        /// <param name="form"></param>
        public SalePlanBillAction(SalePlanBillForm form) : base(form) { }

        /// <summary>
        /// 打开方式
        /// </summary>
        public SalePlanBillAction() : base() { }

        /// <summary>
        /// 加载视图
        /// </summary>
        /// <returns></returns>
        protected override SalePlanBillForm CreateForm()
        {
            return GamlReader.LoadForm<SalePlanBillForm>("Pos/SalePlanBill.gaml");
        }

        public override void Initialize()
        {
            base.Initialize();
            // priceType shows only for BillType 1 and condition only for BillType 2; any other
            // BillType hides both.
            if (PageParams.GetValue<int>("BillType") != 1) this.Form.priceType.IsVisible = false;
            if (PageParams.GetValue<int>("BillType") != 2)
            {
                this.Form.condition.IsVisible = false;
            }

            // Every form opens in the by-day layout, which also hides WeekDays and setmonth.
            SetDateTimeType("1");

        }
        #endregion
    }
}
