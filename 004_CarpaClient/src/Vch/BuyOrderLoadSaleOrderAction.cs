/*
 * Drives a two-grid selection dialog. doQuery sends the filter fields to refresh the upper bill
 * grid. Ticking bills there collects their billnumberid values into strBillIds, and each change
 * refreshes the lower product grid with that list as nbillId. On confirm, doPtypeConfirm checks
 * the chosen product rows and warns if dealing unit, settlement unit or member card differ.
 * doFormOK then groups the row ids per bill into ReturnData before closing with DoOk. strBillIds
 * is shared by the tick handler, the select-all handlers, doQuery and SelectAll, and per-row tick
 * handling is detached during a select-all toggle.
 */
using System;
using System.Collections;
using System.Text;
using Carpa.Collections;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Controls.Primitives;
using Galbenia.Windows.Gaml;
using CarpaServer.Vch.Proxy;

namespace CarpaClient.Vch
{
    public class BuyOrderLoadSaleOrderAction : PageAction<BuyOrderLoadSaleOrderForm, BuyOrderLoadSaleOrderServiceProxy>
    {
        /// <summary>
        /// Comma-separated billnumberid values of the ticked bills, with commas only between ids,
        /// sent to the product grid as nbillId; ticking bills 11 then 12 gives "11,12".
        /// </summary>
        public String strBillIds = String.Empty;
        //定义一个list变量，用来返回给vchbilllist界面bill数据
        private IList _returnData;
        /// <summary>
        /// Page index and page size seen by the previous SelectAll call; both start at -1 so the
        /// first call never counts as a repeat of the same page.
        /// </summary>
        private int lastpager = -1;
        private int lastpagesize = -1;
        #region 构造函数
        public BuyOrderLoadSaleOrderAction(BuyOrderLoadSaleOrderForm form)
            : base(form)
        {
        }

        public BuyOrderLoadSaleOrderAction()
        {
        }
        #endregion


        #region 对象定义-属性
        /// <summary>
        /// Set by doFormOK just before DoOk, with one entry per selected bill that has at least one
        /// selected product row.
        /// </summary>
        public IList ReturnData
        {
            get { return this._returnData; }
            set { this._returnData = value; }
        }
        #endregion


        #region 方法
        protected override BuyOrderLoadSaleOrderForm CreateForm()
        {
            // The form layout is read from the gaml resource rather than built in code.
            return GamlReader.LoadForm<BuyOrderLoadSaleOrderForm>("Vch/BuyOrderLoadSaleOrder.gaml");
        }
        public override void Initialize()
        {
            base.Initialize();
            // Supplier and currency are fixed in this dialog; the currency value and text come
            // from the cid and fullname page parameters.
            Form.stypeFullName.IsReadOnly = true;
            Form.Currency.IsReadOnly = true;
            Form.Currency.Value = PageParams.GetValue<string>("cid");
            Form.Currency.Text = PageParams.GetValue<string>("fullname"); ;

            // The grid must have an indexcheck column of type MultiSelectColumn, otherwise the
            // as-cast yields null and the subscriptions below fail.
            var colum = Form.grid.FindColumn("indexcheck") as MultiSelectColumn;
            /* lot商品选中问题 */
            colum.AfterToggleSelectAll += new EventHandler<MultiSelectColumnAfterToggleSelectAllEventArgs>(column_AfterToggleSelectAll);
            // Together the two handlers make a select-all toggle cost one product refresh: Before
            // detaches doChkChecked so each row change does not refresh gridptype, After rebuilds
            // the id list and reattaches it.
            colum.BeforeToggleSelectAll += new EventHandler<MultiSelectColumnBeforeToggleSelectAllEventArgs>(column_BeforeToggleSelectAll);           
        }
        /*避免触发子表格全选事件，此时把changEvent注销即可*/
        public void column_BeforeToggleSelectAll(object sender, MultiSelectColumnBeforeToggleSelectAllEventArgs e)
        {
            (sender as MultiSelectColumn).Change -= doChkChecked;
        }
        /* 商品全选 */
        public void column_AfterToggleSelectAll(object sender, MultiSelectColumnAfterToggleSelectAllEventArgs e)
        {
            // strBillIds is rebuilt from the current selection rather than edited, so select-all
            // gives every selected id and deselect-all gives an empty string.
            StringBuilder sb = new StringBuilder(); 
            IList selectedItems = this.Form.grid.SelectedItems;
            foreach (IHashObject selitem in selectedItems)
            { 
                // Testing for an empty builder puts commas only between ids.
                if (sb.ToString() == "")
                {
                    sb.Append(selitem.GetValue<string>("billnumberid")); 
                }
                else
                {
                    sb.Append("," + selitem.GetValue<string>("billnumberid")); 
                }
            }
            strBillIds = sb.ToString();
 
            HashObject ho = new HashObject();
            ho.Add("nbillId", strBillIds);
            // loadcomplete is sent as the string "1" or "0" here, whereas doQuery sends it as an
            // int.
            ho.Add("loadcomplete", Form.loadcomplete.IsChecked ? "1" : "0");
            this.Form.gridptype.Pager.Refresh(ho, () =>
            {
                // After the refresh completes, bill types 300 and 301 get every product row
                // selected; doChkChecked also includes 313.
                if (Form.PageParams.ContainsKey("billType") && (Form.PageParams.GetValue<string>("billType", "").Equals("300") || Form.PageParams.GetValue<string>("billType", "").Equals("301")))
                {
                    this.Form.gridptype.SelectAll();
                }
            });
            (sender as MultiSelectColumn).Change += doChkChecked;
        }

