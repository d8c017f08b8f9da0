/*
 * Collects a time window, bill status, order numbers and shop, then asks the server to download
 * the matching bills. Initialize sets the default window from yesterday 00:00:00 to today
 * 23:59:59. It also fills the shop list, with an "all" entry at index 0 ahead of the shops from
 * GetShopName. DoOK checks the window, builds a bracketed list of quoted order numbers and calls
 * DownBill. It then shows the server's reply and closes the form unless the reply reports no order
 * data. Entering the page and finishing a download each write a log entry.
 */
using CarpaServer.Other.SelveLio.Proxy;
using System;
using System.Collections;
using CarpaClient;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using Galbenia.Windows.Common;
using CarpaClient.Common;

namespace CarpaClient.Other.SelveLio
{
    /// <summary>
    /// 动作类
    /// </summary>
    public class BillDownAction : PageAction<BillDownForm, BillDownServiceProxy>
    {
        /// <summary>
        /// Picked by position with cmbx1.SelectedIndex in DoOK, so item n of that combo sends entry
        /// n here; index 0 sends "all".
        /// </summary>
        private string[] BillStute = new string[] { "all", "delivered", "return", "refund", "exchange" };
        
        #region Private Methods
        /// <summary>
        /// 当前对象的初始化操作
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();
            Form.BeginDate.Value = DateTime.Now.AddDays(-1);
            Form.EndDate.Value = DateTime.Now;
            Form.BeginTime.Value = "00:00:00";
            Form.EndTime.Value = "23:59:59";
            ListItem cmbx2 = new ListItem();
            cmbx2.Text = "全部";
            // Value 0 marks the all-shops entry, but DoOK tests SelectedIndex 0 rather than this
            // value.
            cmbx2.Value = 0;
            Form.cmbx2.Items.Add(cmbx2);
            IList dt = Service.GetShopName();
            foreach (IHashObject data in dt)
            {
                ListItem item = new ListItem();
                item.Text = data.GetValue<string>("shopname");
                item.Value = data.GetValue<string>("erp_shopid");
                Form.cmbx2.Items.Add(item);
            }
            BusinessComm.WriteLog(Form.Title, "进入", "", 0);
        }
        #endregion

        #region 按钮事件方法
        /// <summary>
        /// 确定按钮事件方法
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void DoOK(object sender, EventArgs e)
        {
            // The date part and the time text are joined, e.g. a date plus " 00:00:00". The joined
            // strings are parsed for the checks below and sent to the server as they are.
            string beginDate = Form.BeginDate.Date.Value.ToString("yyyy-MM-dd") + " " + Form.BeginTime.Text;
            string endDate = Form.EndDate.Date.Value.ToString("yyyy-MM-dd") + " " + Form.EndTime.Text;
            string strBillStute = this.BillStute[this.Form.cmbx1.SelectedIndex];
            DateTime from = DateTime.Parse(beginDate);
            // AddMonths moves by calendar month and clamps to the month's last day, so a start on
            // the 31st allows an end up to the last day of the next month.
            if (from.AddMonths(1) < DateTime.Parse(endDate))
            {
                UIUtils.CheckError(true, "时间跨度不能超过一个月,请重新选择！");
            }
            // An end equal to the start is rejected as well as one before it.
            UIUtils.CheckError(DateTime.Parse(beginDate) >= DateTime.Parse(endDate), "开始时间不能大于等于结束时间!");

            // ASCII and full-width commas both split the numbers. Empty pieces are skipped, and
            // pieces are not trimmed. E.g. "A1,，B2" gives "\"A1\",\"B2\"", sent as ["A1","B2"];
            // empty input is sent as [].
            string[] arrerpno = this.Form.Mmo1.Text.Split(new char[2] { ',', '，' });
            string sqlerpno = "";
            foreach (string val in arrerpno)
            {
                if (!string.IsNullOrEmpty(val))
                {
                    if (string.IsNullOrEmpty(sqlerpno))
                    {
                        sqlerpno = "\"" + val + "\"";
                    }
                    else
                    {
                        sqlerpno = sqlerpno + ",\"" + val + "\"";
                    }
                }
            }           
            // With index 0 the shop name is sent empty and the id as "0". Otherwise the shop's
            // display text and its erp_shopid value are sent. The other two arguments are always
            // empty strings.
            string post = Service.DownBill(beginDate, endDate, strBillStute, "[" + sqlerpno + "]", "", this.Form.cmbx2.SelectedIndex == 0 ?
                "" : this.Form.cmbx2.Text, this.Form.cmbx2.SelectedIndex == 0 ? "0" : this.Form.cmbx2.Value.ToString(), "");
            // An empty reply shows no message and leaves the form open; the completion log is
            // written in every case.
            if (!string.IsNullOrEmpty(post))
            {
                string message = post;
                GraspMessageBox.Show(message, () =>
                {
                    if (!message.Contains("无订单数据")) //如果不是 无订单数据 下载成功
                    {
                        this.Form.DoOk();
                    }
                });
            }
            BusinessComm.WriteLog(Form.Title, "完成", "", 0);
        }
        #endregion
        /// <summary>
        /// PageAction构造函数
        /// </summary>
        /// <param name="form">与PageAction绑定的WinForm</param>
        public BillDownAction(BillDownForm form)
            : base(form)
        {
        }

        /// <summary>
        /// 构建PageAction
        /// </summary>
        public BillDownAction()
            : base()
        {
        }

        /// <summary>
        /// 创建与PageAction绑定的WinForm
        /// </summary>
        /// <returns>创建的WinForm实例</returns>
        protected override BillDownForm CreateForm()
        {
            return GamlReader.LoadForm<BillDownForm>("Other/SelveLio/BillDown.gaml");
        }
    }
}
