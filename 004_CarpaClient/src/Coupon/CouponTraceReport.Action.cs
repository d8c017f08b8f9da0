/*
 * Collects the coupon trace query conditions, checks them and, unless the page was opened with
 * OpenType 1, passes them to a new CouponTraceReportShowAction shown as an MDI window before
 * closing itself. Initialize first sets a default date range. doConfirm then reads the form
 * through SaveData and adds the day-bounded dates, a comma-joined list of state codes from the
 * checkboxes, and the trimmed coupon name and code. It copies this set into the show action's
 * PageParams and keeps it in actiondata.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using Carpa.Collections;
using Carpa.Net;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaClient.Plug;
using CarpaServer.Coupon.Proxy;
using System.Windows.Controls;

namespace CarpaClient.Coupon
{
    /// <summary>
    /// 销售券追踪
    /// </summary>
    public class CouponTraceReportAction : ReportBasePager<CouponTraceReportForm, CouponTraceReportServiceProxy>
    {
        /// <summary>
        /// Holds the parameter set built by doConfirm; it stays null until a confirmed query
        /// reaches the report branch.
        /// </summary>
        public Carpa.Collections.IHashObject actiondata = null;
        /// <summary>
        /// 窗口初始化事件。
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();
            Init();
        }
        private void Init()
        {
            // The start date defaults to one month before the local current date, while the end
            // date comes from SysData.CruDate.
            Form.startdate.Text = DateTime.Now.AddMonths(-1).ToShortDateString();
            Form.enddate.Text = SysData.CruDate;
        }
        //确定
        internal void doConfirm(object sender, EventArgs e)
        {
            IHashObject pars = Form.SaveData();
            // CompareTo returns a value above zero when the saved start date is later than the end
            // date.
            if (pars.GetValue<DateTime>("startdate").CompareTo(pars.GetValue<DateTime>("enddate")) > 0)
            {
                UIUtils.CheckError(true, "开始日期不能大于截止日期");
                Form.enddate.Focus();
            }
            // The coupon code is required: an empty or whitespace-only code shows the error,
            // focuses the box and leaves the method.
            if (string.IsNullOrEmpty(Form.CouponUserCode.Text.Trim()))
            {
                UIUtils.CheckError(true, "券编码必须填写");
                Form.CouponUserCode.Focus();
                return;
            }
            if (UserConfig.saveinput)
            {
                //检测条件是否设置为默认条件
                schemeEvent.DefaultSchemeRegClick(true);
            }
            // With OpenType 1 the form only completes through DoOk and no report window opens; any
            // other or missing value (default 0) takes the report path.
            if (PageParams.GetValue<int>("OpenType", 0) == 1)
            {
                Form.DoOk();
            }
            else
            {
                // Each checked state appends a comma plus its code, so zk and xf checked give
                // ",1,3". The Substring below drops the leading comma to give "1,3", and with
                // nothing checked the string stays empty.
                string couponstate = string.Empty;
                if (Form.zk.IsChecked)
                {
                    couponstate += ",1";
                }
                if (Form.ck.IsChecked)
                {
                    couponstate += ",2";
                }
                if (Form.xf.IsChecked)
                {
                    couponstate += ",3";
                }
                if (Form.xfth.IsChecked)
                {
                    couponstate += ",5";
                }
                if (Form.xfhc.IsChecked)
                {
                    couponstate += ",4";
                }
                if(Form.tk.IsChecked)
                {
                    couponstate += ",6";
                }
                couponstate = string.IsNullOrEmpty(couponstate) ? "" : couponstate.Substring(1, couponstate.Length - 1);
                CouponTraceReportShowAction actionShow = ObjectFactory.Create<CouponTraceReportShowAction>(typeof(CouponTraceReportShowAction));
                // The appended times make the range cover both whole days, from midnight on the
                // start date to 23:59:59 on the end date.
                pars["BeginDate"] = Form.startdate.Value + " 00:00:00";
                pars["EndDate"] = Form.enddate.Value + " 23:59:59";
                pars["couponstate"] = couponstate;
                //这里把原有字符串中的","换成";"解决分离条件出问题的bug
                pars["couponname"] = Form.CouponName.Text.Trim().Replace(',', ';');
                pars["couponusercode"] = Form.CouponUserCode.Text.Trim();
                // Parameters go into the new action before ExecuteMDI so the report window opens
                // with them.
                pars.CopyTo(actionShow.PageParams);
                actiondata = pars;
                actionShow.ExecuteMDI();
                Form.Close();
            }
        }

        public CouponTraceReportAction(CouponTraceReportForm form)
            : base(form)
        {
        }

        public CouponTraceReportAction()
        {
        }

        protected override CouponTraceReportForm CreateForm()
        {
            return GamlReader.LoadForm<CouponTraceReportForm>("Coupon/CouponTraceReport.gaml");
        }
    }
}
