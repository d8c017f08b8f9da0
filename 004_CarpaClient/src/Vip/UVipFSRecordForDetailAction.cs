/*
 * Queries records for one VIP card over a date range into a paged grid and opens the bill behind a
 * chosen row. Initialize narrows the card selector by operator kind, hooks the summary footer and
 * the double-click, and shows the card-reader button only when AppUtils.IsVipICCard is true.
 * doStat checks the form data and hands it to the grid pager, after which the footer handler
 * rewrites the qty and bargaintotal totals. Double-click and the show button share EditOrShowBill.
 */
using System;
using Galbenia.Windows;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Common;
using Galbenia.Windows.Gaml;
using Carpa.Collections;
using CarpaClient.Selector;
using CarpaServer.Vip.Proxy;
using CarpaClient.vch;

namespace CarpaClient.Vip
{
	[Component]
	public class UVipFSRecordForDetailAction : PageAction<UVipFSRecordForDetailForm, UVipFSRecordForDetailServiceProxy>
	{
        public UVipFSRecordForDetailAction(UVipFSRecordForDetailForm form)
            : base(form)
        {
        }

        public UVipFSRecordForDetailAction()
        {
        }

        protected override UVipFSRecordForDetailForm CreateForm()
        {
            return GamlReader.LoadForm<UVipFSRecordForDetailForm>("Vip/UVipFSRecordForDetail.gaml");
        }

        #region ----API----
        public override void Initialize()
        {
            base.Initialize();
            #region ----这里是做一些控制项的设置----
            if (AppUtils.IsJmOperator)
            {
                // IsJmOperator users see only cards whose HandOutDept equals their branch id;
                // doubling single quotes keeps the id inside one SQL string literal.
                SelectorUtils.SetSelectorSqlForWhere(Form.vipcardno, string.Format(" AND HandOutDept = '{0}'", (AppUtils.branchid + "").Replace("'", "''")));
            }
            else
            {
                // Other users see cards whose type is bound to a branch in the
                // FN_GetPowerRangeBCList result for the current user, limited to card types whose
                // BranchID starts with the given prefix; the user id is quote-doubled the same
                // way.
                SelectorUtils.SetSelectorSqlForWhere(Form.vipcardno, " and EXISTS (SELECT B.OrderID FROM VipCardTypes B INNER JOIN VipCardbound C ON C.CardTypeId = B.OrderID INNER JOIN FN_GetPowerRangeBCList('" + (AppUtils.UserID + "").Replace("'", "''") + "','') D  ON D.branchid = C.BranchId WHERE B.BranchID LIKE '00001%' AND C.CardTypeID = A.CardTypeID )");
            }
            SelectorUtils.SetSelectorReturnField(Form.vipcardno, "cardno", "cardno");
            // 加载完成数据后计算数据
            Form.grid.SummaryLoaded += grid_AfterDataBind;
            Form.grid.RowDoubleClick += new EventHandler(grid_RowDoubleClick);
            // VIP卡的控制
            Form.btnLoad.IsVisible = AppUtils.IsVipICCard;
            #endregion
        }

        private void grid_AfterDataBind(object sender, EventArgs e)
        {
            // Each footer shows half of the summed column. Trailing zeros are cut only when the
            // text contains '.', so 6.0 shows as 6 while 120 stays 120 instead of losing its zero.
            decimal qty = Form.grid.GetSummaryValue<decimal>("qty");
            string qtyText = (qty / 2).ToString();
            Form.grid.Columns["qty"].FooterReplaceText
                = qtyText.Contains(".") ? qtyText.TrimEnd('0').TrimEnd('.') : qtyText;

            decimal bargaintotal = Form.grid.GetSummaryValue<decimal>("bargaintotal");
            string bargaintotalText = (bargaintotal / 2).ToString();
            Form.grid.Columns["bargaintotal"].FooterReplaceText
                = bargaintotalText.Contains(".") ? bargaintotalText.TrimEnd('0').TrimEnd('.') : bargaintotalText;
        }
		#endregion

        #region ----Events----
        // 统计
        internal void doStat(object sender, EventArgs e)
        {
            IHashObject form = Form.SaveData();

            // 检查参数
            if(string.IsNullOrEmpty(form.GetValue<string>("cardno", "")))
            {
                MessageBox.Show("请选择VIP卡号！");
                return;
            }

            // The query runs only when a card number is chosen and the start date is not later
            // than the end date; equal dates pass.
            if (Convert.ToDateTime(form.GetValue<string>("startdate", "")) >
                Convert.ToDateTime(form.GetValue<string>("enddate", "")))
            {
                MessageBox.Show("开始日期不能大于结束日期！");
                return;
            }
            // 查询
            Form.grid.Pager.Refresh(form);
        }
        #endregion

        // 单据列表双击事件
        void grid_RowDoubleClick(object sender, EventArgs e)
        {
            IHashObject row = Form.grid.SelectedRowData;
            EditOrShowBill(row);
        }

        internal void btnShowBillClick(object sender, EventArgs e)
        {
            IHashObject row = Form.grid.SelectedRowData;
            EditOrShowBill(row);
        }

        /// <summary>
        /// Ignores a null row and reports a missing key, checking vchtypeex before vchcode. Bills
        /// that VchUtils_OperateBill.IsAcceptBill accepts are opened through AcceptBill; all others
        /// go through ShowBill, which takes the type as text.
        /// </summary>
        protected void EditOrShowBill(IHashObject Row)
        {
            if (Row == null)
                return;
            if (!Row.Keys.Contains("vchtypeex"))
                MessageBox.Show("缺少参数：单据类型(vchtypeex)");
            else if (!Row.Keys.Contains("vchcode"))
                MessageBox.Show("缺少参数：单据编号(vchcode)");
            else
            {
                string vchtypeex = Row["vchtypeex"].ToString();
                // vchcode is unboxed directly to int, so the row must hold it as an int.
                int vchcode = (int)Row["vchcode"];
                if (VchUtils_OperateBill.IsAcceptBill(Convert.ToInt32(vchtypeex)))
                {
                    VchUtils_OperateBill.AcceptBill(Convert.ToInt32(vchtypeex), vchcode);
                }
                else
                {
                    VchUtils_OperateBill.ShowBill(vchtypeex, vchcode);
                }
            }
        }

        /// <summary>
        /// Reads a code from the card reader and returns silently on an empty read. The service
        /// maps the code to a card number; the selector gets that number as Value and shows the
        /// code read as Text.
        /// </summary>
        internal void btnLoadClick(object sender, EventArgs e)
        {
            // 读取VIP卡
            string strCardCode = AppUtils.GetVipCardCode();
            if (string.IsNullOrEmpty(strCardCode))
                return;
            string strCardNo = Service.VipCardId(strCardCode);
            if (string.IsNullOrEmpty(strCardNo))
            {
                MessageBox.Show("错误：不存在此卡！");
                return;
            }
            Form.vipcardno.Value = strCardNo;
            Form.vipcardno.Text = strCardCode;
        }
	}
}
