/*
 * Two paged selection pages and a load-orders page. LoadOrderBillAction lets the user query order
 * bills in grid and tick them. The ticked bill ids are kept as a comma-joined string in
 * strBillIds, which drives the item grid gridptype. Confirming groups the selected items under
 * their bills into ReturnData and closes the form. KtypeColumnSelectorAction and
 * DtypeSelectorAction are tree-or-filter pickers. Both drill down on rows with a positive sonnum,
 * return the chosen row(s) on OK, and report through HasSearched whether a filter has been
 * applied.
 */
using CarpaClient.Common;
namespace CarpaClient.Common
{
    using System;
    using System.Collections;
    using Galbenia.Windows;
    using Galbenia.Windows.Controls;
    using Galbenia.Windows.Common;
    using Carpa.Collections;
    using Utils;
    using CarpaServer.Common.Proxy;
    using Galbenia.Windows.Gaml;
    using CommonAttribute;

    [ExtendMap]
    public class LoadOrderBillAction : PageAction<LoadOrderBillForm, LoadOrderBillServiceProxy>
    {
        /// <summary>
        /// Comma-joined billnumberid values of the ticked bills in grid, such as "5,7". It is sent
        /// as nbillId whenever gridptype is refreshed. It is rebuilt on select-all, edited per row
        /// in doChkChecked and cleared by doQuery and SelectAll.
        /// </summary>
        public String strBillIds = String.Empty;

        private IList _ReturnData;

        /// <summary>
        /// Set by doFormOK just before the form closes. It holds one HashObject per selected bill
        /// that has at least one selected item.
        /// </summary>
        public IList ReturnData
        {
            get { return _ReturnData; }
            set { _ReturnData = value; }
        }

        public override void Initialize()
        {
            base.Initialize();
            Form.stypeFullName.IsReadOnly = true;
            Form.Currency.IsReadOnly = true;
            // The currency comes from the page parameters, and the box is read-only so the query
            // stays bound to that currency.
            Form.Currency.Value = PageParams.GetValue<string>("cid");
            Form.Currency.Text = PageParams.GetValue<string>("fullname");
            // The multi-select column keyed "indexcheck" gets a pair of handlers. They bracket a
            // select-all so the per-row handler doChkChecked is detached while every row flips.
            var column = Form.grid.FindColumn("indexcheck") as MultiSelectColumn;
            column.AfterToggleSelectAll += new EventHandler<MultiSelectColumnAfterToggleSelectAllEventArgs>(column_AfterToggleSelectAll);
            column.BeforeToggleSelectAll += new EventHandler<MultiSelectColumnBeforeToggleSelectAllEventArgs>(column_BeforeToggleSelectAll);
        }

        /// <summary>
        /// Detaches doChkChecked before a select-all toggles all rows. Otherwise each row change
        /// would edit strBillIds and refresh gridptype once per row.
        /// </summary>
        public void column_BeforeToggleSelectAll(object sender, MultiSelectColumnBeforeToggleSelectAllEventArgs e)
        {
            ((sender as MultiSelectColumn)).Change -= new EventHandler<ColumnChangeEventArgs>(doChkChecked);
        }

        /// <summary>
        /// Rebuilds strBillIds in one pass from the rows now selected, refreshes gridptype once,
        /// then reattaches doChkChecked. For example, selected rows with billnumberid 5 and 7 give
        /// "5,7". No selection gives "".
        /// </summary>
        public void column_AfterToggleSelectAll(object sender, MultiSelectColumnAfterToggleSelectAllEventArgs e)
        {
            System.Text.StringBuilder builder = new System.Text.StringBuilder();
            IList items = Form.grid.SelectedItems;
            foreach (IHashObject item in items)
            {
                // The builder is empty only before the first id, so the comma goes between ids and
                // never leads.
                if (builder.ToString() == "")
                {
                    builder.Append(item.GetValue<string>("billnumberid"));
                }
                else
                {
                    builder.Append("," + item.GetValue<string>("billnumberid"));
                }
            }
            strBillIds = builder.ToString();

            HashObject dic = new HashObject();
            dic.Add("nbillId", strBillIds);
            dic.Add("loadcomplete", Form.loadcomplete.IsChecked ? "1" : "0");
            Form.gridptype.Pager.Refresh(dic, () =>
            {
                // For billType 300, 301 or 313 every loaded item row is pre-selected once the
                // refresh completes. This is the same rule as in doChkChecked.
                if (Form.PageParams.ContainsKey("billType") && (Form.PageParams.GetValue<string>("billType", "").Equals("300") || Form.PageParams.GetValue<string>("billType", "").Equals("301") || Form.PageParams.GetValue<string>("billType", "").Equals("313")))
                {
                    Form.gridptype.SelectAll();
                }
            });

            ((sender as MultiSelectColumn)).Change += new EventHandler<ColumnChangeEventArgs>(doChkChecked);
        }

