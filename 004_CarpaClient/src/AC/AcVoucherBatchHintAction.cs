/*
 * Shows a progress page while a batch voucher operation runs on the server, then passes the
 * per-bill results to a result dialog. Initialize sets the title and hint text from the "title"
 * parameter and starts a two-second DispatcherTimer. Once the form has loaded, one server call for
 * the batch is made after a short delay. Each timer tick polls iniLeftBill and passes the reply to
 * ShowLeftBills, which either animates the waiting text or stops the timer and shows the results.
 * Closing the form stops the timer.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using Carpa.Collections;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaClient.Plug;
using CarpaServer.AC.Proxy;
using System.Windows.Threading;
using Galbenia.Windows;
using Carpa.Net;

namespace CarpaClient.AC
{
    public class AcVoucherBatchHintAction : PageAction<AcVoucherBatchHintForm, AcVoucherBatchHintServiceProxy>
    {
        
        public override void Initialize()
        {
            base.Initialize();
            string _title = PageParams.GetValue<string>("title", "");//获取传入的模式
            Form.Title = _title;            
            Form.lHint.Text = string.Format("【系统提示】\n\n           系统正在将您的系统中的凭证进行{0}操作，请耐心的等待，不要关闭本系统。\n\n  系统处理完成后将自动关闭本页面并显示处理结果！\n", _title);

           //定义后台轮询器
            refreshDataTimer.Interval = TimeSpan.FromSeconds(2);
            // The tick handler polls with the same stypeid and flag parameters that doFormLoaded
            // uses to pick the batch call.
            refreshDataTimer.Tick += new EventHandler(DoRefreshMjTimer);
            refreshDataTimer.Start();
            
        }

        private DispatcherTimer refreshDataTimer = new DispatcherTimer();
        /// <summary>
        /// Polls the service on every tick; the reply is handled asynchronously by ShowLeftBills.
        /// </summary>
        void DoRefreshMjTimer(object sender, EventArgs e)
        {
            Service.iniLeftBill(PageParams.GetValue<string>("stypeid", ""), PageParams.GetValue<string>("flag", ""), this.ShowLeftBills);
        }
        /// <summary>
        /// Turns the result rows into a newline-separated text and into a list of rows that each
        /// hold one "content" field. Both are built from each row's billcode followed by its msg.
        /// An empty result gives an empty string and an empty list.
        /// </summary>
        public static void createReportMsg(IList result, out string rList, out IHashObjectList list)
        {
            rList = string.Empty;
            list = new HashObjectList();
            for (int i = 0; i < result.Count; i++)
            {
                IHashObject temlist = new HashObject();
                IHashObject rowObject = (IHashObject)result[i];
                rList += rowObject["billcode"].ToString() + rowObject["msg"].ToString() + "\n";
                temlist["content"] = rowObject["billcode"].ToString() + rowObject["msg"].ToString();
                list.Add(temlist);
            }

        }

        internal void doFormLoaded(object sender, EventArgs e)
        {
            refreshDataTimer.Start();
            // The batch call runs 50 ms later through DelayCall. Flag "1" runs
            // auditingAllDraftVoucher, flag "0" runs convertAuditingAllDraftVoucher, and any other
            // flag starts neither. Both callbacks do nothing; the outcome reaches the page through
            // polling instead.
            UIUtils.DelayCall(50, () =>
            {
                if (PageParams.GetValue<string>("flag", "") == "1")
                {
                    Service.EnableShowWaiting = false;            //该方法是为了不弹出等待提示数
                    Service.Timeout = 999999;         //该方法是为了调用时间较长的服务不提示错误
                     
                    Service.auditingAllDraftVoucher(PageParams.GetValue<string>("stypeid", ""),result =>
                    {
                    });
                }

                if (PageParams.GetValue<string>("flag", "") == "0")
                {
                    Service.EnableShowWaiting = false;            //该方法是为了不弹出等待提示数
                    Service.Timeout = 999999;  
                    Service.convertAuditingAllDraftVoucher(PageParams.GetValue<string>("stypeid", ""),result =>
                    {
                    });
                }
            });
        }
        internal void doFormClosing(object sender, CancelEventArgs e)
        {
            refreshDataTimer.Stop();
        }

        public AcVoucherBatchHintAction(AcVoucherBatchHintForm form) : base(form) { }

        public AcVoucherBatchHintAction() : base() { }

        protected override AcVoucherBatchHintForm CreateForm()
        {
            return GamlReader.LoadForm<AcVoucherBatchHintForm>(@"AC/AcVoucherBatchHint.gaml");
        }

        private void ShowLeftBills(IList result)
        {
            #region leftBills
            string oldbills = Form.leftBills.Text;
            Form.leftBills.Text = "";            
            // A one-row reply keeps the page waiting; any other count, including zero, ends
            // polling and shows the results.
            if (result.Count == 1)
            {                
                string x = string.Format("     正在进行{0}操作，请等候.", PageParams.GetValue<string>("title", ""));
                // Adds one dot per tick while the text is unchanged. The first tick after an empty
                // label shows one dot; the next tick finds the same text apart from its dots and
                // shows two, and so on.
                if (x.TrimEnd('.') == oldbills.TrimEnd('.') && x.Length - oldbills.Length < 5)
                    x = oldbills + ".";
                Form.leftBills.Text = x;                
            }
            else
            {
                // The timer is stopped before the form closes, so no further ticks call the
                // service.
                refreshDataTimer.Stop();

                Form.Close();
                string showMesgStr = "";
                IHashObjectList griddata = null;
                createReportMsg(result, out showMesgStr, out griddata);
                
                PageAction actForm = ObjectFactory.Create<PageAction>(typeof(ShowResultMsgAction));
                actForm.PageParams["showmsg"] = showMesgStr;//弹出显示列表的参数
                actForm.PageParams["title"] = PageParams.GetValue<string>("title", "");                           
                actForm.PageParams["griddata"] = griddata;
                actForm.ExecuteModal();
                // When the result dialog's form closes, DoOk is called on this page.
                actForm.Form.Closed += delegate(object sender1, EventArgs e1)
                {
                    Form.DoOk();
                };
            }
            #endregion
        }
    }
}
