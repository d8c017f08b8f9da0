/*
 * Runs the goods stock report page and opens its drill-down pages. Initialize fills the price-type
 * list and wires the branch selector to doBranchSelectedPress, which adds or drops the last-price
 * item. ShowData refreshes the grid with the chosen price type and rebinds the ModePrice and
 * ModeTotal columns to match. doHistoryGoods refreshes the grid for a chosen date and disables the
 * distribution and detail buttons until ShowData enables them again.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using Galbenia.Windows.Common;
using CarpaClient.Selector;
using ReportSelector = CarpaClient.Selector.ReportSelector;
using CarpaClient.Common;
using CarpaServer.Stock.Proxy;
using Carpa.Collections;

namespace CarpaClient.Stock {
	public class GoodsStockAction : PageAction<GoodsStockForm, GoodsStockServiceProxy> {
		/// <summary>
		/// One shared instance, so Remove and Contains in doBranchSelectedPress find the very item
		/// added in Initialize.
		/// </summary>
		private ListItem lastPriceItem = new ListItem {
			Text = "最近折后进价",
			Value = "recprice"
		};
		public GoodsStockAction(GoodsStockForm form)
			: base(form) {
		}
		public GoodsStockAction() {
		}
		protected override GoodsStockForm CreateForm() {
			return GamlReader.LoadForm<GoodsStockForm>("Stock/GoodsStock.gaml");
		}
		public override void Initialize() {
			base.Initialize();

			Form.priceType.Items.Add(new ListItem { Text = "库存均价", Value = "" });
            if (!AppUtils.IsJmOperator)
            {
				Form.priceType.Items.Add(lastPriceItem);
				// Both branches select the first item. A non-Jm operator has [库存均价,
				// lastPriceItem], so Count is 2 and the index is 0; a Jm operator has only 库存均价,
				// so Count is 1 and the index is 0.
				Form.priceType.SelectedIndex = Form.priceType.Items.Count - 2;
			} else {
				Form.priceType.SelectedIndex = Form.priceType.Items.Count - 1;
			}

			(this.Form.Branch.Selector as ReportSelector).AfterEnterPress = this.doBranchSelectedPress;

			(this.Form.Branch.Selector as ReportSelector).AfterSelected = this.doBranchSelectedPress;

			this.Form.EntryCode.FilterChars = "'\"~$%^&<>?|`×[]§";

		}

		/// <summary>
		/// When any returned branch id starts with "00004", the last price item is dropped and the
		/// last remaining item is selected; otherwise it is added back (never for a Jm operator).
		/// Rows are handled in order, so the last row decides the final state.
		/// </summary>
		internal void doBranchSelectedPress(object sender, EventArgs e, IHashObject objReturn) {
			string bctypeid = "";
			if (objReturn == null)
				return;
			IList list = objReturn.GetValue<IList>("returndata");
			foreach (IHashObject obj in list) {
				bctypeid = obj.GetValue<string>("bctypeid", "");
				// The length test keeps Substring from throwing on ids shorter than five
				// characters; a missing bctypeid defaults to "" and so takes the else branch.
				if (bctypeid.Length >= 5 && bctypeid.Substring(0, 5) == "00004") {
					ListItemCollection items=Form.priceType.Items;
					// The loop only checks that a recprice item is present; the break stops
					// enumerating right after the collection has been changed.
					foreach (ListItem item in items) {
						if (item.Value != null && item.Value.ToString() == "recprice") {
							Form.priceType.Items.Remove(lastPriceItem);
							Form.priceType.SelectedIndex = Form.priceType.Items.Count - 1;
							break;
						}
					}
				} else {
					if (!AppUtils.IsJmOperator && !Form.priceType.Items.Contains(lastPriceItem)) {
						Form.priceType.Items.Add(lastPriceItem);
					}
				}
			}
		}


		//显示
		internal void ShowData(object sender, EventArgs e) {
			// Keys set below go on the clone; pricetypeid is the selected item's value, e.g. ""
			// for 库存均价 or "recprice".
			IHashObject query = this.Form.SaveData().Clone();
			query["pricetypeid"] = this.Form.priceType.Value;
			//先清空原先的
			this.Form.GetControl<XWGrid>("grid").Clear();
			
			// 0 asks for current stock; doHistoryGoods sends 1 together with a historydate
			// instead.
			query["ishistory"] = 0;
			this.Form.GetControl<Galbenia.Windows.Controls.DataGrid>("grid").Pager.Refresh(query);

			String replaceText = "";
			if (this.Form.priceType.Text != "") {
				this.Form.grid.FindColumn("ModePrice").Caption = this.Form.priceType.Text;
				this.Form.grid.FindColumn("ModePrice").DesignCaption = this.Form.priceType.Text;
			} else {
				this.Form.grid.FindColumn("ModePrice").Caption = replaceText = "库存均价";
				this.Form.grid.FindColumn("ModePrice").DesignCaption = replaceText;
			}
			// The average-price choice, or empty text, binds the columns to AvgTotal and Total;
			// any other price type binds Price and PriceTotal.
			if (this.Form.priceType.Text == "库存均价" || this.Form.priceType.Text=="") {
				this.Form.grid.FindColumn("ModePrice").DataField = "AvgTotal";
				this.Form.grid.FindColumn("ModeTotal").DataField = "Total";
			} else {
				this.Form.grid.FindColumn("ModePrice").DataField = "Price";
				this.Form.grid.FindColumn("ModeTotal").DataField = "PriceTotal";
			}

			// For the recprice and "" values, both columns take ServerContext's ReplaceText; other
			// values clear it.
			if (this.Form.priceType.Value.ToString() == "recprice" || this.Form.priceType.Value.ToString() == "") {
				this.Form.grid.FindColumn("ModePrice").ReplaceText = ServerContext["ReplaceText"].ToString();
				this.Form.grid.FindColumn("ModeTotal").ReplaceText = ServerContext["ReplaceText"].ToString();
			} else {
				this.Form.grid.FindColumn("ModePrice").ReplaceText = "";
				this.Form.grid.FindColumn("ModeTotal").ReplaceText = "";
			}


			// Re-enables the drill-down buttons that doHistoryGoods turns off.
			Form.btnGoodsFenBu.IsEnabled = true;
			Form.btnPtypeDetail.IsEnabled = true;
		}

		//商品分布 dst
		internal void GoodsDst(object sender, EventArgs e) {
			if (this.Form.grid.RecordCount < 1)
				return;
			IHashObject row = this.Form.grid.SelectedRowData;
			if (row == null)
				return;
			string ptypeid = row["ptypeid"].ToString();
			if (ptypeid == "")
				return;
			// A row whose ptypeid_psonnum is not "0", or whose ptypeid is "00000", shows a message
			// instead of opening the page; GoodsDetail applies the same test.
			if (row["ptypeid_psonnum"].ToString() != "0" || ptypeid == "00000") {
				MessageBox.Show("不能查看一类商品的分布！");
			} else {
				GoodsDistributeAction page = new GoodsDistributeAction();
				page.PageParams.Add("ptypeid", ptypeid);
				page.PageParams.Add("ifjoin", "");
				page.PageParams.Add("substitute", "");
				page.PageParams.Add("period", "");
				page.PageParams.Add("parid", "");
				page.PageParams.Add("ifself", "");
				page.ExecuteModal();
			}
		}
		//商品明细
		internal void GoodsDetail(object sender, EventArgs e) {
			if (this.Form.grid.RecordCount < 1)
				return;
			IHashObject p = this.Form.grid.Pager.QueryParams;
			IHashObject row = this.Form.grid.SelectedRowData;
			if (row == null)
				return;
			string ptypeid = row["ptypeid"].ToString();
			if (ptypeid == "")
				return;
			if (row["ptypeid_psonnum"].ToString() != "0" || ptypeid == "00000") {
				MessageBox.Show("不能对分类信息查看商品明细！");
			} else {
				QuantityDetailAction page = new QuantityDetailAction();
				page.PageParams["ptypeid"] = ptypeid;
				page.PageParams["btypeid"] = "";
				page.PageParams["etypeid"] = "";
				// ktypeid and ctypeid come from the pager's last query params, with ctypeid passed
				// as branchid; the date range comes from ServerContext's StartDate and Enddate
				// keys.
				page.PageParams["ktypeid"] = p["ktypeid"].ToString();
				page.PageParams["branchid"] = p["ctypeid"].ToString();
				page.PageParams["startdate"] = this.ServerContext["StartDate"].ToString();
				page.PageParams["enddate"] = this.ServerContext["Enddate"].ToString();
				page.ExecuteModal();
			}
		}
		//出入库明细
		internal void Detail(object sender, EventArgs e) {
			// The page is created before the row check but is only shown when a row is selected.
			PageAction page = new GoodsStockForBillDetailAction();
			IHashObject row = this.Form.grid.SelectedRowData;
			if (row == null)
				return;
			// Cloned from the pager's params, so setting ptypeid and cMode does not change it
			// for later refreshes.
			IHashObject query = this.Form.grid.Pager.QueryParams.Clone();
			query["ptypeid"] = row["ptypeid"];
			query["cMode"] = "P";
			page.PageParams = query;
			page.ExecuteMDI();

		}
		//实时库存
		internal void ShowList(object sender, EventArgs e) {
			PageAction page = new GoodsStockListAction();
			// As in ShowDetail, the form data is passed as saved, with no pricetypeid or ishistory
			// added.
			IHashObject hash = this.Form.SaveData();
			page.PageParams = hash;
			page.ExecuteMDI();
		}
		//汇总明细
		internal void ShowDetail(object sender, EventArgs e) {
			PageAction page = new GoodsStockDetailAction();
			IHashObject hash = this.Form.SaveData();
			page.PageParams = hash;
			page.ExecuteMDI();
		}

		internal void doHistoryGoods(object sender, EventArgs e) {
			HistoryGoodsDateAction page = new HistoryGoodsDateAction();
			page.ExecuteModal();
			HistoryGoodsDateForm frm = page.Form;
			// On Ok, the grid reloads from the form data with ishistory 1 and the chosen date as
			// yyyy-MM-dd; no pricetypeid is set here.
			frm.Ok += (object sender1, System.ComponentModel.CancelEventArgs e1) => { 
				IHashObject query = this.Form.SaveData();
				query["ishistory"] = 1;
				query["historydate"] = Convert.ToDateTime(page.Form.deHistoryDate.Value).ToString("yyyy-MM-dd");
				this.Form.grid.Pager.Refresh(query);

				Form.btnGoodsFenBu.IsEnabled = false;
				Form.btnPtypeDetail.IsEnabled = false;
			};
		}
	}
}