        /// <summary>
        /// doQuery
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doQuery(object sender, EventArgs e)
        {
            var form = this.Form;
            // The query stops when CheckAlert returns true for a missing start or end date.
            if (UIUtils.CheckAlert(form.startDate.Value == null, "起始日期不能为空！")) return;
            if (UIUtils.CheckAlert(form.endDate.Value == null, "截至日期不能为空！")) return;

            var ho = new HashObject();
            ho.Add("startDate", form.startDate.Value);
            ho.Add("endDate", form.endDate.Value);
            ho.Add("orderState", form.orderState.Value);
            ho.Add("reachDate", form.reachDate.Value);
            // Lookup fields contribute their Value (the id), while billcode, explain and comment
            // contribute their typed Text.
            ho.Add("kTypeId", form.ktypeFullName.Value);
            ho.Add("STypeId", form.stypeFullName.Value);
            ho.Add("dealbtypeid", form.btypeFullName.Value);
            ho.Add("eTypeId", form.etypeFullName.Value);
            ho.Add("billcode", form.billcode.Text);
            ho.Add("pTypeId", form.ptypeFullName.Value);
            ho.Add("explain", form.explain.Text);
            ho.Add("comment", form.comment.Text);
            ho.Add("cid", form.Currency.Value);
            ho.Add("areatypeid", form.areatypeid.Value);
            ho.Add("checketypeid", form.checkeFullName.Value);
            ho.Add("loadcomplete", form.loadcomplete.IsChecked ? 1 : 0);

            this.Form.grid.Pager.Refresh(ho);
            // A new bill query makes the earlier tick list and product rows obsolete, so
            // strBillIds is cleared and the product grid emptied.
            strBillIds = "";
            this.Form.gridptype.DataSource = null;
        }

        /// <summary>
        /// doPtypeConfirm
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doPtypeConfirm(object sender, EventArgs e)
        {
            var form = this.Form;

            IList listBill = form.grid.SelectedItems;
            IList items = form.gridptype.SelectedItems;
            // For old bill types 400 and 402, any selected product row whose isservice is "1" is
            // reported as an error; null or empty rows are skipped.
            if (this.Form.oldbilltype.Value.ToString().Equals("400") || this.Form.oldbilltype.Value.ToString().Equals("402"))
            {
                foreach (IHashObject i in items)
                {
                    if (i != null && i.Count > 0)
                    {
                        UIUtils.CheckError(i.GetValue<string>("isservice", "0").Equals("1"), "服务类商品不能调入，请重试！");
                    }
                }
            }

            // checkDiffDealBtype and checkDiffBtype read items[0], so they rely on at least one
            // product row being selected.
            UIUtils.CheckError(items.Count == 0, "没有选择商品！");

            string descriptionStr = checkDiffInfo(listBill, items);
            // An empty description means nothing differs and the form closes at once; otherwise
            // doFormOK runs only when the user confirms the message.
            if (!descriptionStr.Equals(""))
            {
                MessageBoxConfirm.ConfirmOk(descriptionStr, () => doFormOK(listBill, items));
            }
            else
            {
                doFormOK(listBill, items);
            }


        }

