/*
 * Drives a live stock balance report page by loading its form from a GAML layout and filling the
 * price-type drop-down and eight auxiliary-type selectors from server context values. The
 * latest-discounted-price item is offered unless the operator is a Jm operator. It is removed when
 * the chosen branch id starts with "00004" and is added back through the branch selector
 * callbacks. ShowData (current stock) and doHistoryGoods (stock on a chosen date) both refresh the
 * grid pager with the form's saved data. Each then sets the ModePrice and ModeTotal columns'
 * caption, data field and replacement text from the chosen price type. Other handlers switch the
 * grid display mode, toggle totals and open a picture page for the selected row.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Galbenia.Windows.Gaml;
using Galbenia.Windows.Controls;
using Carpa.Collections;
using Galbenia.Windows;

using CarpaServer.Stock;

using CarpaServer.Stock.Proxy;
using CarpaClient.Selector;
using CarpaClient.Controls;


namespace CarpaClient.Stock
{
    /// <summary>
    /// 实时库存余额表
    /// </summary>
    public class GoodsStockDetailAction : PageAction<GoodsStockDetailForm, GoodsStockDetailServiceProxy>
    {
        /// <summary>
        /// Wraps an existing form instead of loading one through CreateForm.
        /// </summary>
        public GoodsStockDetailAction(GoodsStockDetailForm form)
            : base(form)
        {
        }

        public GoodsStockDetailAction()
        {

        }
        /// <summary>
        /// Builds the page's form from the GAML layout at the relative path below.
        /// </summary>
        protected override GoodsStockDetailForm CreateForm()
        {
            return Galbenia.Windows.Gaml.GamlReader.LoadForm<GoodsStockDetailForm>("Stock/GoodsStockDetail.gaml");
        }

        /// <summary>
        /// One shared instance is added, checked and removed, so Remove(lastPriceItem) and
        /// Contains(lastPriceItem) act on the very object put in the list.
        /// </summary>
        private ListItem lastPriceItem = new ListItem() { Text = "最近折后进价", Value = "recprice" };

        public override void Initialize()
        {
            base.Initialize();

            // The average-cost item has an empty Value; ShowData treats Value "" the same as this
            // choice.
            Form.priceType.Items.Add(new ListItem() { Text = "库存均价", Value = "" });
            if (!AppUtils.IsJmOperator)
                Form.priceType.Items.Add(lastPriceItem);

            // The radio list is set first and the grid then takes its mode from it, so the two
            // start in agreement.
            Form.rblDisplayMode.Value = DressDisplayMode.Standard;
            Form.grid.DisplayMode = (CarpaClient.Controls.DressDisplayMode)Form.rblDisplayMode.Value;
            // InitAttribType needs ServerContext["AssisttypeList"] to hold at least eight entries.
            this.InitAttribType();

            (this.Form.Branch.Selector as ReportSelector).AfterEnterPress = new SelectorAfterEnterPress(doBranchSelectedPress);
            (this.Form.Branch.Selector as ReportSelector).AfterSelected = new SelectorAfterSelected(doBranchSelectedPress);

            // The length guard keeps Substring from throwing on short ids, e.g. "0001" skips the
            // block, while "0000412" matches.
            if (Form.Branch.Value != null && Form.Branch.Value.ToString().Length >= 5 && (Form.Branch.Value).ToString().Substring(0, 5) == "00004" )
            {//经营单位是门店，去掉最近折扣进价
                ListItemCollection items = Form.priceType.Items;
                // The loop only confirms that an item with Value "recprice" is present. Removing
                // during foreach would break the enumerator, so the break right after Remove is
                // required.
                foreach (ListItem item in items)
                {
                    if (item.Value!=null && item.Value.ToString() == "recprice")
                    {
                        Form.priceType.Items.Remove(lastPriceItem);
                        // After removal the last remaining item is selected; with only average
                        // cost left, that is index 0.
                        Form.priceType.SelectedIndex = Form.priceType.Items.Count - 1;
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Selector callback for both Enter and selection on the branch field. Every returned row
        /// is handled in order, so when several branches come back, the last row decides whether
        /// the latest-price item stays.
        /// </summary>
        internal void doBranchSelectedPress(object sender, EventArgs e, IHashObject objReturn)
        {
            if (objReturn == null)
                return;
            IList vReturnData = objReturn.GetValue<IList>("returndata");
            string typeid = "";
            foreach (IHashObject h in vReturnData)
            {
                // The "" default keeps the Length check safe when a row has no bctypeid.
                typeid = h.GetValue<string>("bctypeid", "");
                if (typeid.Length >= 5 && typeid.Substring(0, 5) == "00004")
                {//经营单位是门店，去掉最近折扣进价
                    ListItemCollection items = Form.priceType.Items;
                    foreach (ListItem item in items)
                    {
                        if (item.Value!=null && item.Value.ToString() == "recprice")
                        {
                            Form.priceType.Items.Remove(lastPriceItem);
                            Form.priceType.SelectedIndex = Form.priceType.Items.Count - 1;
                            break;
                        }
                    }
                }
                else
                {
                    // The Contains check stops the item being added twice on a second non-store
                    // pick. It also checks IsJmOperator, so a non-store pick does not add the item
                    // when Initialize left it out.
                    if (!AppUtils.IsJmOperator && !Form.priceType.Items.Contains(lastPriceItem))
                    {
                        Form.priceType.Items.Add(lastPriceItem);
                    }
                }
            }
        }

        /// <summary>
        /// Reads the first eight entries of ServerContext["AssisttypeList"]; fewer entries throw an
        /// index error. For each entry, "readonly" sets the selector's IsEnabled, "fullname" its
        /// label, and "typeid" both the matching otypeParentId field and the selector's parent
        /// limit.
        /// </summary>
        private void InitAttribType()
        {
            IList vlist = ServerContext["AssisttypeList"] as IList;

            IHashObject otype1 = (IHashObject)vlist[0];
            IHashObject otype2 = (IHashObject)vlist[1];
            IHashObject otype3 = (IHashObject)vlist[2];
            IHashObject otype4 = (IHashObject)vlist[3];
            IHashObject otype5 = (IHashObject)vlist[4];
            IHashObject otype6 = (IHashObject)vlist[5];
            IHashObject otype7 = (IHashObject)vlist[6];
            IHashObject otype8 = (IHashObject)vlist[7];

            // The stored "readonly" value is copied to IsEnabled as it is, with no inversion.
            Form.sOtype1.IsEnabled = (bool)otype1["readonly"];
            Form.sOtype2.IsEnabled = (bool)otype2["readonly"];
            Form.sOtype3.IsEnabled = (bool)otype3["readonly"];
            Form.sOtype4.IsEnabled = (bool)otype4["readonly"];
            Form.sOtype5.IsEnabled = (bool)otype5["readonly"];
            Form.sOtype6.IsEnabled = (bool)otype6["readonly"];
            Form.sOtype7.IsEnabled = (bool)otype7["readonly"];
            Form.sOtype8.IsEnabled = (bool)otype8["readonly"];


            Form.sOtype1.Label = otype1["fullname"].ToString();
            Form.sOtype2.Label = otype2["fullname"].ToString();
            Form.sOtype3.Label = otype3["fullname"].ToString();
            Form.sOtype4.Label = otype4["fullname"].ToString();
            Form.sOtype5.Label = otype5["fullname"].ToString();
            Form.sOtype6.Label = otype6["fullname"].ToString();
            Form.sOtype7.Label = otype7["fullname"].ToString();
            Form.sOtype8.Label = otype8["fullname"].ToString();

            // Keeps each type id in a form field next to its selector.
            Form.otypeParentId1.Value = otype1["typeid"].ToString();
            Form.otypeParentId2.Value = otype2["typeid"].ToString();
            Form.otypeParentId3.Value = otype3["typeid"].ToString();
            Form.otypeParentId4.Value = otype4["typeid"].ToString();
            Form.otypeParentId5.Value = otype5["typeid"].ToString();
            Form.otypeParentId6.Value = otype6["typeid"].ToString();
            Form.otypeParentId7.Value = otype7["typeid"].ToString();
            Form.otypeParentId8.Value = otype8["typeid"].ToString();

            // 设置goodsselecor的父节点限定
            SelectorUtils.SetSelectorEditParentId(Form.sOtype1, otype1["typeid"].ToString());
            SelectorUtils.SetSelectorEditParentId(Form.sOtype2, otype2["typeid"].ToString());
            SelectorUtils.SetSelectorEditParentId(Form.sOtype3, otype3["typeid"].ToString());
            SelectorUtils.SetSelectorEditParentId(Form.sOtype4, otype4["typeid"].ToString());
            SelectorUtils.SetSelectorEditParentId(Form.sOtype5, otype5["typeid"].ToString());
            SelectorUtils.SetSelectorEditParentId(Form.sOtype6, otype6["typeid"].ToString());
            SelectorUtils.SetSelectorEditParentId(Form.sOtype7, otype7["typeid"].ToString());
            SelectorUtils.SetSelectorEditParentId(Form.sOtype8, otype8["typeid"].ToString());
        }

        /// <summary>
        /// Queries current stock: ishistory 0 marks a non-history query, and _stat is set to true
        /// before the pager refresh.
        /// </summary>
        internal void ShowData(object sender, EventArgs e)
        {
            IHashObject hash = this.Form.SaveData();
            // The two keys are written to a clone, so they go onto the copy and not onto the
            // object SaveData returned.
            hash = hash.Clone();
            hash["_stat"] = true;
            hash["ishistory"] = 0;
            Form.GetControl<DataGrid>("grid").Pager.Refresh(hash);
            string cap;

            // The column caption and design caption follow the selected text, falling back to
            // "库存均价" when nothing is selected.
            if (Form.priceType.Text != "")
            {
                Column cm = Form.grid.FindColumn("ModePrice");
                cap = Form.grid.FindColumn("ModePrice").Caption = Form.priceType.Text;
                cm.DesignCaption = cap;
            }
            else
            {
                Column cm = Form.grid.FindColumn("ModePrice");
                cap = Form.grid.FindColumn("ModePrice").Caption = "库存均价";
                cm.DesignCaption = cap;
            }

            // Average cost (text "库存均价" or empty) binds the columns to AvgTotalt and Total; any
            // other choice binds them to Price and PriceTotal.
            if (Form.priceType.Text == "库存均价" || Form.priceType.Text == "")
            {
                Form.grid.FindColumn("ModePrice").DataField = "AvgTotalt";

                Form.grid.FindColumn("ModeTotal").DataField = "Total";
            }
            else
            {
                Form.grid.FindColumn("ModePrice").DataField = "Price";

                Form.grid.FindColumn("ModeTotal").DataField = "PriceTotal";
            }

            // Both average cost (Value "") and latest price use the server's ReplaceText. Any
            // other value clears it.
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
        }

        /// <summary>
        /// Returns quietly on an empty grid or no selected row. Otherwise the row's ptypeid is
        /// passed as "typeid" to a modal picture page.
        /// </summary>
        internal void ShowImage(object sender, EventArgs e)
        {
            if (Form.grid.RecordCount < 1) { return; }
            IHashObject item = Form.grid.SelectedRowData;
            if (item == null) { return; }


            PageAction detail = new CarpaClient.SaleSystem.UGoodsCountForListpictureAction();
            IHashObject pageparams = new HashObject();
            pageparams["typeid"] = item["ptypeid"];
            detail.PageParams = pageparams;
            detail.ExecuteModal();
        }

        internal void DoChangeDisplayMode(object sender, EventArgs e)
        {
            // In multi-unit mode, unit2qty is shown only when the display mode value is 2 and
            // hidden for every other mode.
            if (Convert.ToBoolean(ServerContext["IsMutiUnitMode"]))
            {
                Form.grid.Columns["unit2qty"].IsVisible = Convert.ToInt32(Form.rblDisplayMode.Value) == 2;
            }

            Form.grid.DisplayMode = (CarpaClient.Controls.DressDisplayMode)Form.rblDisplayMode.Value;
        }

        internal void DoDressGridShowTotal(object sender, EventArgs e)
        {
            // The grid's totals row follows the checkbox state.
            Form.grid.ShowTotal = this.Form.DressGridShowTotal.IsChecked;
        }

        /// <summary>
        /// 历史库存.昨日库存
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void doHistoryGoods(object sender, EventArgs e)
        { 
            // Opens the date dialog; the query runs only from the Ok handler attached to that
            // dialog's form.
            HistoryGoodsDateAction page = new HistoryGoodsDateAction();
            page.ExecuteModal();
            Form page_Form = page.Form;
            page_Form.Ok += delegate(object sender1, System.ComponentModel.CancelEventArgs e1)
            {
                // Unlike ShowData, the saved hash is not cloned here before ishistory 1 and
                // historydate are added.
                IHashObject hash = this.Form.SaveData();
                hash["_stat"] = true;
                hash["ishistory"] = 1; //是否查询历史库存 0否 1是
                // The chosen date is sent as text in yyyy-MM-dd form; a null value converts to
                // DateTime.MinValue.
                hash["historydate"] = Convert.ToDateTime(page.Form.deHistoryDate.Value).ToString("yyyy-MM-dd"); //查询日期
                Form.grid.Pager.Refresh(hash);
                string cap;

                // Repeats ShowData's column setup step by step, so a change to either block must
                // be mirrored in the other.
                if (Form.priceType.Text != "")
                {
                    Column cm = Form.grid.FindColumn("ModePrice");
                    cap = Form.grid.FindColumn("ModePrice").Caption = Form.priceType.Text;
                    cm.DesignCaption = cap;
                }
                else
                {
                    Column cm = Form.grid.FindColumn("ModePrice");
                    cap = Form.grid.FindColumn("ModePrice").Caption = "库存均价";
                    cm.DesignCaption = cap;
                }

                if (Form.priceType.Text == "库存均价" || Form.priceType.Text == "")
                {
                    Form.grid.FindColumn("ModePrice").DataField = "AvgTotalt";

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
                    Form.grid.FindColumn("ModeTotal").ReplaceText = "";
                }
            };
        }
    }
}
