/*
 * Shows a start/end date dialog, prefilled from page parameters with SysData dates as fallbacks.
 * On confirm it parses both dates, rejects empty ones, and merges the form values into PageParams.
 * It rejects a start after the end unless the assets flag is set, then closes with OK.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Galbenia.Windows.Controls;
using CarpaServer.Common.Proxy;
using CarpaClient.Test;
using CommonAttribute;
using Carpa.Collections;
using Galbenia.Windows.Common;
using Galbenia.Windows.Gaml;

namespace CarpaClient.Common
{
    [ExtendMap()]
    public class GetDateRangeAction : PageAction<GetDateRangeForm,GetDateRangeServiceProxy>
    {        
        public override void Initialize()
        {
            base.Initialize();
            // Caller-supplied startdate and enddate win; otherwise the month processing date and
            // the current date from SysData are used.
            Form.startdate.Text = PageParams.GetValue<string>("startdate", SysData.MonthProcDate).ToString();
            Form.enddate.Text = PageParams.GetValue<string>("enddate", SysData.CruDate).ToString();
        }
                
        public void doConfirm(object sender, EventArgs e)
        {            
            IHashObject o = Form.SaveData();
            var startValue = Galbenia.Common.DateUtils.StrToDate(Convert.ToString(o["startdate"]));
            var endValue = Galbenia.Common.DateUtils.StrToDate(Convert.ToString(o["enddate"]));
            // StrToDate yields null for a date that is missing or fails to parse; the alert is
            // raised and the dialog stays open.
            if (startValue == null || endValue == null)
            {
                UIUtils.CheckAlert(true, "日期不能为空！");
                return;
            }
            DateTime startdate = startValue.Value;
            DateTime enddate = endValue.Value;
            // Values are merged into PageParams before the order check, so a rejected range still
            // leaves the entered dates in PageParams.
            o.CopyTo(PageParams);   
            // With assets equal to "1", a start date later than the end date is accepted and the
            // dialog closes with OK; any other value enforces start ≤ end.
            if (PageParams.GetValue<string>("assets", string.Empty) != "1")
            {
                if (startdate > enddate)
                {
                    UIUtils.CheckAlert(true, "开始日期不能大于截止日期！");
                    return;
                }
            }
            Form.DoOk();
        }

        public GetDateRangeAction(GetDateRangeForm form) : base(form)
        {
        }

        public GetDateRangeAction()
        {
        }

        protected override GetDateRangeForm CreateForm()
        {
            return GamlReader.LoadForm<GetDateRangeForm>("Common/GetDateRange.gaml");
        }
    }

}
