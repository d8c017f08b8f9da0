/*
 * Drives a bill-detail report page. doStat validates the date range and reloads the grid's pager
 * with the form's current data. doShowBill opens the voucher behind the selected row, and
 * doRowRendering hands row colouring to ShowRowRenderingTraveler. CreateForm loads the page from a
 * GAML file.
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
    public class DePartFeeRptBillDetailAction : PageAction<DePartFeeRptBillDetailForm, DePartFeeRptBillDetailServiceProxy>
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
            // Both dates are non-null here, so this check only rejects a start later than the end;
            // equal dates pass and give a one-day range.
            if (Convert.ToDateTime(this.Form.startdate.Value) > Convert.ToDateTime(this.Form.enddate.Value))
            {
                MessageBox.Show("开始日期不能大于结束日期！");
                return;
            }
            // Every form field, dates included, becomes a query parameter for the grid pager's
            // refresh.
            IHashObject QueryPara = this.Form.SaveData();
            this.Form.grid.Pager.Refresh(QueryPara);
        }
        //查看单据详情
        internal void doShowBill(object sender, EventArgs e)
        {
            IHashObject row = this.Form.grid.SelectedRowData;
            if (row == null) return;
            if (row == null) return;
            // The row must carry vchtype and a vchcode boxed as an int, because the unboxing cast
            // throws for any other boxed type.
            string vchtype = row["vchtype"].ToString();
            Int32 vchcode = (int)row["vchcode"];
            vch.VchUtils_OperateBill.ShowBill(vchtype, vchcode);
        }
        //单格着色
        internal void doRowRendering(object sender, DataGridRowRenderingEventArgs e)
        {
            new ShowRowRenderingTraveler().ShowRowRendering(sender, e);
        }
        #endregion

        #region 构造方法
        public DePartFeeRptBillDetailAction(DePartFeeRptBillDetailForm form)
            : base(form)
        {
        }

        public DePartFeeRptBillDetailAction() :
            base()
        {
        }
        #endregion

        #region 初始化窗口
        protected override DePartFeeRptBillDetailForm CreateForm()
        {
            return GamlReader.LoadForm<DePartFeeRptBillDetailForm>("Account/DePartFeeRptBillDetail.gaml");
        }
        #endregion
    }
}
