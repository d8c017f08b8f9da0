/*
 * Drives a debt-detail report for one branch and business unit supplied through PageParams. doStat
 * validates the date range, fetches an opening balance into CurrQty, then reloads the grid with
 * the form data. doShowBill opens the selected row's voucher, and doRowRendering delegates row
 * colouring to ShowRowRenderingTraveler.
 */
using System;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using System.Windows;
using CarpaServer.Account.Proxy;
using Galbenia.Windows.Common;
using Carpa.Net;
using CarpaClient.vch;
using MessageBox = Galbenia.Windows.Common.MessageBox;

namespace CarpaClient.Account
{
    public class MarketCheckDebtDetailAction : PageAction<MarketCheckDebtDetailForm, MarketCheckDebtDetailServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
        }
        #region 按钮事件等事件
        //统计按钮
        internal void doStat(object sender, EventArgs e)
        {
            if (this.Form.startdate.Value == null)
            {
                MessageBox.Show("请正确设置开始日期！");
                return;
            }
            if (this.Form.enddate.Value == null)
            {
                MessageBox.Show("请正确设置结束日期！");
                return;
            }
            // Equal start and end dates pass this check.
            if (Convert.ToDateTime(this.Form.startdate.Value) > Convert.ToDateTime(this.Form.enddate.Value))
            {
                MessageBox.Show("开始日期不能大于结束日期！");
                return;
            }

            IHashObject QueryPara = this.Form.SaveData().Clone();
            // GetBalanceValue is called directly with the branchid and btypeid page parameters, a
            // literal 0 and the start date's string form. Whoever opens this page must set both
            // parameters before doStat runs, and the balance text is set before the grid reload
            // starts.
            this.Form.CurrQty.Text = Service.GetBalanceValue(PageParams["branchid"].ToString(), PageParams["btypeid"].ToString(), 0, this.Form.startdate.Value.ToString()).ToString();
            this.Form.grid.Pager.Refresh(QueryPara);

        }
        //单格着色
        internal void doRowRendering(object sender, DataGridRowRenderingEventArgs e)
        {
            new ShowRowRenderingTraveler().ShowRowRendering(sender, e);
        }
        #region//查看单据详情
        internal void doShowBill(object sender, EventArgs e)
        {
            IHashObject row = this.Form.grid.SelectedRowData;
            if (row == null) return;
            if (row == null) return;
            string vchtype = row["vchtype"].ToString();
            // vchcode must be boxed as an int, or this unboxing cast fails.
            Int32 vchcode = (int)row["vchcode"];
            vch.VchUtils_OperateBill.ShowBill(vchtype, vchcode);
        }
        #endregion
        #endregion

        #region 构造方法
        public MarketCheckDebtDetailAction(MarketCheckDebtDetailForm form)
            : base(form)
        {
        }

        public MarketCheckDebtDetailAction() :
            base()
        {
        }
        #endregion

        #region 初始化窗口
        protected override MarketCheckDebtDetailForm CreateForm()
        {
            return GamlReader.LoadForm<MarketCheckDebtDetailForm>("Account/MarketCheckDebtDetail.gaml");
        }
        #endregion
    }
}
