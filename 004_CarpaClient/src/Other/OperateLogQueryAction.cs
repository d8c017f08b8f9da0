/*
 * Collects the date range for an operation-log query. Initialize sets both date boxes to today. On
 * OK, the range is checked, the form data is saved into PageParams, the computer name is cleared
 * and both dates are cut to their day part.
 */
using System;
using Carpa.Collections;
using Galbenia.Common;
using Galbenia.Windows;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaServer.Other.Proxy;
using CarpaClient;

namespace CarpaClient.Other
{
	public class OperateLogQueryAction : PageAction<OperateLogQueryForm, OperateLogQueryServiceProxy>
	{
        public OperateLogQueryAction(OperateLogQueryForm form)
            : base(form)
        {
        }

        public OperateLogQueryAction()
        {
        }

        protected override OperateLogQueryForm CreateForm()
        {
            return GamlReader.LoadForm<OperateLogQueryForm>("Other/OperateLogQuery.gaml");
        }

        public override void Initialize()
        {
            base.Initialize();
            // The "yyyy-MM-dd" format gives exactly ten characters, which is the length the OK
            // handler later keeps.
            Form.BeginDate.Text = System.DateTime.Now.ToString("yyyy-MM-dd");
            Form.EndDate.Text = System.DateTime.Now.ToString("yyyy-MM-dd");
        }

        internal void DoOkClick(object sender, EventArgs e)
        {
            var begindate = Form.BeginDate.Date;
            UIUtils.CheckError(!begindate.HasValue, "请输入开始日期！");
            var enddate = Form.EndDate.Date;
            UIUtils.CheckError(!enddate.HasValue, "请输入结束日期！");

            var bdate = Form.BeginDate.Date;
            var edate = Form.EndDate.Date;

            // The HasValue guards repeat the earlier checks, so the comparison is reached only
            // when both dates are present.
            UIUtils.CheckError(bdate.HasValue && edate.HasValue && bdate.Value > edate.Value, "开始日期不能大于结束日期！");

            PageParams = Form.SaveData();

            // The computer-name filter is always sent empty, whatever the form holds.
            PageParams["computername"] = string.Empty;
            // Substring(0, 10) keeps only the yyyy-MM-dd part of the saved value and throws if
            // that string is shorter than ten characters.
            PageParams["begindate"] = this.PageParams.GetValue<string>("begindate").Substring(0, 10);
            PageParams["enddate"] = this.PageParams.GetValue<string>("enddate").Substring(0, 10);
        }
	}
}
