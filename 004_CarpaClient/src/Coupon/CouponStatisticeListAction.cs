/*
 * Drives the coupon statistics list page, a paged report whose form comes from a GAML layout and
 * whose export and print buttons are gated by coupon-statistics permissions. The input button
 * opens the coupon statistics report dialog modally. When that dialog confirms, its coupon, branch
 * and coupon-kind choices are copied over the grid's current query parameters and the grid is
 * reloaded with them.
 */
using System;
using System.ComponentModel;
using Carpa.Collections;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaClient.Plug;
using CarpaServer.Coupon.Proxy;
using CarpaClient.Coupon;

namespace CarpaClient.Coupon
{
    /// <summary>
    /// 券统计列表
    /// </summary>
    public class CouponStatisticeListAction :ReportBasePager<CouponStatisticeListForm, CouponStatisticeListServiceProxy>
    {
        public CouponStatisticeListAction(CouponStatisticeListForm form) : base(form)
        {
        }

        public CouponStatisticeListAction()
        {
        }

        protected override CouponStatisticeListForm CreateForm()
        {
            return GamlReader.LoadForm<CouponStatisticeListForm>("Coupon/CouponStatisticeList.gaml");
        }

        /// <summary>
        /// 初始化
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();
        }

        /// <summary>
        /// 导出限权
        /// </summary>
        /// <returns></returns>
        public override bool ExportLimit()
        {
            return Limit.LIMIT_COUPON_STATISTICS_EXPORT;
        }

        /// <summary>
        /// 打印限权
        /// </summary>
        /// <returns></returns>
        public override bool PrintLimit()
        {
            return Limit.LIMIT_COUPON_STATISTICS_PRINT;
        }

        /// <summary>
        /// 录入按钮点击事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void doInput(object sender, EventArgs e)
        {
            var action = ObjectFactory.Create<Galbenia.Windows.Controls.PageAction>(typeof(CouponStatisticeReportAction));
            action.PageParams["notre"] = 1;  //录入按钮
            action.ExecuteModal();

            action.Form.Ok += delegate(object sender1, CancelEventArgs e1)
            {
                IHashObject data = action.Form.SaveData(false, true);
                // Starting from a clone of the current query parameters keeps the other filters
                // the grid already uses; only the keys set below are replaced.
                IHashObject param = this.Form.grid.Pager.QueryParams.Clone();
                // A missing coupon id or stypeid is sent as an empty string rather than null.
                param["couponid"] = data.GetValue<string>("couponid", string.Empty);
                param["stypeid"] = data.GetValue<string>("stypeid", string.Empty);
                // Each coupon-kind checkbox becomes 1 or 0, and a missing value converts to false
                // and so to 0; for example, with only the first box checked the query gets
                // coupondjq=1, couponzkq=0 and coupondhq=0.
                param["coupondjq"] = Convert.ToBoolean(data["coupondjq"]) ? 1 : 0;
                param["couponzkq"] = Convert.ToBoolean(data["couponzkq"]) ? 1 : 0;
                param["coupondhq"] = Convert.ToBoolean(data["coupondhq"]) ? 1 : 0;
                //刷新列表数据
                Form.grid.Pager.Refresh(param, delegate() { 
                    //刷新后录入框仍显示刚刚设置的分支机构
                    Form.stypefullname.Text = data.GetValue<string>("sfullname", "");
                });
            };
        }
    }
}
