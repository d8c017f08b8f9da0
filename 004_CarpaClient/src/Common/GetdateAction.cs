/*
 * Shows a form with a start date and an end date taken from the page parameters. On confirm, it
 * writes the edited values back into the page parameters. The form closes only when both dates
 * parse and the start date is not after the end date. Initialize fills the form from PageParams,
 * doConfirm validates and copies the values back, and CreateForm supplies the form layout.
 */
using System;
using Galbenia.Common;
using Galbenia.Windows.Common;
using Galbenia.Windows.Gaml;
using CarpaServer.Common.Proxy;

namespace CarpaClient.Common
{
    public class GetdateAction : ReportBasePager<GetdateForm, GetdateServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
            // Both keys are read without a check, so PageParams must already hold startdate and
            // enddate before Initialize runs.
            this.Form.startdate.Text = this.PageParams["startdate"].ToString();
            this.Form.enddate.Text = this.PageParams["enddate"].ToString();
        }
        public void doConfirm(object sender, EventArgs e) {
            var dc = this.Form.SaveData();
            // Both dates must parse; StrToDate returns null when a date is empty or invalid.
            var startdate = DateUtils.StrToDate(Convert.ToString(dc["startdate"]));
            var enddate = DateUtils.StrToDate(Convert.ToString(dc["enddate"]));
            // The values are copied before validation, so PageParams holds what was entered even
            // when the checks below reject it and the form stays open.
            dc.CopyTo(this.PageParams);
            if (startdate == null || enddate == null)
            {
                UIUtils.CheckAlert(true, "请输入正确的日期！");
                return;
            }
            if (startdate > enddate)
            {
                UIUtils.CheckAlert(true, "开始日期不能大于截止日期！");
                return;
            }
            this.Form.DoOk();
        }
        public GetdateAction(GetdateForm form)
            : base(form)
        { }
        public GetdateAction()
        { }
        protected override GetdateForm CreateForm()
        {
            return GamlReader.LoadForm<GetdateForm>("Common/Getdate.gaml");
        }
        
    }
}
