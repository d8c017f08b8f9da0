/*
 * Shows either overdue receivables or overdue payables in one grid, chosen by the text of the type
 * selector, for a date range that defaults from SysData.MothFirstDay to SysData.CruDate.
 * DoRadioChange is the loading path: Initialize, the refresh button and the success message of
 * each cancel or stop call it. It sends the dates and the include-opening flag to the matching
 * service method, and that method's callback hands the rows to an overdueMoneyAr or overdueMoneyAp
 * binder. DoClearClick and DoStopClick pick the payable or receivable detail action by the clicked
 * button's Tag and pass it the grid. That action reports a result code to a callback.
 */
using System.Collections;
using System.Collections.Generic;
using Carpa.Net;
using Carpa.Silverlight;
using CarpaServer.Common.Proxy;
using Carpa.Collections;
using Galbenia.Windows.Common;
using CarpaClient.Account;
using CarpaClient.Plug;
using CarpaServer.PersonalHomePage.Proxy;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;

namespace CarpaClient.PersonalHomePage
{
    public class OverdueAccountsPayableAction : PageAction<OverdueAccountsPayableForm, OverdueAccountsPayableServiceProxy>
    {
        /// <summary>
        /// 初始化
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();
            Form.datstartdate.Text = SysData.MothFirstDay;  //起始查询日期
            Form.datenddate.Text = SysData.CruDate;   //结束的查询日期
            Form.overdueGrid.FindColumn("sfullname").IsVisible = SysData.IfSType;
            System.Windows.Size size = Galbenia.Windows.Common.UIUtils.ApplicationHostSize;
            // 260 is subtracted from the host width, e.g. a 1280-wide host gives a 1020-wide grid.
            Form.overdueGrid.Width = size.Width - 260;
            // Loads data right away with the defaults set above; the dates must be filled first
            // because DoRadioChange checks that both are present.
            DoRadioChange(null, null);
        }

        #region 切换单据类型

        /// <summary>
        /// 单据类型改变事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void DoRadioChange(object sender, System.EventArgs e)
        {
            string groupText = Form.type.Text;
            int includeQc = Form.IncludeQc.IsChecked == true ? 1 : 0;  //含期初 0：不包含   1：包含
            UIUtils.CheckError(string.IsNullOrEmpty(Form.datstartdate.Text) || string.IsNullOrEmpty(Form.datenddate.Text), "请输入完整的查询日期！");
            IHashObject hashParam = new HashObject();
            hashParam["IncludeQc"] = includeQc;
            hashParam["startdate"] = Form.datstartdate.Text;
            hashParam["enddate"] = Form.datenddate.Text;
            // Any text other than the receivables label, including an empty selection, falls
            // through to the payables query.
            switch (groupText)
            {
                case "超期应收款":
                    base.Service.ShowWaiting(Form, "请稍候...");
                    // The rows arrive in the callback, where a new binder built from this action
                    // receives them and binds them.
                    base.Service.overdueArDataSource(hashParam, delegate(IList result)
                    {
                        overdueMoneyAr arDG = new overdueMoneyAr(this);
                        arDG.SetDatasource = result;
                        arDG.DataSourceBinding();
                    });
                    break;
                default:                  //超期应付款
                    base.Service.ShowWaiting(Form, "请稍候...");
                    base.Service.overdueApDataSource(hashParam, delegate(IList result)
                    {
                        overdueMoneyAp apDG = new overdueMoneyAp(this);
                        apDG.SetDatasource = result;
                        apDG.DataSourceBinding();
                    });
                    break;
            }
        }
        #endregion

        /// <summary>
        /// 全选事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void doCheckClick(object sender, System.EventArgs e)
        {

        }

        /// <summary>
        /// 刷新业务列表
        /// </summary>
        internal void DoArApCxClick(object sender, System.EventArgs e)
        {
            DoRadioChange(sender, e);
        }

        internal void DoClearClick(object sender, System.EventArgs e)
        {
            // The button's Tag selects the side: "Ap" uses the payable detail action, and any
            // other tag uses the receivable one.
            switch (((sender as Galbenia.Windows.Controls.Button).Tag).ToString())
            {
                case "Ap":
                    var outPayDetail = ObjectFactory.Create<OutDatePayDetailAction>(typeof(OutDatePayDetailAction));
                    outPayDetail.QxFun(sender, e, Form.overdueGrid, (r) =>
                    {
                        // Result codes: 0 is success and reloads the list after the message, -1
                        // means the bill has no payment term, and any other value is a failure.
                        if (r == 0)
                        {
                            MessageBox.Show("取消单据付款期限成功", () => DoRadioChange(Form.type, null));
                        }
                        else if (r == -1)
                            UIUtils.CheckError(true, "该单据无付款期限！");
                        else
                            UIUtils.CheckError(true, "停止单据付款失败！");
                    });

                    break;
                default:
                    var outGetDetail = ObjectFactory.Create<OutDateGetDetailAction>(typeof(OutDateGetDetailAction));
                    outGetDetail.QxFun(sender, e, Form.overdueGrid, (r) =>
                    {
                        // Same codes as the payable branch: 0 reloads after the message, -1 means
                        // no collection term, and anything else is a failure.
                        if (r == 0)
                        {
                            MessageBox.Show("取消单据收款期限成功", () => DoRadioChange(Form.type, null));
                        }
                        else if (r == -1)
                            UIUtils.CheckError(true, "该单据无收款期限！");
                        else
                            UIUtils.CheckError(true, "停止单据收款失败！");
                    });
                    break;
            }
        }

        internal void DoStopClick(object sender, System.EventArgs e)
        {
            switch (((sender as Galbenia.Windows.Controls.Button).Tag).ToString())
            {
                case "Ap":
                    var outPayDetail = ObjectFactory.Create<OutDatePayDetailAction>(typeof(OutDatePayDetailAction));
                    // Stop only tells 0, success, apart from every other code, which is reported
                    // as a failure.
                    outPayDetail.StopFun(sender, e, Form.overdueGrid, (r) =>
                    {
                        if (r == 0)
                        {
                            MessageBox.Show("停止单据付款成功", () => DoRadioChange(Form.type, null));
                        }
                        else
                            UIUtils.CheckError(true, "停止单据付款失败！");
                    });
                    break;
                default:
                    var outGetDetail = ObjectFactory.Create<OutDateGetDetailAction>(typeof(OutDateGetDetailAction));
                    outGetDetail.StopFun(sender, e, Form.overdueGrid, (r) =>
                    {
                        if (r == 0)
                        {
                            MessageBox.Show("停止单据收款成功", () => DoRadioChange(Form.type, null));
                        }
                        else
                            UIUtils.CheckError(true, "停止单据收款失败！");
                    });
                    break;
            }
        }

        public OverdueAccountsPayableAction(OverdueAccountsPayableForm form)
            : base(form)
        {
        }

        public OverdueAccountsPayableAction()
        {
        }

        protected override OverdueAccountsPayableForm CreateForm()
        {
            return GamlReader.LoadForm<OverdueAccountsPayableForm>("PersonalHomePage/OverdueAccountsPayable.gaml");
        }
    }
}
