/*
 * Lists and manages price bills in one of two modes chosen by the "type" page parameter:
 * "quotepricebill" gives quote-bill captions and permissions, and any other value, including a
 * missing one, gives inquiry-bill ones. Initialize relabels the page and grid, hides the currency
 * columns without foreign currency, then sets button visibility from permissions. The handlers
 * work on the grid's selected row, call the service proxy, and refresh the grid page from the
 * proxy's callback.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaClient.Plug;
using CarpaServer.Vch.Proxy;
using Galbenia.Windows.Common;
using Carpa.Collections;

namespace CarpaClient.Vch
{
	public class PriceBillQueryAction : ReportBasePager<PriceBillQueryForm, PriceBillQueryServiceProxy>
	{

		public override void Initialize()
		{
            // Both flags are set before base.Initialize runs.
            CsShowIndex = true;
            CsShowDetail = true;
			base.Initialize();
            // A missing "type" reads as "", so the page falls back to inquiry-bill wording.
            Form.Title = PageParams.GetValue<string>("type", "") == "quotepricebill" ? "报价单查询" : "询价单查询";
            Form.lbltitle.Text = PageParams.GetValue<string>("type", "") == "quotepricebill" ? "报价单查询" : "询价单查询";
            Form.tReport.ReportName = PageParams.GetValue<string>("type", "") == "quotepricebill" ? "报价单查询" : "询价单查询"; 
            Form.btnDel.Text = PageParams.GetValue<string>("type", "") == "quotepricebill" ? "删除报价单" : "删除询价单";

            Form.grid.Columns["billcode"].Caption = PageParams.GetValue<string>("type", "") == "quotepricebill" ? "报价单号" : "询价单号";
            Form.grid.Columns["billDate"].Caption = PageParams.GetValue<string>("type", "") == "quotepricebill" ? "报价日期" : "询价日期";
            Form.grid.Columns["IfBargainOn"].Caption = PageParams.GetValue<string>("type", "") == "quotepricebill" ? "报价状态" : "询价状态";

            // These five columns are shown only when SysData.IsForeignCurrency is true.
            Form.grid.Columns["ndiscountPrice"].IsVisible = SysData.IsForeignCurrency;
            Form.grid.Columns["ntotal"].IsVisible = SysData.IsForeignCurrency;
            Form.grid.Columns["currencyfullname"].IsVisible = SysData.IsForeignCurrency;
            Form.grid.Columns["TaxPrice"].IsVisible = SysData.IsForeignCurrency;
            Form.grid.Columns["TaxTotal"].IsVisible = SysData.IsForeignCurrency;
            // Must run after btnDel.Text is assigned above, because the delete check reads that
            // text.
            setBtnIsvisible();
		}

        /// <summary>
        /// Delete visibility is keyed on the button caption and original-bill visibility on the
        /// "type" parameter. For example, with type "quotepricebill" the caption is "删除报价单", so
        /// LIMIT_PRICERESPONSE_BILL_DELETE decides.
        /// </summary>
        private void setBtnIsvisible()
        {
            bool a = ((Form.btnDel.Text == "删除报价单") && Limit.LIMIT_PRICERESPONSE_BILL_DELETE || ((Form.btnDel.Text == "删除询价单") && Limit.LIMIT_PRICEQUERY_BILL_DELETE));
            bool a1 = ((PageParams.GetValue<string>("type", "") == "quotepricebill") && Limit.LIMIT_PRICERESPONSE_QUERY || ((PageParams.GetValue<string>("type", "") != "quotepricebill") && Limit.LIMIT_PRICEQUERYBILL_QUERY));
            Form.btnDel.IsVisible = a;
            Form.originalBill.IsVisible = a1;
        }

        /// <summary>
        /// Unit settings for the grid named "grid", with buyunitrate as the default unit and
        /// ptypeid as the type column.
        /// </summary>
        public override void setUnitsProperty()
        {
            DropDownEditName = "UnitsName";
            defaultUnits = UnitsType.buyunitrate;
            xwGridName = "grid";
            StrChengColumsNames = "DiscountPrice,TaxPrice";
            StrChuColumsNames = "qty";
            StrTypeName = "ptypeid";
        }

        public override bool ExportLimit()
        {
            // Quote mode checks the quote export right, and any other mode checks the inquiry one.
            return PageParams.GetValue<string>("type", "") == "quotepricebill" ? Limit.LIMIT_PRICERESPONSE_BILL_QUERY_EXPORT : Limit.LIMIT_PRICEQUERY_BILL_QUERY_EXPORT;
        }

        public override bool PrintLimit()
        {
            return PageParams.GetValue<string>("type", "") == "quotepricebill" ? Limit.LIMIT_PRICERESPONSE_BILL_QUERY_PRINT : Limit.LIMIT_PRICEQUERY_BILL_QUERY_PRINT;
        }

        #region 方法
        public void DoFormLoading(object sender, EventArgs e)
        {
            // Grid configuration 0 serves quote bills and 1 serves inquiry bills.
            Form.grid.ConfigID = PageParams.GetValue<string>("type", "") == "quotepricebill" ? 0 : 1;
        }

        public void DoSelecter(object sender, EventArgs e)
        {
            // Nothing opens when "type" is empty or missing.
            if (PageParams.GetValue<string>("type", "") == "") return;
            PageAction action = ObjectFactory.Create<PageAction>(typeof(PriceBill_InputAction));
            action.PageParams["notre"] = "1";
            action.PageParams["type"] = PageParams.GetValue<string>("type", "");
            action.ExecuteModal();
            action.Form.Ok += delegate(object sender1, System.ComponentModel.CancelEventArgs e1)
            {
                IHashObject param = action.Form.PageParams;
                // The dialog's values first overwrite the page's, then the page's full set is
                // copied back, so param holds the merged filter used for the refresh.
                param.CopyTo(PageParams);
                PageParams.CopyTo(param);
                GridPagerRefresh.doGridPagerRefresh(param, null, null, Form.grid);
            };
        }

        public void DoBargain(object sender, EventArgs e)
        {
            IHashObject record = Form.grid.SelectedRowData;
            if (record == null)
                return;

            // Only quote bills need ifaudit equal to 1; inquiry bills skip the audit check.
            UIUtils.CheckError(PageParams.GetValue<string>("type", "") == "quotepricebill" && !(Convert.ToInt16(record["ifaudit"]) == 1), "该单据未审核通过，不能修改成交状态");

            // State 1 is written, and the grid page reloads only in the service callback.
            Service.UpdateState(record,1, delegate()
            {
                Form.grid.Pager.RefreshPage();
            });

        }

        public void DoNoBargain(object sender, EventArgs e)
        {
            IHashObject record = Form.grid.SelectedRowData;
            if (record == null)
                return;

            UIUtils.CheckError(PageParams.GetValue<string>("type", "") == "quotepricebill"  && !(Convert.ToInt16(record["ifaudit"]) == 1), "该单据未审核通过，不能修改未成交状态");

            // State 0 is written, with the same audit rule and callback refresh as DoBargain.
            Service.UpdateState (record,0, delegate()
            {
                Form.grid.Pager.RefreshPage();
            });

        }

        public void doShowBill(object sender, EventArgs e)
        {
            // Same permission rule that shows the original-bill button, so the double-click path
            // cannot bypass a hidden button.
            bool a = ((PageParams.GetValue<string>("type", "") == "quotepricebill") && Limit.LIMIT_PRICERESPONSE_QUERY || ((PageParams.GetValue<string>("type", "") != "quotepricebill") && Limit.LIMIT_PRICEQUERYBILL_QUERY));
            if (!a) return;
            new ShowBillTraveler(EShowBillModel.AuditBill).ShowBill(Form.grid, 0);
        }

        public void DoDeletedOrder(object sender, EventArgs e)
        {
            IHashObject hash = Form.grid.SelectedRowData;
            if (hash == null) return;
            string type = PageParams.GetValue<string>("type", "") == "quotepricebill" ? "报价" : "询价";
            Galbenia.Windows.Common.MessageBox.ConfirmOk(string.Format("确认要删除编号为【{0}】的{1}单吗?", hash.GetValue<string>("billcode"), type), delegate()
            {
                // A missing billnumberid is sent as 0.
                Service.DeleteOrderBill(hash.GetValue<int>("billnumberid", 0), delegate()
                {
                    // Print records are removed only after the bill delete returns, using the same
                    // bill id plus its billtype, and then the page reloads.
                    Service.DeletePrintrecord(hash.GetValue<int>("billnumberid", 0), hash.GetValue<int>("billtype", 0));
                    Form.grid.Pager.RefreshPage();
                });

            });
        }

        public void doShowHistory(object sender, EventArgs e)
        {
            IHashObject record = Form.grid.SelectedRowData;
            if (record == null) return;
            PageAction action = ObjectFactory.Create<PageAction>(typeof(QuotePriceBillGoodsUsedHistory_InputAction));
            // The history dialog gets the bill id, the row's customdetailid, and "bjd" for quote
            // or "xjd" for inquiry mode.
            action.PageParams["requestbillnumberid"] = record["billnumberid"];
            action.PageParams["requestbillid"] = record["customdetailid"];
            action.PageParams["flag"] = PageParams.GetValue<string>("type", "") == "quotepricebill" ? "bjd" : "xjd";
            action.ExecuteModal();
        }

        #endregion
        public PriceBillQueryAction(PriceBillQueryForm form) : base(form) { }
        public PriceBillQueryAction() { }

        protected override PriceBillQueryForm CreateForm()
        {
            // The layout comes from the Vch/PriceBillQuery.gaml resource.
            return GamlReader.LoadForm<PriceBillQueryForm>("Vch/PriceBillQuery.gaml");
        }
    }
}