        /// <summary>
        /// Runs the bill query. It stops with an alert when either date is empty. Otherwise it
        /// sends every filter box as a named parameter to grid's pager.
        /// </summary>
        public void doQuery(object sender, EventArgs e)
        {
            LoadOrderBillForm form = Form;
            if (UIUtils.CheckAlert(form.startDate.Value == null, "起始日期不能为空！")) return;
            if (UIUtils.CheckAlert(form.endDate.Value == null, "截至日期不能为空！")) return;
            HashObject dic = new HashObject();
            dic.Add("startDate", form.startDate.Value);
            dic.Add("endDate", form.endDate.Value);
            dic.Add("orderState", form.orderState.Value);
            dic.Add("reachDate", form.reachDate.Value);
            dic.Add("kTypeId", form.ktypeFullName.Value);
            dic.Add("STypeId", form.stypeFullName.Value);
            dic.Add("dealbtypeid", form.btypeFullName.Value);
            dic.Add("eTypeId", form.etypeFullName.Value);
            dic.Add("billcode", form.billcode.Text);
            dic.Add("pTypeId", form.ptypeFullName.Value);
            dic.Add("explain", form.explain.Text);
            dic.Add("comment", form.comment.Text);
            dic.Add("cid", form.Currency.Value);
            dic.Add("areatypeid", form.areatypeid.Value);
            dic.Add("checketypeid", form.checkeFullName.Value);
            dic.Add("loadcomplete", form.loadcomplete.IsChecked ? 1 : 0);
            // The bill list is reloaded, so the ticked-id string and the item grid are reset.
            // Items from bills no longer checked must not remain.
            form.grid.Pager.Refresh(dic);
            strBillIds = "";
            form.gridptype.DataSource = null;
        }

        /// <summary>
        /// Validates the chosen items before handing them to doFormOK. When oldbilltype is 400 or
        /// 402, any selected item whose isservice is "1" fails CheckError.
        /// </summary>
        public void doPtypeConfirm(object sender, EventArgs e)
        {
            LoadOrderBillForm form = Form;

            IList listBill = form.grid.SelectedItems;
            IList items = form.gridptype.SelectedItems;

            if (Form.oldbilltype.Value.ToString().Equals("400")
                || Form.oldbilltype.Value.ToString().Equals("402"))
            {
                foreach (IHashObject item in items)
                {
                    if (item != null && item.Count > 0)
                    {
                        UIUtils.CheckError(item.GetValue<string>("isservice", "0").Equals("1"), "服务类商品不能调入，请重试！");
                    }
                }
            }
            // An empty item selection fails here, before the diff checks, which read items[0].
            UIUtils.CheckError(items.Count == 0, "没有选择商品！");
            // A non-empty message is shown as a confirmation, and doFormOK then runs only from its
            // OK callback. An empty message goes straight to doFormOK.
            var diffMsg = checkDiffInfo(listBill, items);
            if (!string.IsNullOrEmpty(diffMsg))
            {
                //弹出是否继续调入单据或选中新的订单调入
                MessageBoxConfirm.ConfirmOk(diffMsg, delegate { doFormOK(listBill, items); });
            }
            else
            {
                doFormOK(listBill, items);
            }
        }

