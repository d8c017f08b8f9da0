/*
 * Lets the user pick which bills and bill lines to settle, using two grids. The upper grid lists
 * bills that still have a settlement balance. The lower grid shows the lines of the current bill,
 * fetched from the service on each row click. BillDetailsDataSource is shared state that collects
 * the lines of every bill loaded so far. Ticking a bill ticks its lines, and ticking a line ticks
 * its bill. No more than 500 lines may be ticked in total. DoOK turns the ticked bills and lines
 * into ReturnGridList before closing the form. BillIndexDataSource must be set before Initialize
 * runs, and DoSearch can replace it later.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using CarpaClient;
using CarpaClient.Bill;
using CarpaServer.Vch.Proxy;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaClient.Common;
using Carpa.Collections;
using Carpa.Net;

using Galbenia.Windows;

namespace CarpaClient.Vch {
    /// <summary>
    /// 非明细单据报表 收款/付款 逻辑层
    /// </summary>
    public class FoldBillSettleAction : PageAction<FoldBillSettleForm, FoldBillSettleServiceProxy> {
        /// <summary>
        /// Compared with "PGDW" in DoBillEnterPress to decide whether Enter on the bill grid
        /// confirms at once when the details grid is empty.
        /// </summary>
        private string type = string.Empty;

        #region 构造方法
        public FoldBillSettleAction(FoldBillSettleForm form) : base(form) { }

        public FoldBillSettleAction() : base() {}

        /// <summary>
        /// Builds the form from the gaml layout at this relative path.
        /// </summary>
        protected override FoldBillSettleForm CreateForm() {
            return GamlReader.LoadForm<FoldBillSettleForm>("Vch/FoldBillSettle.gaml");
        }
        #endregion

        #region 属性
        /// <summary>
        /// 商品操作对象
        /// </summary>
        public IBillBasePage<GoodsBasePageAction> goodsPageAction { get; set; }
        /// <summary>
        /// 主表数据源
        /// </summary>
        public IList BillIndexDataSource { get; set; }
        /// <summary>
        /// 明细数据源
        /// </summary>
        public IList BillDetailsDataSource { get; set; }
        /// <summary>
        /// 明细表禁用回车事件
        /// </summary>
        private bool IsGridDetailsEnter { get; set; }
        /// <summary>
        /// 返回的List
        /// </summary>
        public IList ReturnGridList { get; set; }
        #endregion

        /// <summary>
        /// 页面初始化
        /// </summary>
        public override void Initialize() {
            base.Initialize();
            Form.MarkTitle.Text = Form.Title = "选择结算商品";
            // A new details list is created here, so every later Add, Remove and Clear in this
            // class depends on Initialize having run first.
            BillDetailsDataSource = new HashObjectList();
            //监听选择列的变化事件
            (Form.GridBill.FindColumn("selected") as MultiSelectColumn).Change += FoldBillCommonAction_Change;
            (Form.GridDetails.FindColumn("selected") as MultiSelectColumn).Change += GridDetailsAction_Change;
            // The caller must set BillIndexDataSource beforehand. When it is null or empty, the OK
            // button is hidden until LoadBillDetails or DoSearch finds data.
            Form.GridBill.DataSource = BillIndexDataSource;
            if (BillIndexDataSource == null || BillIndexDataSource.Count == 0) {
                Form.BtnOK.IsVisible = false;
            }
            IsGridDetailsEnter = false;
        }

        private void FoldBillCommonAction_Change(object sender, ColumnChangeEventArgs e) {
            // The column's change value is cast straight to bool and passed with its row index to
            // BillGridDoubleClick.
            BillGridDoubleClick((bool)e.Value, e.RowIndex);
        }

        private void GridDetailsAction_Change(object sender, ColumnChangeEventArgs e) {
            DetailsGridDoubleClick((bool)e.Value, e.RowIndex);
        }

        internal void FormLoading(object sender, EventArgs e) {
            Form.GridBill.ConfigID = 1214;
            Form.GridDetails.ConfigID = 1215;

            // The hidden bill columns (vchcode, btypeid, isfee and so on) hold the keys that DoOK,
            // UpdateDetailsGrid and LoadBillDetails read back from row data to match lines with
            // bills.
            Form.GridBill.Columns.Add(HHColumn.FloatColumnVis("vchcode", false, true));
            Form.GridBill.Columns.Add(HHColumn.TextColumn("单据编号", "number", true, true));
            Form.GridBill.Columns.Add(HHColumn.DateColumn("单据日期", "gatheringdate", true, true));
            Form.GridBill.Columns.Add(HHColumn.VchTypeColumn("vfullname", "", "vchtype", true, true));
            Column column = HHColumn.TextColumn("摘要", "summary", true, true, HorizontalAlignment.Left);
            column.Width = new DataGridLength(250);
            Form.GridBill.Columns.Add(column);
            Form.GridBill.Columns.Add(HHColumn.TextColumn("附加说明", "comment", true, true));
            Form.GridBill.Columns.Add(HHColumn.TotalColumn("金额", "vchtotal", true, true));
            Form.GridBill.Columns.Add(HHColumn.TotalColumn("已结金额", "gatheringtotal", true, true));
            Form.GridBill.Columns.Add(HHColumn.TotalColumn("结算余额", "balancetotal", true, true));
            Form.GridBill.Columns.Add(HHColumn.TextColumnVis("btypeid", false, true));
            Form.GridBill.Columns.Add(HHColumn.TextColumnVis("etypeid", false, true));
            Form.GridBill.Columns.Add(HHColumn.FloatColumnVis("isfee", false, true));
            Form.GridBill.Columns.Add(HHColumn.FloatColumnVis("feeflag", false, true));
            Form.GridBill.Columns.Add(HHColumn.FloatColumnVis("feetype", false, true));
            Form.GridBill.Columns.Add(HHColumn.FloatColumnVis("isfinished", false, true));
            Form.GridBill.Columns.Add(HHColumn.FloatColumnVis("subcount", false, true));
            Form.GridBill.Columns.Add(HHColumn.FloatColumnVis("ignoretotal", false, true));
            Column colPUserCode = HHColumn.TextColumn("商品编号", "pusercode", true, true);
            colPUserCode.BasicType = BasicType.GoodsType;
            colPUserCode.FieldsList = FieldsList.PusercodeGridColumn;
            Form.GridDetails.Columns.Add(colPUserCode);
            Column colPFullName = HHColumn.TextColumn("商品全名", "pfullname", true, true);
            colPFullName.BasicType = BasicType.GoodsType;
            colPFullName.FieldsList = FieldsList.PFullNameGridColumn;
            Form.GridDetails.Columns.Add(colPFullName);
            // The storage-location column is added only when TraDevVersion is 4. DoOK fills
            // kwusercode and kwfullname under the same condition.
            if (SysData.TraDevVersion == 4) Form.GridDetails.Columns.Add(HHColumn.KWtypeColumn("kwusercode,kwfullname", "", "kwtypeid", true, true));
            Form.GridDetails.Columns.Add(HHColumn.TextColumn("单位", "uname", true, true));
            Form.GridDetails.Columns.Add(HHColumn.QtyColumn("数量", "qty", true, true));
            Form.GridDetails.Columns.Add(HHColumn.PriceColumn("单价", "price", true, true));
            Form.GridDetails.Columns.Add(HHColumn.TotalColumn("金额", "total", true, true));
            Form.GridDetails.Columns.Add(HHColumn.TotalColumn("结算余额", "balancetotal", true, true));
            Form.GridDetails.Columns.Add(HHColumn.QtyColumn("已结数量", "gatheringqty", true, true));
            Form.GridDetails.Columns.Add(HHColumn.QtyColumn("未结数量", "balanceqty", true, true));
            Form.GridDetails.Columns.Add(HHColumn.FloatColumnVis("unit", false, true));
            Form.GridDetails.Columns.Add(HHColumn.FloatColumnVis("isfee", false, true));
            Form.GridDetails.Columns.Add(HHColumn.FloatColumnVis("detailflag", false, true));
        }
        /// <summary>
        /// 确定
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void DoOK(object sender, EventArgs e) {
            // A new list is made on each confirm, so an earlier, cancelled result never leaks into
            // the next one.
            ReturnGridList = new HashObjectList();

            var data = BillDetailsDataSource;

            IList masterData = Form.GridBill.SaveData();
            // Two checks run before any output is built: at least one bill row must be ticked, and
            // no more than 500 ticked lines may exist across all loaded bills, not just the
            // visible one.
            UIUtils.CheckError(!(from a in ClientBillUtils.TransformList(masterData) where a.GetValue<bool>("selected", false) select a).Any(), "没有选择单据!");
            UIUtils.CheckError(ClientBillUtils.TransformList(data).Where(a => a.GetValue<bool>("selected")).Count() > 500, "一次最多只能选取500条记录，请重新选择！");
            foreach (IHashObject item in masterData) {
                if (item.GetValue<bool>("selected", false)) {
                    var masterItem = new HashObject();
                    item.CopyTo(masterItem);
                    // Quantities are zeroed on the bill-level copy, so a row made only from a bill
                    // header carries zero settled and unsettled quantity.
                    masterItem["gatheringqty"] = 0;
                    masterItem["balanceqty"] = 0;
                    // Lines are matched to the bill by vchcode and isfee. The different defaults
                    // (-1 for the line, 0 for the bill) mean a line without vchcode never matches
                    // a bill without vchcode.
                    var list = ClientBillUtils.TransformList(data).Where(a => a.GetValue("vchcode", -1) == item.GetValue("vchcode", 0)
                    && a.GetValue("isfee", 0) == item.GetValue("isfee", 0)).ToList();
                    // If this bill's lines were never loaded, the whole bill is returned as one
                    // row. If lines were loaded but none is ticked, nothing is added for that
                    // bill.
                    if (list.Count == 0) {
                        ReturnGridList.Add(masterItem);
                    }

                    foreach (var inItem in list) {
                        if (inItem.GetValue<bool>("selected", false)) {
                            var sobject = new HashObject();
                            // Each output row starts as a copy of the bill, then line data is laid
                            // over it.
                            masterItem.CopyTo(sobject);
                            var ptypeid = inItem.GetValue<string>("ptypeid", string.Empty);
                            // When detailflag is 1, the whole line overwrites the shared keys of
                            // the bill copy, and vchtotal becomes the line's formatted total.
                            // Otherwise only the goods id and name are added, and the bill-level
                            // totals are kept.
                            if (inItem.GetValue<int>("detailflag") == 1) {
                                inItem.CopyTo(sobject);
                                sobject["vchtotal"] = FormatData.FormatTotal(inItem.GetValue("total", (decimal)0));
                                if (SysData.TraDevVersion == 4) {
                                    // The storage record is looked up in the base-info cache by
                                    // kwtypeid. If the lookup returns null, whatever kw fields the
                                    // line copied over stay as they are.
                                    var kwObject = AppUtilsClient.GetbaseInfoCach("kwtype", inItem.GetValue<string>("kwtypeid"));
                                    if (kwObject != null) {
                                        sobject["kwusercode"] = kwObject.GetValue<string>("kwusercode", string.Empty);
                                        sobject["kwfullname"] = kwObject.GetValue<string>("kwfullname", string.Empty);
                                    }
                                }
                            } else {
                                sobject["ptypeid"] = ptypeid;
                                sobject["pfullname"] = inItem.GetValue<string>("pfullname", string.Empty);
                                if (SysData.TraDevVersion == 4) {
                                    sobject["kwusercode"] = string.Empty;
                                    sobject["kwfullname"] = string.Empty;
                                }
                            }
                            ReturnGridList.Add(sobject);
                        }
                    }
                }
            }
            // ReturnGridList is complete at this point, so the caller can read it once the form
            // reports OK.
            Form.DoOk();
        }

        /// <summary>
        /// 把选取的记录添加到明细表
        /// </summary>
        /// <param name="list"></param>
        private void AppendDataToDetails(IList list, string vchcode, string vchtype, string number, IList oldData, bool isSelectedALL = false) {
            // oldData holds the entries this bill had before the reload, which LoadBillDetails has
            // just removed. They are used only to restore each line's earlier tick.
            var lastdata = ClientBillUtils.TransformList(oldData);
            foreach (IHashObject item in list) {
                // Lines whose balance is zero, within 1e-9, are fully settled and never added.
                if (System.Math.Abs(item.GetValue<double>("balancetotal", 0)) <= 1e-9) continue;
                item["ptypeid"] = item.GetValue<string>("ptypeid", string.Empty).Trim();
                // The bill keys are stamped onto each line for later matching. isfee is not
                // stamped; it stays as the service returned it.
                item["vchcode"] = vchcode;
                item["oldvchcode"] = vchcode;
                item["oldnumber"] = number;  //单据名称
                item["vchtype"] = vchtype;
                // An earlier tick is restored only when vchcode, vchtype and dlyorder all match.
                // For example, a reloaded line with the same dlyorder keeps its tick, while a line
                // that is new to the list starts unticked.
                var objs = lastdata.Where(a => a.GetValue<string>("vchcode") == vchcode
                    && a.GetValue<string>("vchtype") == item.GetValue<string>("vchtype", "-1")
                    && a.GetValue<string>("dlyorder") == item.GetValue<string>("dlyorder", "-1")).FirstOrDefault();
                item["selected"] = objs == null ? false : objs.GetValue<bool>("selected", false);
                BillDetailsDataSource.Add(item);
            }
            // On a normal row click, selectionChange is true, so the restored ticks are kept.
            // During select-all, it is false, so every line takes the bill row's tick.
            UpdateDetailsGrid(Form.GridBill.SelectedRowData.GetValue<bool>("selected"), !isSelectedALL);
        }

        /// <summary>
        /// When the stack contains CommitCellEdit, the method returns without doing anything.
        /// Rebinding here in the middle of a cell commit would tick every line.
        /// </summary>
        private void UpdateDetailsGrid(bool bo, bool selectionChange = false) {

            //CommitCellEdit--重新绑定数据在这里设置选中会将所有的数据全部选中
            StackTrace st = new StackTrace();
            foreach (StackFrame sf in st.GetFrames()) {
                if (sf.GetMethod().Name == "CommitCellEdit")
                    return;
            }

            // Works on the bill grid's current row, which gives the vchcode and isfee used to
            // filter the lines.
            var item = Form.GridBill.SelectedRowData;
            //把正在编辑中的数据保存进去
            Form.GridDetails.SaveData();

            Form.GridDetails.SaveData();

            string vchcode = item.GetValue<string>("vchcode");
            int isfee = item.GetValue<int>("isfee", 0);

            // Unlike LoadBillDetails, this filter ignores vchtype and uses only vchcode and isfee.
            var datas = ClientBillUtils.TransformList(BillDetailsDataSource).Where(a => a.GetValue<string>("vchcode") == vchcode && a.GetValue<int>("isfee", 0) == isfee).ToList();

            var isMax = false;
            // Each line is set to bo. When ticking, the cap is checked before every line, and once
            // 500 lines are ticked the rest are set to false. Example: with 498 ticked elsewhere
            // and 4 unticked lines, the first two become ticked and the last two stay unticked.
            if (!selectionChange) {
                foreach (var inItem in datas) {
                    if (bo) {
                        if (!VerifyMaxCol(ref isMax)) {
                            inItem["selected"] = bo;
                        } else {
                            inItem["selected"] = false;
                        }
                    } else {
                        inItem["selected"] = bo;
                    }
                }
            }
            // The details grid is rebound to the filtered list, so it shows only the current
            // bill's lines.
            Form.GridDetails.Refresh(datas);
            // If the cap was reached and none of this bill's lines ended up ticked, the bill row
            // is unticked before the limit message is raised.
            if (isMax) {
                if (!ClientBillUtils.TransformList(datas).Any(a => a.GetValue<bool>("selected", false))) {
                    Form.GridBill.SetRowSelected(Form.GridBill.SelectedRowIndex, false);
                }
                UIUtils.CheckError(true, "选择的记录已超过500条！");
            }
        }

        private bool VerifyMaxCol(ref bool isMax) {
            // The count is taken before a line is ticked, so ">= 500" stops the 501st line. The
            // ref flag tells UpdateDetailsGrid that the cap was reached.
            isMax = ClientBillUtils.TransformList(BillDetailsDataSource).Where(a => a.GetValue("selected", false)).Count() >= 500;
            return isMax;
        }

        private bool VerifyMaxCol() {
            return ClientBillUtils.TransformList(BillDetailsDataSource).Where(a => a.GetValue("selected", false)).Count() >= 500;
        }

        /// <summary>
        /// Returns true when no ticked line with this vchcode is left. isfee is ignored here.
        /// DetailsGridDoubleClick uses the result to decide whether to untick the bill row.
        /// </summary>
        private bool VerifyDelete(string vchcode) {
            return (from f in ClientBillUtils.TransformList(BillDetailsDataSource) where
                    (f.GetValue<string>("vchcode").Equals(vchcode) && f.GetValue<bool>("selected")) select f).Count() == 0 ? true : false;
        }

        /// <summary>
        /// Sets every row in the details grid and sends each one through DetailsGridDoubleClick, so
        /// the bill rows and the cap check follow. It does nothing when there is no current bill or
        /// the details grid is empty.
        /// </summary>
        private void CheckedRow(bool selected) {
            var masterobj = Form.GridBill.SelectedRowData;
            if (masterobj == null) return;
            if (Form.GridDetails.SaveData().Count == 0) return;
            for (int i = 0; i < Form.GridDetails.RowCount; i++) {
                Form.GridDetails.SetRowSelected(i, selected);
                DetailsGridDoubleClick(selected, i);
            }
        }
        /// <summary>
        /// Changes only the bill grid's checkboxes. The line data and the details grid are not
        /// touched.
        /// </summary>
        private void CheckedUpRow(bool selected) {
            if (Form.GridBill.SaveData().Count == 0) return;
            for (int i = 0; i < Form.GridBill.RowCount; i++) {
                Form.GridBill.SetRowSelected(i, selected);
            }
        }

        /// <summary>
        /// 行单击事件 加载数据
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void DoRowClick(object sender, EventArgs e) {
            // Each click reloads the clicked bill's lines from the service. Earlier ticks are
            // restored in AppendDataToDetails.
            LoadBillDetails();
        }

        /// <summary>
        /// 行双击事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void DoRowDoubleClick(object sender, EventArgs e) {
            var result = Form.GridBill.SaveData();
            if (result == null || result.Count == 0) {
                return;
            }
            // Flips the current bill row: a ticked row is unticked along with its lines, and an
            // unticked row is ticked along with its lines.
            var index = Form.GridBill.SelectedRowIndex;
            if (Form.GridBill.GetRowSelected(index)) {
                BillGridDoubleClick(false, index);
            } else {
                BillGridDoubleClick(true, index);
            }
        }

        /// <summary>
        /// 双击事件
        /// </summary>
        /// <param name="bo"></param>
        private void BillGridDoubleClick(bool bo, int selectIndex) {
            // The bill row is set first, because UpdateDetailsGrid reads the bill grid's current
            // row.
            Form.GridBill.SetRowSelected(selectIndex, bo);
            var item = Form.GridBill.SelectedRowData;
            UpdateDetailsGrid(bo);
        }
        /// <summary>
        /// 双击事件
        /// </summary>
        /// <param name="bo"></param>
        private void DetailsGridDoubleClick(bool bo, int selectIndex) {
            // The row is cleared before the cap check. When bo is true and 500 lines are already
            // ticked, CheckError is raised with the limit message.
            Form.GridDetails.SetRowSelected(selectIndex, false);
            if (bo && VerifyMaxCol()) {
                UIUtils.CheckError(true, "选择的记录已超过500条！");
            }
            Form.GridDetails.SetRowSelected(selectIndex, bo);
            var item = Form.GridDetails.GetRowData(selectIndex);

            // Ticking a line ticks every bill row with the same vchcode and isfee, compared as
            // strings. Unticking a line unticks those bill rows only when VerifyDelete finds no
            // ticked line left for that vchcode.
            var data = Form.GridBill.SaveData();
            if (bo) {
                for (int i = 0; i < data.Count; i++) {
                    if ((data[i] as IHashObject).GetValue<string>("vchcode") == item.GetValue<string>("vchcode")
                        && (data[i] as IHashObject).GetValue<string>("isfee") == item.GetValue<string>("isfee"))
                        Form.GridBill.SetRowSelected(i, bo);
                }
            } else {
                if (VerifyDelete(item.GetValue<string>("vchcode"))) {
                    for (int i = 0; i < data.Count; i++) {
                        if ((data[i] as IHashObject).GetValue<string>("vchcode") == item.GetValue<string>("vchcode")
                            && (data[i] as IHashObject).GetValue<string>("isfee") == item.GetValue<string>("isfee"))
                            Form.GridBill.SetRowSelected(i, bo);
                    }
                }
            }
        }

        /// <summary>
        /// 明细双击事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void DoDetailsDoubleClick(object sender, EventArgs e) {
            var result = Form.GridDetails.SaveData();
            if (result == null || result.Count == 0) return;
            var index = Form.GridDetails.SelectedRowIndex;
            // Sends the row's current tick state through DetailsGridDoubleClick, so the bill rows
            // and the cap follow it.
            DetailsGridDoubleClick(Form.GridDetails.GetRowSelected(index), index);
        }

        internal void DoBillEnterPress(object sender, EventArgs e) {
            // For the "PGDW" type with an empty details grid, Enter confirms at once. Otherwise it
            // toggles the bill row, ticks every visible line, and moves focus to the details grid.
            if (type == "PGDW" && Form.GridDetails.SaveData().Count == 0) {
                DoOK(sender, e);
                return;
            }
            DoRowDoubleClick(sender, e);
            CheckedRow(true);
            // The focus change is queued on the dispatcher, so it runs after the current key
            // handling and the grid refresh.
            Form.GridDetails.Dispatcher.BeginInvoke(new Action(() => {
                Form.GridDetails.Focus();
            }));
        }

        internal void DoDetailsEnterPress(object sender, EventArgs e) {
            // Marks that the confirm came from Enter on the details grid, then confirms the same
            // way as the OK button.
            IsGridDetailsEnter = true;
            DoOK(sender, e);
        }

        /// <summary>
        /// 全选
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void DoAllSelect(object sender, EventArgs e) {
            // Everything is cleared and the collected lines are dropped. Then each bill row is
            // ticked, made current, and loaded with isSelectedALL, so every bill's lines come back
            // ticked. This makes one service call per bill row.
            CheckedUpRow(false);
            CheckedRow(false);
            BillDetailsDataSource.Clear();
            int i = 0;
            foreach (IHashObject item in Form.GridBill.SaveData()) {
                Form.GridBill.SetRowSelected(i, true);
                Form.GridBill.SetSelectedRowIndex(i, false);
                LoadBillDetails(true);
                i++;
            }
        }

        /// <summary>
        /// 全不选
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void DoCancelSelect(object sender, EventArgs e) {
            // Unticks both grids, then drops every collected line, so DoOK falls back to
            // whole-bill rows for any bill that is ticked again without a reload.
            CheckedUpRow(false);
            CheckedRow(false);
            BillDetailsDataSource.Clear();
        }

        /// <summary>
        /// 全选 反选
        /// </summary>
        internal void CheckedDetailsData(bool bo) {
            // Changes only the flags in the data. Neither grid is refreshed here.
            ClientBillUtils.TransformList(BillDetailsDataSource).ForEach(a => {
                a["selected"] = bo;
            });
        }

        internal void FormLoaded(object sender, EventArgs e) {
        }

        /// <summary>
        /// 加载明细
        /// </summary>
        private void LoadBillDetails(bool isSelectedALL = false) {
            var item = Form.GridBill.SelectedRowData;
            // Returns quietly when there are no bills or no current row.
            if (BillIndexDataSource == null || BillIndexDataSource.Count == 0 || item == null) return;
            string vchcode = item.GetValue("vchcode", string.Empty);
            string vchtype = item.GetValue("vchtype", string.Empty);
            //单据编号
            string number = item.GetValue("number", string.Empty);
            //是否为费用 0为商品 1为费用
            int isfee = item.GetValue("isfee", 0);
            // list0 collects this bill's earlier entries by vchcode, vchtype and isfee. They are
            // removed before the reload, so repeated clicks never add the same lines twice, and
            // then passed on so their ticks can be restored.
            var list0 = ClientBillUtils.TransformList(this.BillDetailsDataSource).Where(a => a.GetValue("vchcode", "") == vchcode && a.GetValue("vchtype", "") == vchtype && a.GetValue("isfee", 0) == isfee).ToList();

            //做删除 操作
            if (ClientBillUtils.TransformList(BillDetailsDataSource).Any(a => a.GetValue("vchcode", string.Empty).Equals(vchcode) && a.GetValue("vchtype", "").Equals(vchtype) && a.GetValue("isfee", 0) == isfee)) {
                (from a in list0 select a).ToList().ForEach(a => { this.BillDetailsDataSource.Remove(a); });
            }

            var param = new HashObject();
            param["vchcode"] = vchcode;
            param["vchtype"] = vchtype;
            param["btypeid"] = item.GetValue("btypeid", string.Empty);
            param["isfee"] = isfee;
            // The query sends the bill's keys and its partner id. isfee decides whether goods
            // lines or fee lines come back.
            var list = Service.LoadFoldBillDetails(param);
            // On an empty result, the details grid is cleared and the old entries stay removed.
            // The OK button's visibility is left as it was.
            if (list == null || list.Count == 0) { Form.GridDetails.Clear(); return; }

            AppendDataToDetails(list, vchcode, vchtype, number, list0, isSelectedALL);
            // OK is shown only when some bill has at least one loaded line.
            Form.BtnOK.IsVisible = BillDetailsDataSource.Count == 0 ? false : true;
        }

        internal void DoSearch(object sender, EventArgs e) {
            // Opens the search dialog modally and passes on the current voucher type. Results are
            // handled only in the Ok callback below.
            FoldBillSearchAction action = new FoldBillSearchAction();
            var goodsForm = goodsPageAction.Form;
            action.PageParams["curvchtype"] = this.PageParams.GetValue<int>("curvchtype", 0);
            action.PageParams["ptypegather"] = true;
            action.ExecuteModal();
            action.Form.Ok += (sender1, e1) => {
                IHashObject data = action.Form.SaveData();

                IHashObject param = new HashObject();
                // The partner id comes from this page's parameters, not from the search form. The
                // other filters come from the dialog's data.
                param["btypeid"] = PageParams.GetValue("btypeid", string.Empty);
                param["etypeid"] = data.GetValue("etypeid", string.Empty);
                param["startdate"] = data.GetValue("bdate", string.Empty);
                param["enddate"] = data.GetValue("edate", string.Empty);
                param["vchtype"] = PageParams.GetValue("curvchtype", 0);
                param["operatorid"] = UserInfo.UserID;
                param["billbalancemode"] = 2;
                param["number"] = data.GetValue("number", string.Empty);
                param["searchvchtype"] = data.GetValue("rvchtype", 0);
                param["summary"] = data.GetValue("summary", string.Empty);
                param["comment"] = data.GetValue("mtypeid", string.Empty);
                // The balance query returns asynchronously. Its "dt" rows are mapped into
                // bill-grid rows in the callback.
                Service.GetVocherBalance(param, (retObj) => {
                    var dt = retObj.GetValue<IList>("dt");
                    var source = new List<IHashObject>();
                    for (int i = 0; i < dt.Count; i++) {
                        var row = dt[i] as HashObject;
                        string date = string.Empty;
                        var iobject = new HashObject();
                        iobject["btypeid"] = row.GetValue("btypeid", string.Empty);
                        iobject["vchtype"] = row["vchtype"];
                        // A blank date becomes an empty string; any other date is converted and
                        // formatted as a date only.
                        iobject["gatheringdate"] = string.IsNullOrEmpty(row["date"].ToString().Trim()) ? "" : FormatData.DateTimeToDate(Convert.ToDateTime(row["date"]));
                        iobject["summary"] = row["summary"];
                        iobject["number"] = row["number"];
                        iobject["vchtotal"] = row["vchtotal"];
                        iobject["detailflag"] = row.GetValue<string>("detailflag", "0");
                        // Rows with zero balance, within 1e-9, are dropped before being added, so
                        // fully settled bills are not listed.
                        if (System.Math.Abs(row.GetValue<double>("balancetotal", 0)) <= 1e-9) continue;

                        iobject["balancetotal"] = row["balancetotal"];
                        iobject["settletotal"] = null;
                        iobject["comment"] = row["comment"];
                        iobject["gatheringtotal"] = row["gatheringtotal"];
                        iobject["settleqty"] = null;
                        iobject["vchcode"] = row["vchcode"];
                        // isfee is read from the row's "lsfee" field, and later matching by isfee
                        // depends on that value.
                        iobject["isfee"] = row["lsfee"];
                        source.Add(iobject);
                    }
                    // When nothing is found, both grids are cleared and OK is hidden.
                    // BillIndexDataSource and the collected lines stay as they were.
                    if (source.Count == 0) {
                        this.Form.GridBill.Clear();
                        this.Form.GridDetails.Clear();
                        this.Form.BtnOK.IsVisible = false;
                        return;
                    }
                    BillIndexDataSource = source;
                    Form.GridBill.DataSource = BillIndexDataSource;
                    if (BillIndexDataSource == null || BillIndexDataSource.Count == 0) {
                        Form.BtnOK.IsVisible = false;
                    }
                    IsGridDetailsEnter = false;
                    // Lines from the old bill list no longer apply, so they are dropped before the
                    // current row's lines are loaded.
                    this.BillDetailsDataSource.Clear();
                    LoadBillDetails();
                });
            };
        }
    }
}
