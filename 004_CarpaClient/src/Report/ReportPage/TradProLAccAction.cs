/*
 * Runs the transfer of profit and loss balances into a voucher from a confirmation dialog. DoOK
 * checks permission 1409 and calls TradproLacc. TradproLacc asks the server for the transfer and
 * keeps the returned voucher code. When the start option is ticked, it also audits the voucher
 * (only if system setting 74 is on) and posts it, each step behind its own permission check. The
 * voucher code is shared state: after success the form's DoOk is called, and the Closed handler
 * opens the voucher when the code is nonzero.
 */
using System;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using GraspControls;
using GProgressBar;
using Galbenia.Windows.Common;
using CarpaClient;
using CarpaClient.Common;
using CarpaClient.Controls;
using CarpaClient.Common;
using CarpaClient.Controls;
using CarpaServer.AC.Proxy;
using CarpaServer.Common.Proxy;
using CarpaServer.Report.ReportPage.Proxy;

namespace CarpaClient.Report.ReportPage
{
    public class TradProLAccAction : PageAction<TradProLAccForm, TradProLAccServiceProxy>
    {
        /// <summary>
        /// Period number shown on the form, filled in Initialize.
        /// </summary>
        private string Period = "";

        /// <summary>
        /// Voucher code returned by the server; 0 means no voucher, and both the Closed handler and
        /// the success callback act only when it is nonzero.
        /// </summary>
        private int vchcode = 0;

        public TradProLAccAction(TradProLAccForm form)
            : base(form)
        {
        }

        public TradProLAccAction()
        {
        }

        protected override TradProLAccForm CreateForm()
        {
            return GamlReader.LoadForm<TradProLAccForm>("Report/ReportPage/TradProLAcc.gaml");
        }

        public override void Initialize()
        {
            base.Initialize();

            Form.Message.Text = "提示：该功能将\"以前年度损益调整\"科目余额\n转入利润分配科目，其它损益类科目将转入本\n年利润科目，并生成相应凭证。在结转本期损\n益之前，请将本期凭证全部记账。";

            // Reset so the Closed handler sees no voucher until TradproLacc sets one.
            vchcode = 0;

            // Before the books are opened (IniOver 0) the opening period is used; after that, the
            // current accounting period.
            Period = (SysData.IniOver == 0 ? SysData.IniAcPeriod : SysData.AcPeriod).ToString();

            Form.Period.Text = Period + "月";

            Form.Loaded += delegate(object sender, EventArgs e)
            {
                // Focus is queued through the dispatcher so it runs after the Loaded handling, not
                // during it.
                Form.Dispatcher.BeginInvoke(new Action(() => { Form.OkBut.Focus(true); }));
            };

            Form.Closed += delegate(object sender, EventArgs e)
            {
                if (vchcode != 0)
                {
                    Utils.VoucherHelp.CallFormVoucher(vchcode, CarpaServer.Common.Proxy.BillOpenState.Unrelease, 0, true, 0, 0);
                }
            };
        }

        public void TradproLacc()
        {
            // The transfer is refused while the iniover setting reads "0".
            UIUtils.CheckError(SysData.GetSysData("iniover").ToString() == "0", "系统未开账，不能结转损益！");

            IHashObject reqObj = new HashObject();
            reqObj["operatorid"] = UserInfo.UserID;
            // period goes out as 0 and retmsg as empty; a negative result in the reply carries its
            // message under @retmsg.
            reqObj["period"] = 0;
            reqObj["retmsg"] = "";
            var job = Service.TradproLacc(reqObj);
            var result = job.GetValue<int>("result", 0);
            UIUtils.CheckError(result < 0, job.GetValue<string>("@retmsg", ""));

            //获取返回的凭证
            vchcode = job.GetValue<Int32>("@retmsg", 0);

            // With the start option ticked, the new voucher is audited when setting 74 is on, and
            // is then posted.
            if (Form.CKStart.IsChecked)
            {
                if (SysCon.GetSysCon(74))
                {
                    //凭证审核
                    szName = "";
                    // szName is cleared first because GetPower takes it by reference; without
                    // permission 1411 the user is told to audit and post by hand.
                    if (!CarpaClient.Common.LimitUtils.GetPower(1411, OperatorLimit.View, ref szName))
                    {
                        //在报表条件中判断是否有查看权限
                        UIUtils.CheckError(true, "您没有凭证审核权限，请手工审核并记账！");
                    }

                    IHashObject osreqobj = new HashObject();
                    // Operate type "A" audits the voucher and the later "C" posts it; both send
                    // the login date as yyyy-MM-dd.
                    osreqobj["operatetype"] = "A";
                    osreqobj["vchcode"] = vchcode;
                    osreqobj["operatorid"] = UserInfo.UserID;
                    osreqobj["logintoday"] = DateTime.Parse(UserInfo.LoginDate).ToString("yyyy-MM-dd");
                    osreqobj["retmsg"] = "";
                    VoucherBillServiceProxy oss = new VoucherBillServiceProxy();
                    IHashObject osjob = oss.OperateDocument(osreqobj);
                    result = osjob.GetValue<int>("result", 0);
                    if (result < 0)
                    {
                        UIUtils.CheckError(true, "审核失败，原因：" + osjob.GetValue<string>("@retmsg", ""));
                    }
                }

                //凭证登账
                CarpaClient.Common.LimitUtils.Limit(1412, OperatorLimit.View, 1);

                IHashObject reqobj = new HashObject();
                reqobj["operatetype"] = "C";
                reqobj["vchcode"] = vchcode;
                reqobj["operatorid"] = UserInfo.UserID;
                reqobj["logintoday"] = DateTime.Parse(UserInfo.LoginDate).ToString("yyyy-MM-dd");
                reqobj["retmsg"] = "";
                VoucherBillServiceProxy s = new VoucherBillServiceProxy();
                IHashObject job3 = s.OperateDocument(reqobj);
                result = job3.GetValue<int>("result", 0);
                if (result < 0)
                {
                    UIUtils.CheckError(true, "记账失败，原因：" + job3.GetValue<string>("@retmsg", ""));
                }
            }
            // The callback runs after the success message: it logs the action, checks permission
            // 1409 again, and calls the form's DoOk only when a voucher was produced.
            GraspMessageBox.Show("结转损益成功！", delegate()
            {
                BusinessComm.WriteLog("结转损益", "执行", "", 0);
                //客户端限制：工作菜单URL调用动作URL
                CarpaClient.Common.LimitUtils.Limit(1409, OperatorLimit.View, 1);
                if (vchcode == 0) return;
                Form.DoOk();
            }
            );
        }

        string szName = "";
        public void DoOK(object sender, EventArgs e)
        {
            // Without permission 1409 nothing runs.
            if (!CarpaClient.Common.LimitUtils.Limit(1409, OperatorLimit.View, 1)) return;
            TradproLacc();
        }
    }
}