        /// <summary>
        /// Groups the selected items by bill. For each selected bill it scans all items with a
        /// matching billnumberid and appends that item's orderid, pindexid, lanvatotypeid and
        /// lanvatofullname to comma lists. Example: bill 12 with items whose orderids are 5 and 7
        /// yields orderids "5,7".
        /// </summary>
        private void doFormOK(IList listBill, IList items)
        {
            LoadOrderBillForm form = Form;

            IList jsonStr = new HashObjectList();
            for (int i = 0; i < listBill.Count; i++)
            {
                // Each accumulator starts empty and gets "," plus a value per match, so each ends
                // with one leading comma per the loop.
                string orderIds = "";
                string billnumberid = "";
                string pIndexIds = "", brandIds = "", brandNames = "";

                for (int j = 0, count = items.Count; j < count; j++)
                {
                    if ((listBill[i] as IHashObject).GetValue<string>("billnumberid") == (items[j] as IHashObject).GetValue<string>("billnumberid"))
                    {
                        orderIds = orderIds + "," + Convert.ToString((items[j] as HashObject)["orderid"]);
                        pIndexIds = pIndexIds + "," + Convert.ToString((items[j] as HashObject)["pindexid"]);
                        brandIds = brandIds + "," + Convert.ToString((items[j] as HashObject)["lanvatotypeid"]);
                        brandNames = brandNames + "," + Convert.ToString((items[j] as HashObject)["lanvatofullname"]);
                        billnumberid = (items[j] as IHashObject).GetValue<string>("billnumberid");
                    }
                }
                // billnumberid is set only inside a match, so bills with no selected item add no
                // entry. This also keeps Substring(1, …) from running on an empty orderIds.
                if (!String.IsNullOrEmpty(billnumberid))
                {
                    int length = orderIds.Length;
                    // Only orderids has its leading comma stripped, giving "5,7". The pindexids,
                    // lanvatotypeid and lanvatofullname lists are returned with the leading comma
                    // kept.
                    orderIds = orderIds.Substring(1, length - 1);
                    // 创建订单存储对象
                    HashObject json = new HashObject();
                    json.Add("billnumberid", billnumberid);
                    json.Add("orderids", orderIds);
                    json.Add("pindexids", pIndexIds);
                    json.Add("lanvatotypeid", brandIds);
                    json.Add("lanvatofullname", brandNames);
                    jsonStr.Add(json);
                }
            }

            // ReturnData is assigned before form.DoOk so it is already filled when the form
            // completes.
            ReturnData = jsonStr;

            form.DoOk();
        }

        //检查订单的信息是否不同。
        private string checkDiffInfo(IList BillList, IList ItemList)
        {
            bool isDiffDealBtype = checkDiffDealBtype(ItemList);
            bool isDiffBtype = checkDiffBtype(ItemList);
            bool isDiffVipCard = checkDiffVipCard(BillList);
            int msgNums = 0;
            string msg = "所选订单存在以下信息不一致的情况：\n";

            if (msgNums != 0)
                msg += "是否继续调入订单？";
            else
                msg = "";
            return msg;
        }

        /// <summary>
        /// Reports whether the bills carry more than one distinct positive vipcardid. Missing or
        /// non-positive ids are ignored. The first positive id is remembered, and a later different
        /// one sets the sentinel -999 and stops. Example: 3, 0, 3 gives false. 3, 4 gives true.
        /// </summary>
        private bool checkDiffVipCard(IList BillList)
        {
            int vipcardid = -1;
            foreach (IHashObject obj in BillList)
            {
                if (vipcardid == -1 && obj.GetValue<int>("vipcardid", -1) > 0)
                {
                    vipcardid = obj.GetValue<int>("vipcardid");
                }
                else if (obj.GetValue<int>("vipcardid", -1) > 0 && obj.GetValue<int>("vipcardid", -1) != vipcardid)
                {
                    vipcardid = -999;
                    break;
                }
            }
            return vipcardid == -999;
        }

        //检查往来单位是否一致
        private bool checkDiffDealBtype(IList items)
        {
            // Every item is compared with the first. One item therefore gives false, and the first
            // mismatch ends the loop. String != in C# compares by value, and two nulls count as
            // equal.
            string ctrlBtypeid = (items[0] as IHashObject).GetValue<string>("dealbtypeid");
            bool isDiffbtypeid = false;
            for (int i = 1; i < items.Count; i++)
            {
                if (ctrlBtypeid != (items[i] as IHashObject).GetValue<string>("dealbtypeid"))
                {
                    isDiffbtypeid = true;
                    break;
                }
            }
            return isDiffbtypeid;
        }

