/*
 * Drives a stock-by-goods list page: it loads its GAML form, fills the price-type dropdown and
 * eight auxiliary-type selectors from server context, and runs queries into the grid. The
 * price-type list holds a shared "recprice" item that is removed when the branch code starts with
 * "00004", both at start-up and when a branch is picked, and re-added otherwise for operators that
 * are not IsJmOperator. ShowData and the history-date dialog each refresh the grid's pager, then
 * remap the ModePrice and ModeTotal columns from the chosen price type. A current query enables
 * the drill-down buttons and a historical one disables them. The drill-down handlers read the
 * selected row and the pager's last query params to open detail, distribution, chart and picture
 * pages.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Galbenia.Windows.Gaml;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Common;
using Carpa.Collections;
using Carpa.Net;
using CarpaClient.Common;
using Galbenia.Windows;
using CarpaClient.Selector;
using ReportSelector = CarpaClient.Selector.ReportSelector;
using System.Collections;
using DataGrid = Galbenia.Windows.Controls.DataGrid;
using SelectorUtils = CarpaClient.Selector.SelectorUtils;

namespace CarpaClient.Stock {
	public class GoodsStockListAction : PageAction<GoodsStockListForm, CarpaServer.Stock.Proxy.GoodsStockListServiceProxy> {
        /// <summary>
        /// Only this one instance is ever added as the "recprice" entry, so the later Remove and
        /// Contains calls are always given the same object that sits in the list.
        /// </summary>
        ListItem lastPriceItem = new ListItem() { Text="最近折后进价",Value="recprice"};
		public GoodsStockListAction() {
		}
		
		public GoodsStockListAction(GoodsStockListForm form) : base(form) {
		}
		protected override GoodsStockListForm CreateForm() {
			// Builds the form from the GAML layout path instead of constructing it in code.
			return GamlReader.LoadForm<GoodsStockListForm>("Stock/GoodsStockList.gaml");
		}

		public override void Initialize() {
            // Base setup runs first; everything after it fills controls on Form.
            base.Initialize();
            // Added first, so it sits at index 0; its empty Value is treated by ShowData the same
            // as an average-price selection.
            Form.priceType.Items.Add(new ListItem() { Text = "库存均价", Value = "" });
            // The "recprice" entry is offered only to operators for whom IsJmOperator is false.
            if(!AppUtils.IsJmOperator)
                Form.priceType.Items.Add(lastPriceItem);
            this.InitAttribType();
            // Characters listed here are filtered out of what can be typed into the entry-code
            // box.
            this.Form.EntryCode.FilterChars = "'\"~$%^&<>?|`×[]§";
            (Form.Branch.Selector as ReportSelector).AfterEnterPress = new SelectorAfterEnterPress(doBranchSelectedPress);
            (Form.Branch.Selector as ReportSelector).AfterSelected = new SelectorAfterSelected(doBranchSelectedPress);
            // The length check guards Substring: a value such as "0004" fails it, while "000041"
            // passes and its first five characters match "00004".
            if (Form.Branch.Value != null && Form.Branch.Value.ToString().Length >= 5 && Form.Branch.Value.ToString().Substring(0, 5) == "00004")
            {
                ListItemCollection lics = Form.priceType.Items;
                // The loop only checks whether "recprice" is present; break stops enumeration
                // right after the collection is changed.
                foreach (ListItem li in lics)
                {
                    if (li.Value != null && li.Value.ToString() == "recprice")
                    {
                        Form.priceType.Items.Remove(lastPriceItem);
                        // With the usual two entries, removal leaves Count 1, so index 0 (the
                        // average-price entry) becomes selected.
                        Form.priceType.SelectedIndex = Form.priceType.Items.Count - 1;
                        break;
                    }
                }
            }
		}   
        
        internal void doBranchSelectedPress(object sender, EventArgs e,IHashObject objReturn)
        {
            // A null result means nothing was chosen, so the list is left untouched.
            if (objReturn == null) return;
            IList returndata = objReturn.GetValue<IList>("returndata");
            string bctypeid = "";
            // Every returned row can remove or re-add the item, so the last row decides the
            // result: rows "000041" then "000012" first remove "recprice" and then add it back.
            foreach(IHashObject row in returndata)
            {
                // A missing bctypeid defaults to "", whose length 0 sends it to the re-add branch.
                bctypeid = row.GetValue<string>("bctypeid","");
                if (bctypeid.Length >= 5 && bctypeid.Substring(0, 5) == "00004")
                {
                    ListItemCollection lics = Form.priceType.Items;
                    foreach (ListItem li in lics)
                    {
                        if (li.Value != null && li.Value.ToString() == "recprice")
                        {
                            Form.priceType.Items.Remove(lastPriceItem);
                            Form.priceType.SelectedIndex = Form.priceType.Items.Count - 1;
                            break;
                        }
                    }
                }
                else
                {
                    // The Contains check keeps the item from being added twice when several
                    // non-"00004" rows arrive.
                    if (!AppUtils.IsJmOperator && !Form.priceType.Items.Contains(lastPriceItem))
                    {
                        Form.priceType.Items.Add(lastPriceItem);
                    }
                }
            }
        }

        /// <summary>
        /// Expects ServerContext "AssisttypeList" to hold at least eight entries in order, each
        /// with "readonly", "fullname" and "typeid"; entry N configures sOtypeN and otypeParentIdN.
        /// </summary>
        private void InitAttribType()
        {
            IList lsOtype = base.ServerContext["AssisttypeList"] as IList;
            IHashObject ho1 = (IHashObject)lsOtype[0];
            IHashObject ho2 = (IHashObject)lsOtype[1];
            IHashObject ho3 = (IHashObject)lsOtype[2];
            IHashObject ho4 = (IHashObject)lsOtype[3];
            IHashObject ho5 = (IHashObject)lsOtype[4];
            IHashObject ho6 = (IHashObject)lsOtype[5];
            IHashObject ho7 = (IHashObject)lsOtype[6];
            IHashObject ho8 = (IHashObject)lsOtype[7];

            // The boolean read from "readonly" is copied as-is into IsEnabled.
            Form.sOtype1.IsEnabled = (bool)ho1["readonly"];
            Form.sOtype2.IsEnabled = (bool)ho2["readonly"];
            Form.sOtype3.IsEnabled = (bool)ho3["readonly"];
            Form.sOtype4.IsEnabled = (bool)ho4["readonly"];
            Form.sOtype5.IsEnabled = (bool)ho5["readonly"];
            Form.sOtype6.IsEnabled = (bool)ho6["readonly"];
            Form.sOtype7.IsEnabled = (bool)ho7["readonly"];
            Form.sOtype8.IsEnabled = (bool)ho8["readonly"];

            // Each selector's label is the entry's fullname.
            Form.sOtype1.Label = ho1["fullname"].ToString();
            Form.sOtype2.Label = ho2["fullname"].ToString();
            Form.sOtype3.Label = ho3["fullname"].ToString();
            Form.sOtype4.Label = ho4["fullname"].ToString();
            Form.sOtype5.Label = ho5["fullname"].ToString();
            Form.sOtype6.Label = ho6["fullname"].ToString();
            Form.sOtype7.Label = ho7["fullname"].ToString();
            Form.sOtype8.Label = ho8["fullname"].ToString();

            // Each typeid is stored in the matching otypeParentId control.
            Form.otypeParentId1.Value = ho1["typeid"].ToString();
            Form.otypeParentId2.Value = ho2["typeid"].ToString();
            Form.otypeParentId3.Value = ho3["typeid"].ToString();
            Form.otypeParentId4.Value = ho4["typeid"].ToString();
            Form.otypeParentId5.Value = ho5["typeid"].ToString();
            Form.otypeParentId6.Value = ho6["typeid"].ToString();
            Form.otypeParentId7.Value = ho7["typeid"].ToString();
            Form.otypeParentId8.Value = ho8["typeid"].ToString();

            // The same typeid is also handed to the selector itself through SelectorUtils.
            SelectorUtils.SetSelectorEditParentId(this.Form.sOtype1, ho1["typeid"].ToString());
            SelectorUtils.SetSelectorEditParentId(this.Form.sOtype2, ho2["typeid"].ToString());
            SelectorUtils.SetSelectorEditParentId(this.Form.sOtype3, ho3["typeid"].ToString());
            SelectorUtils.SetSelectorEditParentId(this.Form.sOtype4, ho4["typeid"].ToString());
            SelectorUtils.SetSelectorEditParentId(this.Form.sOtype5, ho5["typeid"].ToString());
            SelectorUtils.SetSelectorEditParentId(this.Form.sOtype6, ho6["typeid"].ToString());
            SelectorUtils.SetSelectorEditParentId(this.Form.sOtype7, ho7["typeid"].ToString());
            SelectorUtils.SetSelectorEditParentId(this.Form.sOtype8, ho8["typeid"].ToString());

        }

		internal void ShowData(object sender, EventArgs e) {
            // ishistory 0 marks a current-stock query; doHistoryGoods sends 1 together with a
            // historydate.
            IHashObject queryParams = Form.SaveData().Clone();
            queryParams["ishistory"] = 0;
            // The params sent here become Pager.QueryParams, which GoodsDetail and GraphAnalyse
            // read back later.
            Form.GetControl<DataGrid>("grid").Pager.Refresh(queryParams);

            string showPriceText;

            // The price column's caption follows the dropdown text, falling back to the
            // average-price label when the text is empty.
            if (Form.priceType.Text != "")
            {
                Column column1 = Form.grid.FindColumn("ModePrice");
                Form.grid.FindColumn("ModePrice").Caption = showPriceText = Form.priceType.Text;
                column1.DesignCaption = showPriceText;
            }
            else
            {
                Column column2 = Form.grid.FindColumn("ModePrice"); 
                Form.grid.FindColumn("ModePrice").Caption = showPriceText = "库存均价";
                column2.DesignCaption = showPriceText;
            }
            // The average-price text (or empty) binds the columns to AvgTotal and Total; any other
            // text, such as the "recprice" entry's, binds them to Price and PriceTotal.
            if (Form.priceType.Text == "库存均价" || Form.priceType.Text == "")
            {
                Form.grid.FindColumn("ModePrice").DataField = "AvgTotal";
                Form.grid.FindColumn("ModeTotal").DataField = "Total";
            }
            else
            {
                Form.grid.FindColumn("ModePrice").DataField = "Price";
                Form.grid.FindColumn("ModeTotal").DataField = "PriceTotal";
            }

            // This test uses Value, not Text: the two entries added in Initialize ("recprice" and
            // "") get ServerContext's ReplaceText, and any other value clears it.
            if (Convert.ToString(Form.priceType.Value) == "recprice" || Convert.ToString(Form.priceType.Value) == "") 
            {
                Form.grid.FindColumn("ModePrice").ReplaceText = ServerContext["ReplaceText"].ToString();
                Form.grid.FindColumn("ModeTotal").ReplaceText = ServerContext["ReplaceText"].ToString();
            }
            else
            {
                Form.grid.FindColumn("ModePrice").ReplaceText = "";
                Form.grid.FindColumn("ModeTotal").ReplaceText = "";
            }
            // After a current-stock query the three drill-down buttons are turned on.
            Form.btnGoodsFenBu.IsEnabled = true;
            Form.btnPtypeDetail.IsEnabled = true;
            Form.btnTuBiaoFenXi.IsEnabled = true;
		}
        internal void GoodsDetail(object sender, EventArgs e)
        {
            // Guards run in order: an empty grid, no selected row, or an empty ptypeid all return
            // silently.
            if (Form.grid.RecordCount < 1) return;
            IHashObject queryParams = Form.grid.Pager.QueryParams;
            IHashObject selectedRowData=Form.grid.SelectedRowData;
            if (selectedRowData == null) return;
            string ptypeid = selectedRowData["ptypeid"].ToString();
            if (ptypeid == "") return;
            // A row whose ptypeid_psonnum is not "0", or the "00000" root, is a category, so a
            // message is shown instead of opening detail.
            if (selectedRowData["ptypeid_psonnum"].ToString()!="0"||ptypeid=="00000")
            {
                Galbenia.Windows.Common.MessageBox.Show("不能对分类信息查看商品明细！");
                return;
            }
            
            QuantityDetailAction action = new QuantityDetailAction();
            action.PageParams["ptypeid"] = ptypeid;
            action.PageParams["btypeid"] = "";
            action.PageParams["etypeid"] = "";
            // Warehouse and branch come from the last refreshed query, not from the current form
            // values; ctypeid is passed on as branchid.
            action.PageParams["ktypeid"] = queryParams["ktypeid"].ToString();
            action.PageParams["branchid"] = queryParams["ctypeid"].ToString();
            // The date range is taken from ServerContext, using its "StartDate" and "Enddate" keys
            // as written.
            action.PageParams["startdate"] = ServerContext["StartDate"].ToString();
            action.PageParams["enddate"] = ServerContext["Enddate"].ToString();
            action.ExecuteModal();
        }
        /// <summary>
        /// Unlike the other drill-downs, this one has no RecordCount check and opens as an MDI page
        /// rather than a modal one.
        /// </summary>
        internal void Detail(object sender, EventArgs e)
        {
            PageAction action = new GoodsStockForBillDetailAction();
            IHashObject selectedRowData = Form.grid.SelectedRowData;
            if (selectedRowData == null)
                return;
            // Starts from the form's current values and adds the selected ptypeid and cMode "P".
            IHashObject QueryParams = Form.SaveData();
            QueryParams["ptypeid"] = selectedRowData["ptypeid"];
            QueryParams["cMode"] = "P";  
            action.PageParams = QueryParams;
            action.ExecuteMDI();  

        }
        internal void GraphAnalyse(object sender, EventArgs e)
        {
            if (Form.grid.RecordCount == 0) return;
            // The whole last-run query is passed on, so the chart uses the same filters as the
            // grid.
            IHashObject QueryParams = Form.grid.Pager.QueryParams;
            if (QueryParams == null)
                return;
            PageAction action = new UStockStateCharAction();
            action.PageParams = QueryParams;
            action.ExecuteModal();
        }
        internal void ShowImage(object sender, EventArgs e)
        {
            if (Form.grid.RecordCount < 1) return;
            IHashObject selectedRowData = Form.grid.SelectedRowData;
            if (selectedRowData == null) return;
            PageAction action = new CarpaClient.SaleSystem.UGoodsCountForListpictureAction();
            IHashObject param = new HashObject();
            // The picture page receives the goods id under the key "typeid".
            param["typeid"] = selectedRowData["ptypeid"];
            action.PageParams = param;
            action.ExecuteModal();
        }
        internal void GoodsDst(object sender, EventArgs e)
        {
            if (Form.grid.RecordCount < 1) return;
            IHashObject selectedRowData = Form.grid.SelectedRowData;
            if (selectedRowData == null) return;
            string ptypeid = selectedRowData["ptypeid"].ToString(); 
            if (ptypeid == "") return;
            // Same category test as GoodsDetail: category rows and the "00000" root cannot show a
            // distribution.
            if (selectedRowData["ptypeid_psonnum"].ToString() != "0"||ptypeid=="00000")
            {
                Galbenia.Windows.Common.MessageBox.Show("不能查看一类商品的分布！");
                return;
            }
           

            GoodsDistributeAction action = new GoodsDistributeAction();
           
            // Only ptypeid carries a value; the other five keys are sent as empty strings.
            action.PageParams.Add("ptypeid",ptypeid);
            action.PageParams.Add("ifjoin","");
            action.PageParams.Add("substitute","");
            action.PageParams.Add("period","");
            action.PageParams.Add("parid","");
            action.PageParams.Add("ifself","");

            action.ExecuteModal();
        }
        
        internal void doHistoryGoods(object sender, EventArgs e)
        {
            HistoryGoodsDateAction page = new HistoryGoodsDateAction();
            page.ExecuteModal();
            var pageform = page.Form;
            // The handler is attached to this dialog's form; when Ok is raised it reruns the grid
            // query as a history query for the chosen date.
            pageform.Ok += (sender1, e1) =>
            {
                IHashObject queryParams = Form.SaveData();
                queryParams["ishistory"] = 1;
                // The dialog's date is converted with Convert.ToDateTime and sent in yyyy-MM-dd
                // form.
                queryParams["historydate"] = Convert.ToDateTime(page.Form.deHistoryDate.Value).ToString("yyyy-MM-dd");
                Form.grid.Pager.Refresh(queryParams);

                string showPriceText;

                // Same caption, data-field and ReplaceText mapping as ShowData, so current and
                // history results show the same price columns.
                if (Form.priceType.Text != "")
                {
                    Column column1 = Form.grid.FindColumn("ModePrice");
                    Form.grid.FindColumn("ModePrice").Caption = showPriceText = Form.priceType.Text;
                    column1.DesignCaption = showPriceText;
                }
                else
                {
                    Column column2 = Form.grid.FindColumn("ModePrice");
                    Form.grid.FindColumn("ModePrice").Caption = showPriceText = "库存均价";
                    column2.DesignCaption = showPriceText;
                }
                if (Form.priceType.Text == "库存均价" || Form.priceType.Text == "")
                {
                    Form.grid.FindColumn("ModePrice").DataField = "AvgTotal";
                    Form.grid.FindColumn("ModeTotal").DataField = "Total";
                }
                else
                {
                    Form.grid.FindColumn("ModePrice").DataField = "Price";
                    Form.grid.FindColumn("ModeTotal").DataField = "PriceTotal";
                }

                if (Convert.ToString(Form.priceType.Value) == "recprice" || Convert.ToString(Form.priceType.Value) == "")
                {
                    Form.grid.FindColumn("ModePrice").ReplaceText = ServerContext["ReplaceText"].ToString();
                    Form.grid.FindColumn("ModeTotal").ReplaceText = ServerContext["ReplaceText"].ToString();
                }
                else
                {
                    Form.grid.FindColumn("ModePrice").ReplaceText = "";
                    Form.grid.FindColumn("ModeTotal").ReplaceText =  "";
                }
                // History results turn the three drill-down buttons off; the next ShowData turns
                // them back on.
                Form.btnGoodsFenBu.IsEnabled = false;
                Form.btnPtypeDetail.IsEnabled = false;
                Form.btnTuBiaoFenXi.IsEnabled = false;
            };
        }
	}
}
