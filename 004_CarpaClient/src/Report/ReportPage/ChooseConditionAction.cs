/*
 * Dialog action that collects a report condition: a Ktype value and a period given as days, months
 * or a date, chosen by three radio buttons. DoRBChange shows only the input that matches the
 * checked radio and resets it. DoOK turns the chosen mode into a day or month count string and
 * writes it into PageParams as "days" and "sDay", with "sort" 0, 1 or 2 for day, month or date.
 * The form is loaded from its gaml file by CreateForm.
 */
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaClient.Report.ReportPage;
using CarpaServer.Common.Proxy;
using System;
using Galbenia.Common;
using CarpaServer.Report.ReportPage.Proxy;


namespace CarpaClient.Report.ReportPage
{
    /// <summary>
    /// 客户提醒周期对话框Action。
    /// </summary>
    public class ChooseConditionAction : PageAction<ChooseConditionForm, ChooseConditionServiceProxy>
    {

        public override void Initialize()
        {
            base.Initialize();
            // Starts the day input at 1, the same value DoRBChange sets when the day radio is
            // chosen.
            Form.Days.Value = 1;
        }

        internal void DoOK(object sender, EventArgs e)
        {
           
            PageParams["ktypeid"] = Form.Ktype.Value;

            // This raw value is overwritten at the end of the method by the tmpDay string, so
            // callers read a string, not the control value.
            PageParams["days"] = Form.Days.Value;
            string tmpSort = "0";
            string tmpDay = "0";
            // The "0" defaults remain when no radio is checked, so sort "0" and days "0" are
            // written.
            if (Form.RBDay.IsChecked)
            {
                tmpSort = "0";
                tmpDay = Form.Days.Text;
            }
            else if (Form.RBMonth.IsChecked)
            {
                tmpSort = "1";
                tmpDay = Form.Month.Text;
                Form.Days.IsVisible = false;
                Form.Month.IsVisible = true;
                Form.Date.IsVisible = false;
                Form.Month.Value = 1;
            }
            else if (Form.RBDate.IsChecked)
            {
                tmpSort = "2";
                PageParams["DayDate"] = Form.Date.Value;
                // With no date picked, today is used for both dates, so the count is taken between
                // today and today.
                DateTime dt = Form.Date.Date == null ? Convert.ToDateTime(DateTime.Now.Date) : Convert.ToDateTime(Form.Date.Date);
                DateTime dt1 = Convert.ToDateTime(DateTime.Now.Date);
                tmpDay =(DateUtils.GetDaysBetween( dt, dt1)).ToString();
            }
            decimal tmpNum;
            // Caps numeric input at 10000: Days text "12000" parses to 12000, so the field is
            // reset to 10000 and "10000" is sent. Text that does not parse passes through
            // unchanged. In date mode only the string is capped, because no input field holds that
            // count.
            if (decimal.TryParse(tmpDay, out tmpNum) && tmpNum > 10000)
            {
                if (Form.RBDay.IsChecked)
                {
                    Form.Days.Value = 10000;
                }
                else if (Form.RBMonth.IsChecked)
                {
                    Form.Month.Value = 10000;
                }
                tmpDay = "10000";
            }
            // "days" and "sDay" always receive the same string.
            PageParams["days"] = tmpDay;
            PageParams["sDay"] = tmpDay; 
            PageParams["sort"] = tmpSort;
        }


        internal void DoRBChange(object sender, EventArgs e)
        {
            if (Form.RBDay.IsChecked)
            {
                Form.Days.IsVisible = true;
                Form.Month.IsVisible = false;
                Form.Date.IsVisible = false;
                Form.Days.Value = 1;
            }
            else if (Form.RBMonth.IsChecked)
            {
                Form.Days.IsVisible = false;
                Form.Month.IsVisible = true;
                Form.Date.IsVisible = false;
                Form.Month.Value = 1;
            }
            else if (Form.RBDate.IsChecked)
            {
                Form.Days.IsVisible = false;
                Form.Month.IsVisible = false;
                Form.Date.IsVisible = true;
                Form.Date.Value = DateTime.Now;
            }
        }

        public ChooseConditionAction(ChooseConditionForm form)
            : base(form)
        {
        }

        public ChooseConditionAction()
            : base()
        {
        }

        protected override ChooseConditionForm CreateForm()
        {
            return GamlReader.LoadForm<ChooseConditionForm>("Report/ReportPage/ChooseCondition.gaml");
        }
    }
}