        //检查客户属性是否一致
        private bool checkDiffBtype(IList items)
        {
            // Same first-item comparison as checkDiffDealBtype, applied to btypeid.
            string ctrltid = (items[0] as IHashObject).GetValue<string>("btypeid");
            bool isDifftid = false;
            for (int i = 1; i < items.Count; i++)
            {
                if (ctrltid != (items[i] as IHashObject).GetValue<string>("btypeid"))
                {
                    isDifftid = true;
                    break;
                }
            }
            return isDifftid;
        }

        /// <summary>
        /// Fills the stype box from the server context when the page loads. When oldbilltype is
        /// 144, employee, stock, unit and currency are also prefilled from the page parameters,
        /// which overrides the currency set in Initialize.
        /// </summary>
        public void doLoaded(object sender, EventArgs e)
        {
            Form.stypeFullName.Value = ((GamlContext)ServerContext)["stypeid"];
            Form.stypeFullName.Text = (((GamlContext)ServerContext)["sfullname"]).ToString();

            if (PageParams.ContainsKey("oldbilltype") && PageParams.GetValue<int>("oldbilltype").Equals(144))
            {
                Form.etypeFullName.Value = PageParams.GetValue<string>("etypeid");
                Form.etypeFullName.Text = PageParams.GetValue<string>("efullname");
                Form.ktypeFullName.Value = PageParams.GetValue<string>("ktypeid");
                Form.ktypeFullName.Text = PageParams.GetValue<string>("kfullname");
                Form.btypeFullName.Value = PageParams.GetValue<string>("btypeid");
                Form.btypeFullName.Text = PageParams.GetValue<string>("bfullname");
                Form.Currency.Value = PageParams.GetValue<string>("cid");
                Form.Currency.Text = PageParams.GetValue<string>("cidname");
            }
            
        }

        /// <summary>
        /// Colours the UseMark cell from the row's usemark text. The first two listed values show
        /// red, the next two blue, and any other value, including a missing one, black.
        /// </summary>
        public void doCellRendering(object sender, DataGridCellRenderingEventArgs e)
        {
            var row = e.RowData as HashObject;
            if (e.Column.ColumnName == "UseMark")
            {
                string mark = row.GetValue<string>("usemark", "");
                e.TextColor = (mark == "未引用" || mark == "未采购") ? "red" : ((mark == "已引用未完成" || mark == "已采购未完成") ? "blue" : "black");
            }
        }

        /// <summary>
        /// Opens the selected bill in the audit bill viewer. It does nothing when no row is
        /// selected or the row's billtype is 0.
        /// </summary>
        public void doShowBill(object sender, EventArgs e)
        {
            IHashObject row = Form.grid.SelectedRowData;
            if (row == null)
                return;
            if (row.GetValue<int>("billtype") == 0)
                return;
            new ShowBillTraveler(EShowBillModel.AuditBill).ShowBill(Form.grid, 0);
        }

        public LoadOrderBillAction(LoadOrderBillForm form) : base(form) { }

        public LoadOrderBillAction()
        {
        }

        protected override LoadOrderBillForm CreateForm()
        {
            return GamlReader.LoadForm<LoadOrderBillForm>("Common/LoadOrderBill.gaml");
        }

        /// <summary>
        /// Page index and page size seen on the previous SelectAll call. They start at -1 so the
        /// first call never counts as a repeat.
        /// </summary>
        private int lastpager = -1;
        private int lastpagesize = -1;