        private void doFormOK(IList listBill, IList items)
        {
            var form = this.Form;
            IList list = new HashObjectList();
            // For each selected bill, the orderid and pindexid of every selected product row with
            // the same billnumberid are gathered.
            for (int i = 0; i < listBill.Count; i++)
            {
                string orderIds = "";
                string billnumberid = "";
                string pindexIds = "";
                for (int j = 0, len = items.Count; j < len; j++)
                {
                    if (((IHashObject)listBill[i]).GetValue<string>("billnumberid") == ((IHashObject)items[j]).GetValue<string>("billnumberid"))
                    {

                        orderIds += "," + Convert.ToString(((HashObject)items[j])["orderid"]);
                        pindexIds += "," + Convert.ToString(((HashObject)items[j])["pindexid"]);
                        billnumberid = ((IHashObject)items[j]).GetValue<string>("billnumberid");
                    }
                }
                // A bill with no matching product row keeps an empty billnumberid and is left out
                // of the result.
                if (!string.IsNullOrEmpty(billnumberid))
                {
                    int len1 = orderIds.Length;
                    // Drops the leading comma: orderids 5 and 7 build ",5,7", which becomes "5,7";
                    // pindexIds is stored with its leading comma kept.
                    orderIds = orderIds.Substring(1, len1 - 1);

                    var ho = new HashObject();
                    ho.Add("billnumberid", billnumberid);
                    ho.Add("orderids", orderIds);
                    ho.Add("pindexids", pindexIds);
                    list.Add(ho);
                }
            }
            // The result is stored before DoOk so it is in place when the form closes.
            ReturnData = list;
            form.DoOk();
        }

        private string checkDiffInfo(IList BillList, IList ItemList)
        {
            // Dealing and settlement units are compared across the selected product rows, while
            // the member card is compared across the selected bills.
            bool dealbtypefalg = checkDiffDealBtype(ItemList); //判断往来单位是否一致
            bool btypeflag = checkDiffBtype(ItemList);//判断结算单位是否一致
            bool vipcardflag = checkDiffVipCard(BillList);//判断会员卡是否一致

            int iCount = 0;
            // Each differing attribute adds a numbered line, e.g. differing dealing units and
            // cards give items 1 and 2; with none differing the header is dropped and an empty
            // string returned.
            string descriptionStr = "所选订单存在以下信息不一致的情况：\n";
            if (dealbtypefalg)
            {
                iCount++;
                descriptionStr += string.Format("   {0}.往来单位 \n", iCount.ToString());
            }
            if (btypeflag)
            {
                iCount++;
                descriptionStr += string.Format("   {0}.结算单位 \n", iCount.ToString());
            }
            if (vipcardflag)
            {
                iCount++;
                descriptionStr += string.Format("   {0}.会员卡信息 \n", iCount.ToString());
            }
            if (iCount != 0)
                descriptionStr += "是否继续调入订单？";
            else
                descriptionStr = "";
            return descriptionStr;
        }

        private bool checkDiffVipCard(IList BillList)
        {
            // -1 means no card seen yet and -999 marks a conflict; bills with a missing or
            // non-positive vipcardid are ignored, so ids -1, 12, 12, 15 return true and -1, 12, 12
            // return false.
            int iformurnumber = -1;

            foreach (IHashObject ifrom in BillList)
            {
                if (iformurnumber == -1 && ifrom.GetValue<int>("vipcardid", -1) > 0)
                {
                    iformurnumber = ifrom.GetValue<int>("vipcardid");
                }
                else
                {
                    if (ifrom.GetValue<int>("vipcardid", -1) > 0 && ifrom.GetValue<int>("vipcardid", -1) != iformurnumber)
                    {
                        iformurnumber = -999;
                        break;
                    }
                }
            }
            return iformurnumber == -999;
        }

        private bool checkDiffDealBtype(IList items)//判断往来单位是否一致
        {
            // Each row's dealbtypeid is compared with the first row's by string value, stopping at
            // the first difference; a single row never differs.
            string str = ((IHashObject)items[0]).GetValue<string>("dealbtypeid");
            bool falg = false;
            for (int i = 1; i < items.Count; i++)
            {
                if (str != ((IHashObject)items[i]).GetValue<string>("dealbtypeid"))
                {
                    falg = true;
                    break;
                }
            }
            return falg;
        }

