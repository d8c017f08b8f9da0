/*
 * Shows progress while the server repairs general-ledger data. On form load it starts repairAcData
 * and ignores that call's callback. Five seconds later it starts a 2-second timer that polls
 * getLastData and shows the step that is running. An empty reply counts as completion: a finished
 * message appears, and 2000 ms later the form closes through DoOk. Closing the form stops the
 * timer, the only state the handlers share.
 */
using System;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using System.Windows;
using CarpaServer.AC.Proxy;
using Carpa.Collections;
using System.Windows.Threading;
using Carpa.Net;
using System.Windows.Controls;
namespace CarpaClient.AC
{
    public class AcVoucherRepairAction : PageAction<AcVoucherRepairForm, AcVoucherRepairServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
            Form.lblHint.Text = "【系统提示】\n\n        总账数据修复中......\n";
            
        }

        /// <summary>
        /// doFormLoaded starts this timer and doFormClosing stops it. A DispatcherTimer ticks on
        /// the UI thread, so the tick handler can write to form labels directly.
        /// </summary>
        DispatcherTimer refreshRepairDataTimer = new DispatcherTimer();

        void DoRefreshRepairDataTimer(object sender, EventArgs e)
        {
            Service.getLastData(result =>
            {
                // A non-empty string names the operation now running. A null or empty reply is
                // treated as the repair being complete.
                if (!String.IsNullOrEmpty(result))
                {
                    Form.strHint.Text = "";
                    Form.strHint.Text = string.Format("     当前操作：{0}\n", result);
                }
                else
                {
                    Form.strHint.Text = "";
                    Form.strHint.Text = string.Format("     当前操作：{0}", "数据修复完毕！\n");

                    // The form closes 2000 ms after the finished message. The timer keeps ticking
                    // until doFormClosing stops it.
                    int time = 2000;
                    UIUtils.DelayCall(time, () =>
                    {

                        Form.DoOk();
                    });
                }
            });
        }

        internal void doFormLoaded(object sender, EventArgs e)
        {
            // The waiting indicator is turned off so the hint labels stay visible. The large
            // Timeout lets the long repair call keep running.
            Service.EnableShowWaiting = false;
            Service.Timeout = 999999;
            // stypeid defaults to empty and flag to "0". The callback is empty, so completion is
            // seen only through polling.
            Service.repairAcData(PageParams.GetValue<string>("stypeid", ""), PageParams.GetValue<string>("flag", "0"), result => { });
            // The first poll happens about 7 seconds after load: the 5000 ms delay plus the
            // 2-second interval.
            UIUtils.DelayCall(5000,()=>
            {
                refreshRepairDataTimer.Interval = TimeSpan.FromSeconds(2);
                refreshRepairDataTimer.Tick += new EventHandler(DoRefreshRepairDataTimer);
                refreshRepairDataTimer.Start();
            });
        }

        internal void doFormClosing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            refreshRepairDataTimer.Stop();
        }


        #region 构造方法
        public AcVoucherRepairAction(AcVoucherRepairForm form)
            : base(form)
        {

        }
        public AcVoucherRepairAction()
        {

        }
        #endregion


        // 创建Form
        protected override AcVoucherRepairForm CreateForm()
        {
            return GamlReader.LoadForm<AcVoucherRepairForm>("AC/AcVoucherRepair.gaml");
        }


    }
}