        /// <summary>
        /// Keeps strBillIds in step when a single bill row is ticked or unticked, then reloads
        /// gridptype for the new set. While gridptype is still loading, the change is rolled back
        /// to its old value so the id list and item grid cannot diverge.
        /// </summary>
        public void doChkChecked(object sender, ColumnChangeEventArgs e)
        {
            if (Form.gridptype.Pager.IsLoading)
            {
                e.Value = e.OldValue;
                return;
            }
            int i = 0;
            string Oldstrid = "";
            IHashObject row = (IHashObject)(object)e.RowData;
            if (row == null) return;
            // Ticking appends the row's billnumberid, with a comma only when the string already
            // has ids.
            if (row.GetValue<bool>("indexcheck"))
            {
                if (strBillIds != "") strBillIds = strBillIds + "," + row["billnumberid"].ToString(); else strBillIds = row["billnumberid"].ToString();
            }
            else
            {
                // Unticking rebuilds the string without this id. Empty parts are skipped, and
                // every copy of the id is dropped. Example: "5,7,9" minus 7 gives "5,9". Removing
                // the only id gives "".
                string[] sArray = strBillIds.Split(',');
                for (i = 0; i < sArray.Length; i++)
                {
                    if (sArray[i] != "")
                    {
                        if (sArray[i] != row["billnumberid"].ToString())
                        {
                            if (Oldstrid != "")
                            {
                                Oldstrid = Oldstrid + "," + sArray[i];
                            }
                            else
                            {
                                Oldstrid = sArray[i];
                            }
                        }
                    }
                }
                strBillIds = Oldstrid;
            }
            HashObject json = new HashObject();
            json.Add("nbillId", strBillIds);
            json.Add("loadcomplete", Form.loadcomplete.IsChecked ? "1" : "0");
            // The showServicePtype page parameter is passed through when present. Otherwise "1" is
            // sent.
            if (PageParams.ContainsKey("showServicePtype"))
            {
                json["showServicePtype"] = PageParams.GetValue<string>("showServicePtype", "");
            }
            else
            {
                json.Add("showServicePtype", "1");
            }

            Form.gridptype.Pager.Refresh(json, () =>
            {
                if (Form.PageParams.ContainsKey("billType") && (Form.PageParams.GetValue<string>("billType", "").Equals("300") || Form.PageParams.GetValue<string>("billType", "").Equals("301") || Form.PageParams.GetValue<string>("billType", "").Equals("313")))
                {
                    Form.gridptype.SelectAll();
                }
            });
        }

        /// <summary>
        /// Refreshes gridptype after a grid-level select-all. When the page index and size match
        /// the previous call, the same page is being toggled again, so the bill filter is sent
        /// empty and strBillIds is cleared. On a new page nbillId is left out of the request.
        /// </summary>
        public void SelectAll(object sender, EventArgs e)
        {
            try
            {
                HashObject json = new HashObject();
                if (Form.grid.Pager.PageIndex == lastpager && lastpagesize == Form.grid.Pager.PageSize)
                {
                    json["nbillId"] = "";
                    strBillIds = "";
                }
                lastpagesize = Form.grid.Pager.PageSize;
                lastpager = Form.grid.Pager.PageIndex;
                json.Add("loadcomplete", Form.loadcomplete.IsChecked ? "1" : "0");
                Form.gridptype.Pager.Refresh(json);
            }
            catch { }
        }
    }

    public class KtypeColumnSelectorAction : PageAction<KtypeColumnSelectorForm, KtypeColumnSelectorServiceProxy>, QP.QPSelector.IQP_Selector_Action, IXWBaseInfoSelectorPage, IBaseInfoSelectorPage
    {
        private IList ReturnRowData;
        /// <summary>
        /// isMult page parameter: true returns every checked row, false returns one row.
        /// </summary>
        private bool IsMult = false;
        /// <summary>
        /// Backs HasSearched. It is set when a filter is applied or one is passed in through the
        /// page parameters.
        /// </summary>
        private bool flag;
        /// <summary>
        /// Records the form's original btnAdd visibility before permissions change it. doFilter
        /// only toggles btnAdd when this was true.
        /// </summary>
        private bool btnAddVisible = true;
        public IList GetReturnRowData() { return ReturnRowData; }
        public override void Initialize()
        {
            base.Initialize();
            ReturnRowData = null;
            IsMult = PageParams.GetValue<bool>("isMult");
            if (IsMult) { Form.Title = "【仓库线性选择表】"; } else { Form.Title = "【仓库树型选择表】"; }
            btnAddVisible = Form.btnAdd.IsVisible;
            // The add button and its spacer show only when both stock permission flags are set.
            Form.btnAdd.IsVisible = Limit.LIMIT_STOCK_BASE && Limit.LIMIT_STOCK_BASE_ADDNEW;
            Form.AddKtypeHSpace.IsVisible = Limit.LIMIT_STOCK_BASE && Limit.LIMIT_STOCK_BASE_ADDNEW;
            // Pre and Next stay hidden when the page opens with a filter parameter.
            Form.btnPre.IsVisible = string.IsNullOrEmpty(Convert.ToString(PageParams.GetValue<string>("filter")));
            Form.btnNext.IsVisible = string.IsNullOrEmpty(Convert.ToString(PageParams.GetValue<string>("filter")));
        }

