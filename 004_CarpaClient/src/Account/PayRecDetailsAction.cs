/*
 * Shows settlement details for receipts or payments, chosen by the billtype page parameter.
 * Initialize fills the header from startdate, enddate and sfullname and captions the bill date and
 * code columns. doFormLoading relabels the amount columns and the title using the same "4" test.
 * SetControls hides six descriptive columns at load, and doAfterDataBind marks them DesignVisible
 * before the base binding step. Double-clicking a row opens SettleDetailsAction with that row as
 * its parameters.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Carpa.Collections;
using Carpa.Silverlight.Framework;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaClient.Utils;
using CarpaClient.Plug;
using CarpaServer.Account.Proxy;
using CarpaClient.Account;

namespace CarpaClient.Account
{
    public class PayRecDetailsAction : ReportBasePager<PayRecDetailsForm, PayRecDetailsServiceProxy>
    {
        public override void Initialize()
        {
            CsShowIndex = true;
            base.Initialize();
            // PageParams must hold startdate, enddate, sfullname and billtype, since each is
            // converted with ToString and a null value throws.
            Form.startdate.Text = PageParams["startdate"].ToString();
            Form.enddate.Text = PageParams["enddate"].ToString();
            // An empty sfullname shows the fixed label 所辖分支机构 instead of a blank.
            Form.stype.Text = PageParams["sfullname"].ToString()=="" ? "所辖分支机构" : PageParams["sfullname"].ToString();
            Form.stype.IsVisible = SysData.IfSType;
            // billtype "4" gets the receipt captions; any other value, including an empty one,
            // gets the payment captions.
            if ("4".Equals(PageParams["billtype"].ToString()))
            {
                Form.grid.FindColumn("billdate").Caption = "收款单单据日期";
                Form.grid.FindColumn("billcode").Caption = "收款单单据编号";
            }
            else
            {
                Form.grid.FindColumn("billdate").Caption = "付款单单据日期";
                Form.grid.FindColumn("billcode").Caption = "付款单单据编号";
            }

            // The stypeid column is shown or hidden by the same SysData.IfSType flag as the stype
            // header field.
            Form.grid.Columns["stypeid"].IsVisible = SysData.IfSType;
        }

		#region 权限控制
		public override bool ExportLimit()
		{
			return Limit.LIMIT_ARAPCOMMISSION_DETAILT_EXPORT;
		}
		public override bool PrintLimit()
		{
			return Limit.LIMIT_ARAPCOMMISSION_DETAILT_PRINT;
		}
		#endregion

		/// <summary>
		/// 查询
		/// </summary>
		public void doSearch(object sender, EventArgs e)
		{
			PageAction pageAction = ObjectFactory.Create<PageAction>(typeof(PayRecDetailsInputAction));
			pageAction.ExecuteModal();
		}

		/// <summary>
		/// grid双击事件
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		public void doDetail(object sender, EventArgs e)
		{
			IHashObject hashRow = Form.grid.SelectedRowData;
			// An empty row is treated the same as no selection, so SettleDetailsAction opens only
			// for a row that has data.
			if (hashRow == null || hashRow.Count <= 0)
				return;
			PageAction pageAction = ObjectFactory.Create<PageAction>(typeof(SettleDetailsAction)); 
			// The whole selected row is handed over as SettleDetailsAction's PageParams.
			pageAction.PageParams = hashRow;
			pageAction.ExecuteModal();
		}
        /// <summary>
        /// 收付款记录明细表load事件，如果是付款单就显示付款字样
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doFormLoading(object sender, EventArgs e)
        {
            // The same "4" test as in Initialize, so the column captions and the title always use
            // matching receipt or payment wording.
            if ("4".Equals(PageParams.GetValue<string>("billtype")))
            {
                Form.grid.FindColumn("totalinmoney").Caption = "收款金额";
                Form.grid.FindColumn("totalmoney").Caption = "应收金额";
                Form.grid.FindColumn("nottotalinmoney").Caption = "收款未结算金额";
                Form.Title = "收款结算明细表";
                Form.Label.Text = "收款结算明细表";
            }
            else
            {
                Form.grid.FindColumn("totalinmoney").Caption = "付款金额";
                Form.grid.FindColumn("totalmoney").Caption = "应付金额";
                Form.grid.FindColumn("nottotalinmoney").Caption = "付款未结算金额";
                Form.Title = "付款结算明细表";
                Form.Label.Text = "付款结算明细表";
            }
            SetControls();
        }

        public void SetControls()
        {
            Form.grid.FindColumn("cfullname").IsVisible = false;
            Form.grid.FindColumn("efullname").IsVisible = false;
            Form.grid.FindColumn("dfullname").IsVisible = false;
            Form.grid.FindColumn("a1fullname").IsVisible = false;
            Form.grid.FindColumn("comment").IsVisible = false;
            Form.grid.FindColumn("explain").IsVisible = false;
        }

        public void doAfterDataBind(object sender, EventArgs e)
		{
            // The six columns that SetControls hides at load are marked DesignVisible after every
            // bind. base.doAfterDataBind runs last.
            Form.grid.FindColumn("cfullname").DesignVisible = true;
            Form.grid.FindColumn("efullname").DesignVisible = true;
            Form.grid.FindColumn("dfullname").DesignVisible = true;
            Form.grid.FindColumn("a1fullname").DesignVisible = true;
            Form.grid.FindColumn("comment").DesignVisible = true;
            Form.grid.FindColumn("explain").DesignVisible = true;
            base.doAfterDataBind(sender, e);
		}

		#region Initialize

		public PayRecDetailsAction(PayRecDetailsForm form)
			: base(form)
		{
		}

		public PayRecDetailsAction()
		{
		}

		protected override PayRecDetailsForm CreateForm()
		{
            return GamlReader.LoadForm<PayRecDetailsForm>("Account/PayRecDetails.gaml");
		}
		#endregion
	}
}
