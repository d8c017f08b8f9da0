/*
 * Drives the bill statistics detail page. doStat checks the date range on the form and, when it is
 * valid, reruns the grid's paged query with the form's current values. doShowBill opens the
 * voucher behind the selected grid row. The form is loaded from a GAML layout by CreateForm, and
 * both handlers use the controls it defines: startdate, enddate and grid.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;

using Galbenia.Common;
using Carpa.Collections;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using Carpa.Net;

using CarpaServer;
using CarpaServer.Base;
using CarpaServer.Account;
using CarpaServer.Vch;
using CarpaServer.Base.Proxy;
using CarpaServer.Account.Proxy;
using CarpaClient.vch;

using CarpaClient.Controls;

using MessageBox = Galbenia.Windows.Common.MessageBox;

namespace CarpaClient.Account
{
    /// <summary>
    /// 单据统计明细
    /// </summary>
    public class BcostStatBillDetailAction : PageAction<BcostStatBillDetailForm,BcostStatBillDetailServiceProxy>
    {
        #region constructors

        public BcostStatBillDetailAction(BcostStatBillDetailForm form)
            : base(form)
        {
        }

        public BcostStatBillDetailAction()
        {
        }

        protected override BcostStatBillDetailForm CreateForm()
        {
            return GamlReader.LoadForm<BcostStatBillDetailForm>("Account/BcostStatBillDetail.gaml");
        }

        #endregion

        #region initialize

        /// <summary>
        /// 初始化
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();
        }

        #endregion

        #region component event

        internal void doStat(object sender, EventArgs e)
        {
            // The checks run in this order: missing start date, missing end date, then start after
            // end. Each failure shows a message, moves focus to the offending picker and stops
            // before any query is sent.
            if (Form.startdate.Value == null)
            {
                MessageBox.Show("请正确设置开始日期！");
                Form.startdate.Focus();
                return;
            }
            if (Form.enddate.Value == null)
            {
                MessageBox.Show("请正确设置结束日期！");
                Form.enddate.Focus();
                return;
            }
            // Both values go through Convert.ToDateTime, so a start one day after the end is
            // rejected, while equal dates pass.
            if (Convert.ToDateTime(Form.startdate.Value) > Convert.ToDateTime(Form.enddate.Value))
            {
                MessageBox.Show("开始日期不能大于结束日期！");
                Form.startdate.Focus();
                return;
            }
            // SaveData collects the form's field values, and the pager uses them as the query for
            // the refreshed grid.
            IHashObject row = Form.SaveData();
            Form.grid.Pager.Refresh(row);
        }

        internal void doShowBill(object sender, EventArgs e)
        {
            IHashObject data = Form.grid.SelectedRowData;
            if (data == null)
                return;
            // vchtype and vchcode identify the voucher. The (int) cast unboxes, so vchcode must be
            // stored as an int or an InvalidCastException is thrown.
            string vchtype = data["vchtype"].ToString();
            int vchcode = (int)data["vchcode"];
            VchUtils_OperateBill.ShowBill(vchtype, vchcode);
        }

        #endregion

        #region methods
        #endregion
    }
}