        public void doBtnSelectClick(object sender, EventArgs e)
        {
            doRowDblClick(sender, e);
        }

        /// <summary>
        /// In multi mode, ticking a row is cancelled with a message once more than 50 rows are in
        /// SequenceSelectedItems. Unticking is never blocked.
        /// </summary>
        public void doCheckSelect(object sender, ColumnChangeEventArgs e)
        {
            if ((bool)e.Value && IsMult)
            {
                DataGrid grid = Form.grid;
                IList selectedItems = grid.SequenceSelectedItems;
                if (selectedItems.Count > 50)
                {
                    Galbenia.Windows.Common.MessageBox.Show("只能选择最多50条记录");
                    e.Cancel = true;
                }
            }
        }

        /// <summary>
        /// Shared by double-click, Enter and the select button. In multi mode the checked rows are
        /// returned, and nothing happens when none are checked. In single mode a row with positive
        /// sonnum triggers btnNext instead of returning. Any other row is added to ReturnRowData,
        /// created on first use, and the form closes.
        /// </summary>
        public void doRowDblClick(object sender, EventArgs e)
        {
            if (IsMult == true)
            {
                if (Form.grid.SequenceSelectedItems != null && Form.grid.SequenceSelectedItems.Count > 0)
                {
                    ReturnRowData = Form.grid.SequenceSelectedItems;
                    Form.DoOk();
                }
            }
            else
            {


                IHashObject row = Form.grid.SelectedRowData;
                if (row == null)
                {
                    // With no selected row, any earlier result is discarded and the form stays
                    // open.
                    ReturnRowData = null;
                }
                else if (row.GetValue<int>("sonnum") > 0)
                {
                    Form.btnNext.DoClick();
                }
                else
                {
                    if (ReturnRowData == null)
                    {
                        ReturnRowData = new HashObjectList();
                    }
                    ReturnRowData.Add(row);
                    Form.DoOk();
                }
            }
        }

        public void doRowEnterPress(object sender, System.ComponentModel.CancelEventArgs e)
        {
            doRowDblClick(sender, e);
        }

        public void doAddKtype(object sender, EventArgs e)
        {
            CarpaClient.Base.BaseUtilsClient.doAddBaseInfo(this.Form, Form.grid.SelectedRowData, "Stock");
        }

        /// <summary>
        /// Applies the filter text to the whole list, since parid is blanked. Pre and Next are
        /// hidden while a filter is non-empty. HasSearched becomes true even when the filter is
        /// empty.
        /// </summary>
        public void doFilter(object sender, EventArgs e)
        {
            string filter = Convert.ToString(Form.filter.Value);
            Form.btnNext.IsVisible = Form.btnPre.IsVisible = string.IsNullOrEmpty(filter);
            if (btnAddVisible) Form.btnAdd.IsVisible = string.IsNullOrEmpty(filter);
            IHashObject param = new HashObject();
            param["parid"] = string.Empty;
            param["filter"] = filter;
            Form.grid.Pager.Refresh(param);
            this.flag = true;
        }
        public bool HasSearched
        {
            get
            {
                return this.flag;
            }
        }
        public XWGrid XWGrid
        {
            get
            {
                return this.Form.grid;
            }
        }
        public string ParentIdParam
        {
            get
            {
                return this.Form.grid.ParentIdParam;
            }
        }
        public string TypeName
        {
            get
            {
                return "ktypecolumn";
            }
        }
        /// <summary>
        /// A filter passed in through the page parameters counts as a search from the start.
        /// </summary>
        public void onLoading(object sender, EventArgs e)
        {
            this.flag = !string.IsNullOrEmpty(Convert.ToString(PageParams.GetValue<string>("filter")));
        }
        public KtypeColumnSelectorAction(KtypeColumnSelectorForm form)
            : base(form)
        {
        }
        public KtypeColumnSelectorAction()
        {
        }
        protected override KtypeColumnSelectorForm CreateForm()
        {
            return GamlReader.LoadForm<KtypeColumnSelectorForm>("Common/KtypeColumnSelector.gaml");
        }
    }

