/*
 * Lets the user pick a date no earlier than the start date the service returns, then confirms the
 * form. GetFirstDate asks the service for that start date using two system-data values. It is
 * called both to prefill the picker and again in DoOK to check the choice. DoOK also asks the
 * service whether the date falls within the year, and only then calls DoOk.
 */
using System;

using Carpa.Collections;
using Galbenia.Windows.Controls;

namespace CarpaClient.Report.ReportPage
{
    public class VoucherDateInputAction : PageAction<VoucherDateInputForm, CarpaServer.Report.ReportPage.Proxy.VoucherDateInputServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();

            Form.tDate.Value = GetFirstDate();
        }

        public DateTime GetFirstDate()
        {
            String systemperiod = CarpaClient.SysData.GetSysData("AcYearPeriod").ToString();
            String calendarperiod = CarpaClient.SysData.GetSysData("AcPeriod").ToString();
            // An empty AcPeriod is sent as "-1". A null reply, or a reply without "fbegin", falls
            // back to the current time.
            IHashObject obj = Service.GetFirstDate(calendarperiod == "" ? "-1" :calendarperiod, systemperiod);
            if (obj != null)
            {
                return obj.GetValue<DateTime>("fbegin", DateTime.Now);
            }
            else
                return DateTime.Now;
        }

        public void DoOK(object sender, EventArgs e)
        {
            if (this.Form.tDate.Date < this.GetFirstDate())
            {
                Galbenia.Windows.Common.UIUtils.CheckError(true, "凭证日期应该在当前或之后的会计期间！");
            }
            IHashObject hobj = new HashObject();
            hobj["data"] = Convert.ToDateTime(this.Form.tDate.Date).ToString("yyyy-MM-dd");
            hobj["year"] = "";
            hobj["period"] = 0;
            // Any nonzero result from IsYearPeriod is reported as an error, so only 0 passes.
            int ret = Service.IsYearPeriod(hobj);
            if (ret != 0)
            {
                Galbenia.Windows.Common.UIUtils.CheckError(true, "选择的日期不属于当前年度，请重新选择！");
            }
            this.Form.DoOk();
        }
        
        public VoucherDateInputAction(VoucherDateInputForm form) : base(form) { }
			
        public VoucherDateInputAction() { }
			
        protected override VoucherDateInputForm CreateForm() {
            return Galbenia.Windows.Gaml.GamlReader.LoadForm<VoucherDateInputForm>("Report/ReportPage/VoucherDateInput.gaml");
        }

    }
}
