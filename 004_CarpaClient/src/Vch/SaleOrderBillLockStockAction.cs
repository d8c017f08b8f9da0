/*
 * Drives a form that locks and unlocks stock for sale order lines. The upper grid (ordergrid)
 * shows the order lines cached in billData. The lower grid (lockgrid) shows the lock rows of the
 * selected line, looked up in lockDetials under the key "b{billnumberid}_i{orderid}". Initialize
 * reads both caches from ServerContext, and DoLoadOrder reloads them from the service after each
 * lock or unlock. Ticking an order line pre-fills its lock rows, and editing lock rows sums back
 * into the line's locknumber. GetLockData checks the ticked lines and packs them for
 * Service.DoLock, where the isLock flag separates locking from unlocking.
 */
using System;
using SelneFen.Vch.Model;
using System.Collections;
using System.Collections.Generic;

using Carpa.Collections;
using Galbenia.Windows;
using Galbenia.Windows.Gaml;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;

using CarpaClient.Vch.Model;

using CarpaServer;
using CarpaServer.Vch.Proxy;
using Galbenia.Web.Ajax;

namespace CarpaClient.Vch
{
    public class SaleOrderBillLockStockAction : PageAction<SaleOrderBillLockStockForm, SaleOrderBillLockStockServiceProxy>
    {
        //缓存订单数据
        private IList billData = null;
        //缓存订单锁库数据
        private IDictionary lockDetials = null;
        //传至后台订单ID，用于查询单据数据
        private string billnumberids = string.Empty;
        //勾选全部
        private bool isSelectedAll = false;
        public SaleOrderBillLockStockAction(SaleOrderBillLockStockForm form) : base(form) { }
        public SaleOrderBillLockStockAction() { }
        protected override SaleOrderBillLockStockForm CreateForm()
        {
            return GamlReader.LoadForm<SaleOrderBillLockStockForm>("Vch/SaleOrderBillLockStock.gaml");
        }
        public override void Initialize()
        {
            billData = (IList)ServerContext["SaleOrderDataSource"];
            lockDetials = (IDictionary)ServerContext["LockNumberDetils"];
            billnumberids = ((object)ServerContext["billnumberids"]).ToString();
            MultiSelectColumn multicloumn = Form.ordergrid.FindColumn("selected") as MultiSelectColumn;
            // The before-handler raises isSelectedAll so that OrderChooseDeal skips its per-line
            // confirmation while a bulk toggle is applied. The after-handler then processes the
            // rows and clears the flag.
            multicloumn.BeforeToggleSelectAll += new EventHandler<MultiSelectColumnBeforeToggleSelectAllEventArgs>(column_BeforeToggleSelectAll);
            multicloumn.AfterToggleSelectAll += new EventHandler<MultiSelectColumnAfterToggleSelectAllEventArgs>(column_AfterToggleSelectAll);
            if (AppUtilsClient.produceName.Equals("V1"))
            {
                Form.Lock.IsVisible = false;
                Form.Clear.IsVisible = false;
            }
        }
        //订单加载数据
        public void DoLoadOrder(object sender, EventArgs e)
        {
            // The current lock-state filter goes to the service. The callback replaces both caches
            // before DoLoadData refreshes the upper grid, so the grid shows new data only once the
            // reply arrives.
            string lockState =((object)Form.LockState.Value).ToString();
            Service.LoadOrderData(billnumberids, lockState, result =>
            {
                billData = (IList)result["SaleOrderDataSource"];
                lockDetials = (IDictionary)result["LockNumberDetils"];
                DoLoadData(sender, e);
            });
        }
        //是否选择勾选全部
        public void column_BeforeToggleSelectAll(object sender, MultiSelectColumnBeforeToggleSelectAllEventArgs e)
        {
            isSelectedAll = true;
        }
        public void SetShowCostPrice(object sender, EventArgs e)
        {
            // Without cost-price permission, the cost column stays in the lock grid but is shown
            // as "****".
            if (!Limit.LIMIT_CHECKCOSTPRICE)
            {
                Form.lockgrid.Columns["goodscostprice"].ReplaceText = "****";
            }
        }
        //左表体勾选后触发事件
        public void column_AfterToggleSelectAll(object sender, MultiSelectColumnAfterToggleSelectAllEventArgs e)
        {
            if (e.IsSelectAll)
            {
                // On select-all, each line runs through the same auto-fill as a single click. The
                // upper grid is refreshed once afterwards rather than per line.
                foreach (var obj in billData)
                {
                    IHashObject orderDetial = (IHashObject)obj;
                    string orderid = orderDetial.GetValue<string>("orderid", string.Empty);
                    string billnumberid = orderDetial.GetValue<string>("billnumberid", string.Empty);
                    IList lockData = GetLockDataByID(billnumberid, orderid);
                    OrderChooseDeal(orderDetial, lockData);
                }
                Form.ordergrid.Refresh(billData);
            }
            else
            {
                string confirmMess = "取消勾选将把相应锁库信息重置为原始状态，请确认!";
                MessageBox.Confirm(confirmMess, result =>//取消全部勾选
                {
                    // The selected row index is captured before any refresh so the selection can
                    // be put back. On confirm, it is restored at once and again after the server
                    // reload replaces billData and lockDetials, which discards local edits. On
                    // cancel, every line is re-ticked instead.
                    int orderIndex = Form.ordergrid.SelectedRowIndex;
                    if (result)
                    {
                        string lockState = ((object)Form.LockState.Value).ToString();
                        Service.LoadOrderData(billnumberids, lockState, orderResult =>
                        {
                            billData = (IList)orderResult["SaleOrderDataSource"];
                            lockDetials = (IDictionary)orderResult["LockNumberDetils"];
                            Form.ordergrid.Refresh(billData);
                            Form.ordergrid.SetSelectedRowIndex(orderIndex, true);
                        });
                        Form.ordergrid.SetSelectedRowIndex(orderIndex, true);
                    }
                    else
                    {
                        foreach (var obj in billData)
                        {
                            IHashObject orderDetial = (IHashObject)obj;
                            orderDetial["selected"] = true;
                        }
                        Form.ordergrid.Refresh(billData);
                        Form.ordergrid.SetSelectedRowIndex(orderIndex, true);
                    }
                });
            }
            isSelectedAll = false;
        }
        //锁库事件
        public void DoLock(object sender, EventArgs e)
        {
            // Locking is refused when the system allows negative stock. orderType "0" is checked
            // against the sale-order lock permission, and any other value against the
            // combination-product one.
            UIUtils.CheckError(SysData.AllowNegativeStock, "系统允许负库存，不能使用订单锁库功能！");
            if ((((object)ServerContext["orderType"]).ToString() == "0"))
            {
                UIUtils.CheckError(!Limit.LIMT_SALEORDER_GOODSSTOCKS_FROZE_CHECK, "系统未启用销售订单锁库功能，不能使用订单锁库功能！");
            }
            else
            {
                UIUtils.CheckError(!Limit.LIMIT_COMBINATION_PRODUCT_SETSALEORDERBILL_FROZE_CHECK, "系统未启用销售订单锁库功能，不能使用订单锁库功能！"); 
            }
            // GetLockData(true) runs all quantity checks before anything is sent. After the
            // service call, the form reloads so the grids show the saved lock state.
            IHashObject billDatas = GetLockData(true);
            billDatas["isLock"] = true;
            Service.DoLock(billDatas);
            MessageBox.Show("订单锁库成功！");
            DoLoadOrder(sender, e);
        }
        private IHashObject GetLockData(bool isLock)
        {
            // The loop index i counts every order line, including unticked ones it skips, so i is
            // the line's row index in the upper grid. Messages report it 1-based.
            if (billData == null) { return null; }
            IHashObject lockResult = new HashObject();
            IList orderDatas = new HashObjectList();
            IDictionary lockDatas = new Dictionary<string, IList>();
            int i = 0;
            foreach (object order in billData)
            {
                IHashObject orderDetial = (IHashObject)order;
                IList datas = new HashObjectList();
                bool selected = orderDetial.GetValue<bool>("selected", false);
                if (!selected)
                {
                    i++;
                    continue;
                }
                decimal locknumber = orderDetial.GetValue<decimal>("locknumber", 0);
                decimal unfilledqty = orderDetial.GetValue<decimal>("unfilledqty", 0);
                string orderid = orderDetial.GetValue<string>("orderid", string.Empty);
                string billnumberid = orderDetial.GetValue<string>("billnumberid", string.Empty);
                IList lockData = GetLockDataByID(billnumberid, orderid);
                // For example, a locknumber of 10 against an unfilledqty of 8 fails. Before the
                // error, the offending line is selected and its lock rows are shown.
                if (isLock && (locknumber > unfilledqty))
                {
                    Form.ordergrid.SetSelectedRowIndex(i, false);
                    Form.lockgrid.Refresh(lockData);
                    UIUtils.CheckError(true, string.Format("上表体第{0}行，商品锁定基本数量不能大于商品未发货基本数量", i + 1));
                }
                // This sum of the ticked lock rows' locknumber must equal the line's locknumber,
                // as checked after the loop.
                decimal selectNumbers = 0;//在表体中能勾选到的数量
                if (isLock && lockData != null)
                {
                    // j advances only for ticked lock rows, so it counts position among the ticked
                    // rows.
                    int j = 0;
                    foreach (object obj in lockData)
                    {
                        IHashObject lockDetial = (IHashObject)obj;
                        bool selectedItem = lockDetial.GetValue<bool>("selected", false);
                        if (!selectedItem) { continue; }
                        decimal accountqty = lockDetial.GetValue<decimal>("accountqty", 0);
                        decimal lockednumber = lockDetial.GetValue<decimal>("lockednumber", 0);
                        decimal locknumbers = lockDetial.GetValue<decimal>("locknumber", 0);
                        // Each ticked lock row is stamped before sending. It receives a serialized
                        // MLockStockInfo holding the 1-based line and row positions and both ids,
                        // plus the ids themselves and the current user id as etypeid.
                        MLockStockInfo lockStockInfo = new MLockStockInfo(i + 1, j + 1, billnumberid, orderid);
                        lockDetial["lockinfo"] = JavaScriptSerializer.CreateInstance().Serialize(lockStockInfo);
                        lockDetial["billnumberid"] = billnumberid;
                        lockDetial["orderid"] = orderid;
                        lockDetial["etypeid"] = UserInfo.UserID;
                        UIUtils.CheckError(locknumbers <= 0, string.Format("下表体第{0}行，商品锁定基本数量不能小于等于0", j + 1));
                        // The amount still free to lock is accountqty - lockednumber. For example,
                        // with 20 - 15 = 5 free, asking to lock 6 fails.
                        if (accountqty - lockednumber < locknumbers && isLock)
                        {
                            Form.ordergrid.SetSelectedRowIndex(i, false);
                            Form.lockgrid.Refresh(lockData);
                            Form.lockgrid.SetSelectedRowIndex(j, false);
                            UIUtils.CheckError(true, string.Format("下表体第{0}行，商品锁定基本数量不能大于商品未锁定基本数量", j + 1));
                        }
                        if (selectedItem)
                        {
                            datas.Add(lockDetial);
                            selectNumbers = selectNumbers + locknumbers;
                        }
                        j++;
                    }
                    // For example, a line locknumber of 10 with ticked rows of 4 and 5 sums to 9
                    // and fails. A common cause is a lock row left unticked.
                    if (isLock && selectNumbers != locknumber)
                    {
                        Form.ordergrid.SetSelectedRowIndex(i, false);
                        Form.lockgrid.Refresh(lockData);
                        UIUtils.CheckError(true, string.Format("上表体第{0}行，商品锁定基本数量与下表体锁定数量和不一致\n有可能是下表体未勾选锁库记录导致的，请核实后再执行锁库操作！", i + 1));
                    }
                }
                // When unlocking, lock rows are not read, so each ticked line is sent with an
                // empty list. Dictionary.Add throws if two ticked lines produce the same key.
                lockDatas.Add(string.Format("b{0}_i{1}", billnumberid, orderid), datas);
                orderDatas.Add(orderDetial);
                i++;
            }
            lockResult["orderDatas"] = orderDatas;
            lockResult["lockDatas"] = lockDatas;
            return lockResult;
        }
        public void DoClear(object sender, EventArgs e)
        {
            // This sends the same payload shape with isLock false, so the service unlocks the
            // ticked lines. The local billData hides the field of the same name.
            IHashObject billData = GetLockData(false);
            billData["isLock"] = false;
            Service.DoLock(billData);
            MessageBox.Show("订单解锁成功！");
            DoLoadOrder(sender, e);
        }
        //订单列表选中刷新子表锁库信息
        public void DoOrderChoose(object sender, EventArgs e)
        {
            IHashObject orderDetial = Form.ordergrid.SelectedRowData;
            if (orderDetial == null) { return; }
            string orderid = orderDetial.GetValue<string>("orderid", string.Empty);
            string billnumberid = orderDetial.GetValue<string>("billnumberid", string.Empty);
            IList lockData = GetLockDataByID(billnumberid, orderid);
            // OrderChooseDeal may fill in lock rows, and the line is then written back to the
            // grid. The lock rows' tick column is made editable only if the line is ticked.
            OrderChooseDeal(orderDetial, lockData);
            Form.ordergrid.ModifySelectedRowData(orderDetial);
            SetLockIsReadOnly();
            // An unticked line has all its lock rows unticked before they are shown.
            if (!orderDetial.GetValue<bool>("selected", false))//订单锁库信息取消勾选订单锁库信息行
            {
                foreach (IHashObject obj in lockData)
                {
                    obj["selected"] = false;
                }
            }
            Form.lockgrid.Refresh(lockData);
        }
        //子表下方合计
        public void DoLockNumberChange(object sender, EventArgs e)
        {
            // The line's new lock total is the sum of locknumber over the lock grid's selected
            // items.
            IList orderDetialList = Form.lockgrid.SelectedItems;
            decimal lockNumber = new decimal(0);
            foreach (object obj in orderDetialList)
            {
                lockNumber = lockNumber + ((IHashObject)obj).GetValue<decimal>("locknumber", 0);
            }
            IHashObject lockData = Form.lockgrid.SelectedRowData;
            string orderid = lockData.GetValue<string>("orderid", string.Empty);
            string billnumberid = lockData.GetValue<string>("billnumberid", string.Empty);
            // Both ids are read from the lock row's own data, so rows lacking them never update a
            // line.
            if (string.IsNullOrEmpty(orderid) || string.IsNullOrEmpty(billnumberid)) { return; }
            int orderIndex = FindOrderGridRowIndex(billnumberid, orderid);
            IHashObject orderDetial = Form.ordergrid.GetRowData(orderIndex);
            orderDetial["locknumber"] = lockNumber;
            Form.ordergrid.ModifyRowData(orderIndex, orderDetial, true);
        }
        /// <summary>
        /// A linear search returns the first upper-grid row matching both ids, or -1 when none
        /// match.
        /// </summary>
        private int FindOrderGridRowIndex(string billnumberid, string orderid)
        {
            IList lockData = Form.ordergrid.DataSource;
            int rowindex = -1;
            int i = 0;
            foreach (IHashObject obj in lockData)
            {
                string billnumberids = obj.GetValue<string>("billnumberid", string.Empty);
                string orderids = obj.GetValue<string>("orderid", string.Empty);
                if (billnumberids == billnumberid && orderids == orderid)
                {
                    rowindex = i;
                    break;
                }
                i++;
            }
            return rowindex;
        }
        //锁库
        public void DoLockChoose(object sender, EventArgs e)
        {
            IHashObject lockData = Form.lockgrid.SelectedRowData;
            if (lockData == null) { return; }
            SetLockIsReadOnly();
            bool selected = lockData.GetValue<bool>("selected", false);
            // An unticked lock row has its locknumber set to 0 before the total is recomputed, so
            // it no longer counts toward the line.
            if (!selected)
            {
                lockData["locknumber"] = 0;
                Form.lockgrid.ModifySelectedRowData(lockData);
            }
            DoLockNumberChange(sender, e);
        }
        public void SetLockIsReadOnly()
        {
            IHashObject orderDetial = Form.ordergrid.SelectedRowData;
            if (orderDetial == null) { return; }
            // The lock rows' tick column is read-only unless the selected order line is ticked.
            // With no line selected, the column keeps its current state.
            Column lockSelectColumn = Form.lockgrid.FindColumn("selected");
            lockSelectColumn.IsReadOnly = true;
            bool selected = orderDetial.GetValue<bool>("selected", false);
            if (selected) { lockSelectColumn.IsReadOnly = false; }
        }
        //加载左表体数据
        public void DoLoadData(object sender, EventArgs e)
        {
            if (billData != null)
            {
                Form.ordergrid.Refresh(billData);
            }

        }
        //加载订单行锁库信息
        public void DoLoadLockData(object sender, EventArgs e)
        {
            IHashObject orderDetial = Form.ordergrid.SelectedRowData;
            // With no order line selected, the lower grid is cleared.
            if (orderDetial == null)
            {
                Form.lockgrid.Refresh(null);
                return;
            }
            string orderid = orderDetial.GetValue<string>("orderid", string.Empty);
            string billnumberid = orderDetial.GetValue<string>("billnumberid", string.Empty);
            IList LockData=GetLockDataByID(billnumberid, orderid);
            SetLockIsReadOnly();
            Form.lockgrid.Refresh(LockData);
        }
        //获取订单ID对应的锁库信息
        private IList GetLockDataByID(string billnumberid, string orderid)
        {
            // Null is returned only when both ids are empty. With one id empty, a key such as
            // "b_i42" is still looked up.
            if (string.IsNullOrEmpty(orderid) && string.IsNullOrEmpty(billnumberid)) { return null; }
            string key = string.Format("b{0}_i{1}", billnumberid, orderid);
            return (IList)lockDetials[key];
        }
        //订单行选中关联子表处理
        private void OrderChooseDeal(IHashObject orderDetial, IList lockData)
        {
            if (orderDetial == null) { return; }
            bool selectedChange = orderDetial.GetValue<bool>("selected", false);
            decimal unfilledqty = orderDetial.GetValue<decimal>("unfilledqty", 0);
            decimal locknumber = orderDetial.GetValue<decimal>("locknumber", 0);
            decimal oldlocknumber = orderDetial.GetValue<decimal>("oldlocknumber", 0);
            if (lockData != null && oldlocknumber == 0 && selectedChange)
            {
                decimal accountqty = 0;
                decimal lockednumber = 0;
                decimal currentLoceNumber = 0;
                decimal locknumberTotal = 0;
                foreach (object item in lockData)
                {
                    IHashObject lockDetial = (IHashObject)item;
                    accountqty = lockDetial.GetValue<decimal>("accountqty", 0);
                    lockednumber = lockDetial.GetValue<decimal>("lockednumber", 0);
                    currentLoceNumber = accountqty - lockednumber;
                    if (currentLoceNumber <= 0) { continue; }
                    if (currentLoceNumber > unfilledqty) { currentLoceNumber = unfilledqty; }
                    lockDetial["selected"] = true;
                    lockDetial["locknumber"] = currentLoceNumber;
                    locknumberTotal = locknumberTotal + currentLoceNumber;
                    unfilledqty = unfilledqty - currentLoceNumber;
                    if (unfilledqty == 0) { break; }
                }
                orderDetial["locknumber"] = locknumberTotal;
            }
            // Unticking a line whose lock amount differs from its saved oldlocknumber asks for
            // confirmation, except during a bulk toggle. Confirming resets the line and each lock
            // row to their old values, ticking a row only when its old value is nonzero.
            // Cancelling re-ticks the line. Both grids are refreshed either way.
            if (!selectedChange && !isSelectedAll && oldlocknumber != 0 && oldlocknumber != locknumber)
            {
                string confirmMessage = "订单锁库信息发生了变化，取消勾选将把相应锁库信息重置为原始状态，请确认";
                MessageBox.Confirm(confirmMessage, result =>
                {
                    if (result)
                    {
                        orderDetial["locknumber"] = orderDetial.GetValue<decimal>("oldlocknumber", 0);
                        foreach (object item in lockData)
                        {
                            IHashObject lockDetial = (IHashObject)item;
                            decimal oldLockNumber = lockDetial.GetValue<decimal>("oldlocknumber", 0);
                            lockDetial["selected"] = oldLockNumber != 0;
                            lockDetial["locknumber"] = oldLockNumber;
                        }
                    }
                    else
                    {
                        orderDetial["selected"] = true;
                    }
                    Form.ordergrid.ModifySelectedRowData(orderDetial);
                    Form.lockgrid.Refresh(lockData);
                });
            }
        }
        //子表锁库单数控制编辑权限
        internal void doGridCellEdit(object sender, DataGridCellBeginEditEventArgs e)
        {
            // A missing row cancels the edit. locknumber can be edited only when both the lock row
            // and the selected order line are ticked, while other columns are left as the grid
            // decides.
            if (e.RowData == null) { e.Cancel = true; return; }
            IHashObject duringDetial = e.RowData as IHashObject;
            IHashObject orderDetial=Form.ordergrid.SelectedRowData;
            bool orderselected = orderDetial.GetValue<bool>("selected", false);
            bool selected = duringDetial.GetValue<bool>("selected", false);
            if (e.Column.DataField.Equals("locknumber"))
            {
                if (!selected || !orderselected) { e.Cancel = true; } else { e.Cancel = false; }
            }

        }
    }
}