    public class DtypeSelectorAction : PageAction<DtypeSelectorForm, DtypeSelectorServiceProxy>, IXWBaseInfoSelectorPage, IBaseInfoSelectorPage
    {
        /// <summary>
        /// The single row picked by doRowDblClick. It stays unset when the form closes without a
        /// pick.
        /// </summary>
        public IHashObject ReturnRowData { get; set; }

        private bool flag;
        private bool btnAddVisible = true;

        public override void Initialize()
        {
            base.Initialize();
            // A FilterStr page parameter hides Pre and Next and marks the page as already
            // searched.
            string filter = PageParams.GetValue<string>("FilterStr");
            bool isShowOuthType = string.IsNullOrEmpty(filter);
            Form.btnPre.IsVisible = isShowOuthType;
            Form.btnNext.IsVisible = isShowOuthType;
            bool isVisible = Limit.LIMIT_DEPARTMENT_BASE_ADDNEW;
            Form.btnAdd.IsVisible = isVisible;
            Form.HSpacerAdd.IsVisible = isVisible;
            // Captured after the department add permission is applied, so doFilter can only show
            // btnAdd when that permission allows it.
            btnAddVisible = Form.btnAdd.IsVisible;
            flag = !isShowOuthType;
        }

        /// <summary>
        /// A row with positive sonnum triggers btnNext. Any other row becomes ReturnRowData and
        /// closes the form. With no selected row nothing happens.
        /// </summary>
        public void doRowDblClick(object sender, EventArgs e)
        {
            IHashObject row = Form.grid.SelectedRowData;
            if (row == null)
            {
                return;
            }

            if (row.GetValue<int>("sonnum") > 0)
            {
                Form.btnNext.DoClick();
            }
            else
            {
                ReturnRowData = row;
                Form.DoOk();
            }
        }

        public void doBtnSelectClick(object sender, EventArgs e)
        {
            doRowDblClick(sender, e);
        }

        public void doAddDtype(object sender, EventArgs e)
        {
            CarpaClient.Base.BaseUtilsClient.doAddBaseInfo(this.Form, Form.grid.SelectedRowData, "Dept");
        }

        /// <summary>
        /// Like the stock picker's filter, except an empty filter also calls ClearLayer on the grid
        /// before the reload.
        /// </summary>
        public void doFilter(object sender, EventArgs e)
        {
            string filter = Convert.ToString(Form.filter.Value);
            Form.btnNext.IsVisible = Form.btnPre.IsVisible = string.IsNullOrEmpty(filter);
            if (btnAddVisible) Form.btnAdd.IsVisible = string.IsNullOrEmpty(filter);
            if (string.IsNullOrEmpty(filter)) Form.grid.ClearLayer();
            IHashObject param = new HashObject();
            param["parid"] = string.Empty;
            param["filter"] = filter;
            Form.grid.Pager.Refresh(param);
            this.flag = true;
        }

        public bool HasSearched
        {
            get
            {
                return this.flag;
            }
        }
        public XWGrid XWGrid
        {
            get
            {
                return this.Form.grid;
            }
        }
        public string ParentIdParam
        {
            get
            {
                return this.Form.grid.ParentIdParam;
            }
        }
        public string TypeName
        {
            get
            {
                return "dtype";
            }
        }
        public DtypeSelectorAction(DtypeSelectorForm form)
            : base(form)
        {
        }
        public DtypeSelectorAction()
        {
        }
        protected override DtypeSelectorForm CreateForm()
        {
            return GamlReader.LoadForm<DtypeSelectorForm>("Common/DtypeSelector.gaml");
        }
    }


}