        private bool checkDiffBtype(IList items)//判断结算单位是否一致
        {
            // Same scheme as checkDiffDealBtype, applied to btypeid.
            string str = ((IHashObject)items[0]).GetValue<string>("btypeid");
            bool falg = false;
            for (int i = 1; i < items.Count; i++)
            {
                if (str != ((IHashObject)items[i]).GetValue<string>("btypeid"))
                {
                    falg = true;
                    break;
                }
            }
            return falg;
        }
        /// <summary>
        /// doLoaded
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doLoaded(object sender, EventArgs e)
        {
            // The supplier comes from ServerContext, and ToString on sfullname needs that key
            // present; currency text here comes from cidname rather than the fullname used in
            // Initialize.
            Form.stypeFullName.Value = this.ServerContext["stypeid"];
            Form.stypeFullName.Text = this.ServerContext["sfullname"].ToString();
            Form.ktypeFullName.Value = PageParams.GetValue<string>("ktypeid");
            Form.ktypeFullName.Text = PageParams.GetValue<string>("kfullname");
            Form.Currency.Value = PageParams.GetValue<string>("cid");
            Form.Currency.Text = PageParams.GetValue<string>("cidname");
        }

        public void doCellRendering(object sender, DataGridCellRenderingEventArgs e)
        {
            HashObject rowData = e.RowData as HashObject;
            // Only the UseMark column is coloured: the first status text red, the second blue, and
            // any other value, including a missing one that defaults to empty, black.
            if (e.Column.ColumnName == "UseMark")
                e.TextColor =
                    rowData.GetValue<string>("usemark", "") == "未引用"
                        ? "red"
                        : rowData.GetValue<string>("usemark", "") == "已引用未完成" ? "blue" : "black";
        }

        public void doShowBill(object sender, EventArgs e)
        {
            var row = this.Form.grid.SelectedRowData;
            if (row == null) return;
            // A row with billtype 0 has no bill to open; otherwise the selected grid row is shown
            // in audit mode.
            if (row.GetValue<int>("billtype") == 0) return;
            new ShowBillTraveler(EShowBillModel.AuditBill).ShowBill(Form.grid, 0);
        }

        /// <summary>
        /// doChkChecked
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doChkChecked(object sender, ColumnChangeEventArgs e)
        {

            // While the product grid is still loading, the tick is undone by restoring the old
            // value, so strBillIds cannot drift from the rows being loaded.
            if (this.Form.gridptype.Pager.IsLoading)
            {
                e.Value = e.OldValue;
                return;
            }

            int i = 0;
            string strBillStrs = "";
            var ho = (IHashObject)e.RowData;

            if (ho == null) return;

            // Ticked adds the bill's id at the end; unticked rebuilds the list without every copy
            // of that id and without empty pieces, e.g. "11,12,13" minus 12 gives "11,13".
            if (ho.GetValue<bool>("indexcheck"))
            {
                if (strBillIds != "")
                    strBillIds = strBillIds + "," + ho["billnumberid"].ToString();
                else
                    strBillIds = ho["billnumberid"].ToString();
            }
            else
            {
                string[] strs = strBillIds.Split(',');
                for (i = 0; i < strs.Length; i++)
                {
                    if (strs[i] != "")
                    {
                        if (strs[i] != ho["billnumberid"].ToString())
                        {
                            if (strBillStrs != "")
                            {
                                strBillStrs += "," + strs[i];
                            }
                            else { strBillStrs = strs[i]; }
                        }
                    }
                }
                strBillIds = strBillStrs;
            }
            var ho2 = new HashObject();
            ho2.Add("nbillId", strBillIds);
            ho2.Add("loadcomplete", Form.loadcomplete.IsChecked ? "1" : "0");
            this.Form.gridptype.Pager.Refresh(ho2, () =>
            {
                // The product selection is redone after each tick change for bill types 300, 301
                // and 313.
                if (Form.PageParams.ContainsKey("billType") && (Form.PageParams.GetValue<string>("billType", "").Equals("300") || Form.PageParams.GetValue<string>("billType", "").Equals("301") || Form.PageParams.GetValue<string>("billType", "").Equals("313")))
                {
                    this.Form.gridptype.SelectAll();
                }
            });
        }

        /// <summary>
        /// SelectAll
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void SelectAll(object sender, EventArgs e)
        {
            try
            {
                HashObject ho = new HashObject();
                // Calling again with the same page index and page size clears the bill filter by
                // sending an empty nbillId and resetting strBillIds; on another page nbillId is
                // not sent.
                if (this.Form.grid.Pager.PageIndex == lastpager && lastpagesize == this.Form.grid.Pager.PageSize)
                {
                    ho["nbillId"] = "";
                    strBillIds = "";
                }
                // The current page is remembered so the next call can detect a repeat.
                lastpagesize = this.Form.grid.Pager.PageSize;
                lastpager = this.Form.grid.Pager.PageIndex;
                ho.Add("loadcomplete", Form.loadcomplete.IsChecked ? "1" : "0");
                this.Form.gridptype.Pager.Refresh(ho);
            }
            catch
            {
            }
        }
        #endregion
    }
}
