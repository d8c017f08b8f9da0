/*
 * Runs a long server-side batch voucher operation and shows its progress. When the form loads, one
 * service call starts the batch, while a 2-second timer polls the server for the count of bills
 * still left and a 1-second timer refreshes the estimated remaining time. The two timers share
 * billcount and howManySecond: polling updates billcount, and the countdown derives the time shown
 * from it. When the server reports zero bills left, polling stops, a report or voucher page is
 * shown, the public test callback is raised, and the form closes.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using Carpa.Net;
using CarpaClient.Plug;
using Proxy = CarpaServer.Test.Proxy;
using Galbenia.Common;
using Galbenia.Windows.Common;
using CarpaClient;
using CarpaClient.AC;
using Galbenia.Windows;
using System.Windows.Threading;
using Carpa.Collections;

namespace CarpaClient.Test
{
    public class batchOpearteFormAction : PageAction<batchOpearteFormForm, Proxy.batchOpearteFormServiceProxy>
    {     
        DispatcherTimer billTimer = new DispatcherTimer();
        DispatcherTimer hourTimer = new DispatcherTimer();
        /// <summary>
        /// Callback set by the opener; it is raised with a null sender once the results have been
        /// handled.
        /// </summary>
        public EventHandler test = null;
        private int billcount = 0;
        public int howManySecond = 0;

        private CarpaServer.Test.Proxy.batchOpearteFormServiceProxy Service_ex;
        public override void Initialize()
        {
            base.Initialize();
            Service_ex = new CarpaServer.Test.Proxy.batchOpearteFormServiceProxy();
            //每2秒刷新一次剩余单据数。
            billTimer.Interval = TimeSpan.FromSeconds(2);
            billTimer.Tick += new EventHandler(doBillTimer);

            //每1秒钟刷新一次预计时间。
            hourTimer.Interval = TimeSpan.FromSeconds(1);
            hourTimer.Tick += new EventHandler(doHourTimer);

            //总单数，前端进来时的单据数。
            billcount = Convert.ToInt32(ServerContext["leftBillCount"]);
            // The estimate allows 5 seconds per bill with a 30-second floor: 3 bills give 30, and
            // 40 bills give 200.
            howManySecond = billcount < 6 ? 30 : billcount * 5;
            billTimer.Start();
        }

        private void doBillTimer(object sender, EventArgs e)
        {
            // Defaults are 305 for billtype and 0 for type, the same defaults doFormLoaded passes
            // when starting the batch.
            Service.getLeftBillCount(this.PageParams.GetValue<int>("billtype", 305), this.PageParams.GetValue<int>("type", 0),
                doLeftBillCountResult);
        }
        private void doHourTimer(object sender, EventArgs e)
        {
            #region
            this.Form.hourHint.Text = "  当前操作预估剩余时间";
            int currHowManySecond = 0;//每次得到的秒数，都会用来计算预计时间的，
            // The countdown follows a fresh 5-seconds-per-bill figure when that is lower or when
            // under 100 seconds remain; otherwise it drops one second per tick. With 40 bills, 200
            // becomes 199, 198 and so on; after a poll reports 30 bills it jumps to 150.
            if (billcount * 5 < howManySecond || howManySecond < 100)
            {
                currHowManySecond = billcount * 5;
            }
            else
                currHowManySecond = howManySecond - 1;
            // Both operands are int, so the division truncates before rounding: 5400 seconds gives
            // 1 hour, never 2.
            decimal c_hour = NumberUtils.Round(currHowManySecond / 3600, 0);
            decimal c_min = NumberUtils.Round((currHowManySecond- c_hour * 3600) / 60, 0);
            decimal c_sec = currHowManySecond - c_hour * 3600 - c_min * 60;
            // When rounding carries the minutes up, c_sec goes negative. For example, if 100
            // seconds round to 2 minutes, c_sec is -20 and is corrected to 1 minute 40 seconds.
            if (c_sec < 0)
            {
                c_min--;
                c_sec = 60 - Convert.ToDecimal(Math.Abs(c_sec));
            }
            this.Form.hourHint.Text += c_hour + "时" + c_min + "分" + c_sec + "秒";
            howManySecond = currHowManySecond;//给全局的秒数重新赋值，以控制下次的数据显示。
            #endregion
        }
        internal void doCancel(object sender, EventArgs e)
        {
            MessageBoxConfirm.ConfirmOk("【系统提示】\n\n你确定要中断本次操作，中断操作可能会导致数据错误！\n\n是否中断？", () =>
            {
                Service.stopTran();
                billTimer.Stop();//不执行也无所谓,关闭时会先暂停定时器，保险暂停。
                hourTimer.Stop();
                Form.DoOk();//前端作废中断，要通过DoOk方法来关闭窗口，出发前端的数据刷新。

            });
        }
        internal void doFormLoaded(object sender, EventArgs e)
        {
            if (this.PageParams.ContainsKey("title"))
            {
                this.Form.Title = this.PageParams.GetValue<string>("title", "批量操作提示");
            }
            this.Form.sysHint.Text = string.Format("  待处理单据共 {0} 张！", ServerContext["leftBillCount"].ToString());
            hourTimer.Start();
            // Progress is not read from this call's callback, which is empty; it comes only from
            // the polling timer started in Initialize.
            Service.Timeout = 99999;
            Service.EnableShowWaiting = false;
            Service.CommonBillVoucherTest(this.PageParams.GetValue<string>("billids", "0"),
                this.PageParams.GetValue<int>("billtype", 305),
                this.PageParams.GetValue<int>("type", 0),
                this.PageParams.GetValue<int>("checkdeficit", 0),
                (int result) =>
                {
                });

        }

        /// <summary>
        /// Stops both timers when the form closes, so no further Tick events reach the service
        /// after the window is gone.
        /// </summary>
        internal void doCloseTimer(object sender,System.ComponentModel.CancelEventArgs e)
        {
            billTimer.Stop();//不执行也无所谓,关闭时会先暂停定时器，保险暂停。
            hourTimer.Stop();
        }
        public batchOpearteFormAction(batchOpearteFormForm form) : base(form) { }
        public batchOpearteFormAction() { }
        protected override batchOpearteFormForm CreateForm()
        {
            return GamlReader.LoadForm<batchOpearteFormForm>("Test/batchOpearteForm.gaml");
        }

        private void doLeftBillCountResult(Carpa.Collections.IHashObject result)
        {
            this.Form.sysHint.Text = string.Format(
                              "  待处理单据共 {0} 张，剩余 {1} 张"
                              , ServerContext["leftBillCount"].ToString(), result.GetValue("nCount", ""));
            //剩余单数
            billcount = result.GetValue<int>("nCount", 1);

            // Zero left is detected by comparing the string form of nCount, whereas billcount
            // above falls back to 1 when nCount is absent.
            if (result.GetValue("nCount", "") == "0")
            {
                IHashObjectList list = result.GetValue<HashObjectList>("resultdata", new HashObjectList());
                billTimer.Stop();
                if (this.PageParams.GetValue<int>("type", 0) != 1)
                {
                    // Gives 2 when both finance flags are 1, 1 when only FinanceIsRed is 1, and 0
                    // otherwise; the list is scanned for deficit vouchers only in case 1.
                    int entervoucher = (SysData.FinanceIsRed == 1 && SysData.FinanceIsRedSaveType == 1) ? 2 :
                        (SysData.FinanceIsRed == 1) ? 1 : 0;
                    string deficitvoucherid = string.Empty;
                    bool ifisdeficit = false;
                    if (entervoucher == 1)
                    {
                        foreach (IHashObject obj in list)
                        {
                            // Vouchers returning -14 set ifisdeficit, and both they and rows
                            // flagged deficitvoucher are collected into a comma-terminated id list
                            // such as "12,15,".
                            if (obj.GetValue("returnvalue", 0) == -14)
                            {
                                ifisdeficit = true;
                                deficitvoucherid += obj.GetValue("voucherid", "0") + ",";
                            }
                            else if (obj.GetValue("deficitvoucher", 0) == 1)
                                deficitvoucherid += obj.GetValue("voucherid", "0") + ",";
                        }
                    }
                    PageAction action2 = ObjectFactory.Create<PageAction>(typeof(CarpaClient.Vch.ExplainTextDialogAction));
                    action2.PageParams["list"] = list;
                    action2.PageParams["createtype"] = 1;
                    action2.PageParams["title"] = "财务凭证生成报告";
                    // The Closed handler is attached before the report opens, so test fires after
                    // the report is closed on every path that shows it.
                    action2.Form.Closed += (sender2, e2) =>
                    {
                        if (test != null)
                        {
                            test(null, new EventArgs());
                        }
                    };

                    if (ifisdeficit)
                    {
                        MessageBoxAskClosedHandler c =
                  new MessageBoxAskClosedHandler(
                      (int result2) =>
                      {

                          // Answers 1 or -1 delete the collected vouchers and drop rows flagged
                          // deficitvoucher from the report; any other answer shows the full list.
                          if (result2 == 1 || result2 == -1)
                          {
                              Service.doDeletedVoucher(deficitvoucherid);
                              System.Collections.IList notdeficitlist = new List<HashObject>();
                              foreach (IHashObject item in list)
                              {

                                  if (item.GetValue("deficitvoucher", 0) == 1)
                                  {
                                      //有赤字的凭证不显示。
                                      continue;
                                  }
                                  else
                                      notdeficitlist.Add(item);
                              }
                              action2.PageParams["list"] = notdeficitlist;
                          }
                          action2.ExecuteModal();
                      });
                        Galbenia.Windows.Common.MessageBox.Ask("存在导致科目赤字的凭证，是否保存这些凭证？", new string[]{"是","否"},
                                       true, c);

                    }
                    else
                        action2.ExecuteModal();
                }
                else
                {
                    XWGrid gd = new XWGrid();
                    if (list.Count != 0)
                    {
                        VoucherCreate.OpenVoucherPage(list, gd, null, 1);//1为强制看
                        // The HasHandler check keeps repeated batches from attaching a second
                        // AfterVoucherFinish handler.
                        if (!VoucherCreate.HasHandler())
                        {
                            EventHandler aa = new EventHandler((sender1, e1) =>
                            {
                                if (test != null)
                                {
                                    test(null, new EventArgs());
                                }
                            });
                            VoucherCreate.AfterVoucherFinish += aa;
                        }
                    }
                    else
                    {
                        if (test != null) test(null, new EventArgs());
                    }
                }
                // Runs on every zero-left path, right after the report, question or voucher page
                // has been started.
                Form.Close();
            }
        }
    }
}
