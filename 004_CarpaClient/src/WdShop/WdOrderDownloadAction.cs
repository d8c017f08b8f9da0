/*
 * Drives the WdOrderDownload.gaml form, which downloads online-shop orders for a date range. doOk
 * rejects ranges longer than 31 days. Otherwise it saves the form, adds the shop name, shows a
 * waiting notice and asks the service to download. It then reports the order total, the count
 * downloaded and any failed order numbers.
 */
using System;
using Carpa.Collections;
using Carpa.Net;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaClient.Base;
using CarpaClient.Service;
using CarpaServer.WdShop.Proxy;

namespace CarpaClient.WdShop
{
    /// <summary>
    /// 网店订单下载Action类
    /// </summary>
    public class WdOrderDownloadAction : PageAction<WdOrderDownloadForm, WdOrderDownloadServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
        }

        /// <summary>
        /// 查询操作
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void doOk(object sender, EventArgs e)
        {
            // Convert.ToDateTime turns a null value into DateTime.MinValue, so an empty start date
            // gives a very large span and fails the 31-day check.
            DateTime endDate = Convert.ToDateTime(Form.enddate.Value);
            DateTime startDate = Convert.ToDateTime(Form.startdate.Value);
            TimeSpan totalSeconds = endDate - startDate;

            ///根据时间差计算天数
            if (totalSeconds.TotalDays > 31)
            {
                MessageBox.Show("下载时间跨度不能超过31天");
            }
            else
            {
                IHashObject data = Form.SaveData();
                // wdname is taken from the control's displayed text and added on top of what
                // SaveData collected.
                data["wdname"] = Form.wdName.Text;
                Service.ShowWaiting(Form, "正在下载网店订单！");
                Service.Download(data, result => 
                {
                    // sum and successsum read as 0 when the result lacks them.
                    string message = string.Format("网店订单共计{0}条，已成功下载{1}条！", result.GetValue<int>("sum", 0), result.GetValue<int>("successsum", 0));
                    // The failed order numbers are appended on a new line only when the server
                    // returns a non-empty failnumber.
                    if(!string.IsNullOrEmpty(result.GetValue<string>("failnumber",string.Empty)))
                    {
                        message += "\n下载失败订单号："+result.GetValue<string>("failnumber",string.Empty);
                    }
                    MessageBox.Show(message);
                });
            }
        }

        /// <summary>
        /// 初始化Action类构造函数
        /// </summary>
        /// <param name="form"></param>
        public WdOrderDownloadAction(WdOrderDownloadForm form)
            : base(form)
        { }

        /// <summary>
        /// 初始化Action类默认构造函数
        /// </summary>
        public WdOrderDownloadAction()
        { }

        /// <summary>
        /// 创建Actin的View
        /// </summary>
        /// <returns></returns>
        protected override WdOrderDownloadForm CreateForm()
        {
            return GamlReader.LoadForm<WdOrderDownloadForm>("WdShop/WdOrderDownload.gaml");
        }

    }
}
