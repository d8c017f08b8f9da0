/*
 * Drives the form for editing one product's opening stock in one warehouse, identified by the page
 * parameters typeid and ktypeid. Initialize masks costs, sets the title from the costing parameter
 * and calls FormEnable. FormEnable decides editability from the account flag in ServerContext and
 * records how many stock-age rows each of three tabs loaded. Grid edits run CalcTotal to keep qty,
 * sqty and total in step and to refresh the floating quantity nqty, and a unit change rescales the
 * rows. btnOkClick checks rows, serials, the lock number and stock-age dates against those
 * recorded counts before sending the data with the rate to Service.Add.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Carpa.Collections;
using Carpa.Net;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaClient.Common;
using CarpaClient.Utils;
using CarpaServer.Service.Proxy;
using CarpaClient.Service;
using Galbenia.Windows.Common;


namespace CarpaClient.Service {
    public class PtypeStartEdit1Action : PageAction<PtypeStartEdit1Form, PtypeStartEdit1ServiceProxy> {

        public PtypeStartEdit1Action(PtypeStartEdit1Form form)
            : base(form) {
        }

        public PtypeStartEdit1Action() {
        }

        protected override PtypeStartEdit1Form CreateForm() {
            return GamlReader.LoadForm<PtypeStartEdit1Form>("Service/PtypeStartEdit1.gaml");
        }

        public override void Initialize() {
            base.Initialize();

            // Both columns are cast with as, so "price" and "total" must exist as XWNumberColumn
            // or the next two lines throw.
            XWNumberColumn price = Form.grid.Columns["price"] as XWNumberColumn;
            XWNumberColumn total = Form.grid.Columns["total"] as XWNumberColumn;
            // Without LIMIT_CHECKCOSTPRICE, price and total show "****" instead of their values;
            // with it, ReplaceText is set to an empty string.
            price.ReplaceText = Limit.LIMIT_CHECKCOSTPRICE ? "" : "****";
            total.ReplaceText = Limit.LIMIT_CHECKCOSTPRICE ? "" : "****";
            // A costing parameter of "1" gives the first-in-first-out title; any other value gives
            // the last-in-first-out title.
            this.Form.Title = Convert.ToString(this.PageParams["costing"]) == "1" ? "库存期初编辑【先进先出】" : "库存期初编辑【后进先出】";

            FormEnable();

            string typeid = this.PageParams.GetValue<string>("typeid");
            string ktypeid = this.PageParams.GetValue<string>("ktypeid");

            // The serial-number info text comes from a separate StockStartBaseServiceProxy call,
            // not from this page's Service.
            this.Form.lblSerialInfo.Text = new StockStartBaseServiceProxy().GetSerialInfo(typeid, ktypeid);

            // The lock number box is shown only when AppUtilsClient.IsV1Version returns false.
            this.Form.locknumber.IsVisible = !AppUtilsClient.IsV1Version();
        }

        private void FormEnable() {
            //是否含有期初修改权限,并且开启了修改进设置
            bool isEditble = Convert.ToBoolean(this.ServerContext["account"]) && Limit.LIMIT_CHECKCOSTPRICE;
            // nqty's enabled state is changed only when the box is already visible, so a hidden
            // floating-quantity box keeps its state.
            bool isVisible = this.Form.nqty.IsVisible;

            if (isVisible) this.Form.nqty.IsEnabled = isEditble;

            this.Form.grid.IsEnabled = isEditble;
            this.Form.btnOk.IsEnabled = isEditble;
            this.Form.ddlRate.IsEnabled = isEditble;
            this.Form.SerialPanelRun.IsEnabled = isEditble;

            // In read-only mode the grid and serial panel are re-enabled but made read-only, so
            // rows and serial numbers can still be viewed while the other controls stay disabled.
            if (!isEditble) {
                this.Form.grid.IsEnabled = true;
                this.Form.grid.IsReadOnly = true;
                this.Form.SerialPanelRun.IsReadOnly = true;
                this.Form.SerialPanelRun.IsEnabled = true;  //只读模式下，允许查看序列号
            }
            this.Form.gridstock.IsEnabled = isEditble;
            this.Form.gridstype.IsEnabled = isEditble;
            this.Form.gridgroup.IsEnabled = isEditble;

            // The three stock-age tabs can appear only with LIMIT_INI_STOCKAGE. A tab is hidden
            // when the bill lacks its detail list; otherwise the loaded row count is stored for
            // btnOkClick's check that no rows were removed. If bill is null, the tabs keep their
            // default visibility and the counts stay 0.
            if (Limit.LIMIT_INI_STOCKAGE) {
                var bill = ServerContext["bill"] as HashObject;
                if (bill != null) {
                    // Each detail value that is present must be an IList for the Count read to
                    // work.
                    if (bill["detailstock"] == null) this.Form.tbstock.IsVisible = false; else stockagestock = (bill["detailstock"] as IList).Count;
                    if (bill["detailstype"] == null) this.Form.tbstype.IsVisible = false; else stockagestype = (bill["detailstype"] as IList).Count;
                    if (bill["detailgroup"] == null) this.Form.tbgroup.IsVisible = false; else stockagegroup = (bill["detailgroup"] as IList).Count;
                }
            } else {
                this.Form.tbstock.IsVisible = false;
                this.Form.tbstype.IsVisible = false;
                this.Form.tbgroup.IsVisible = false;
            }
        }

        /// <summary>
        /// These are the row counts of the stock-age lists as loaded; btnOkClick refuses to save a
        /// list with fewer rows than these.
        /// </summary>
        private int stockagestock = 0;
        private int stockagestype = 0;
        private int stockagegroup = 0;

        #region 创建/保存数据处理

        //保存处理
        public void btnOkClick(object sender, EventArgs e) {
            //检验是否开账
            UIUtils.CheckError(this.Service.Account(PageParams.GetValue<string>("ktypeid", string.Empty)), "该分支机构已经开账");

            // The saved form data gets the page's ktypeid and typeid attached as ktypeid and
            // ptypeid before it is sent.
            IHashObject data = this.Form.SaveData();

            data["ktypeid"] = this.PageParams.GetValue<string>("ktypeid");
            data["ptypeid"] = this.PageParams.GetValue<string>("typeid");

            // The list is pruned by CommonUtils.DelNullRow on these three fields before list.Count
            // chooses which branch of checks runs.
            var list = data["details"] as ArrayList;
            CommonUtils.DelNullRow(list, new List<string> { "qty", "price", "total" });

            //遍历  数量之和 不能小于 locknumber 的值
            int serialcount = int.Parse(this.Form.serialcount.Value.ToString());//序列号长度
            // int.Parse requires both hidden fields to hold integer text; a serialcount of 0 turns
            // off the serial length check below.
            var ifserial = int.Parse(this.Form.ifserial.Value.ToString());//商品是否有序列号属性

            if (list.Count > 0) {
                // With rows present and the floatnum flag on, nqty must be filled and not
                // negative; with no rows, the else branch instead forbids a floating quantity on
                // its own.
                UIUtils.CheckError(Convert.ToBoolean(ServerContext["floatnum"]) && string.IsNullOrEmpty(Convert.ToString(this.Form.nqty.Value)), string.Format("没有填写浮动数量"));
                UIUtils.CheckError(Convert.ToBoolean(ServerContext["floatnum"]) && Convert.ToDecimal(this.Form.nqty.Value) < 0, string.Format("浮动数量不能为负"));

                decimal sumqty = 0; //数量之和
                // sumqty holds the lock number, or 0 when it is missing or empty. For example, a
                // locknumber of 10 with rows of 4 and 5 gives 10 > 9 and fails at the final check.
                if (data.ContainsKey("locknumber") && !string.IsNullOrEmpty(data.GetValue<string>("locknumber", string.Empty))) {
                    sumqty = data.GetValue<decimal>("locknumber", 0);
                }

                decimal locknumber_check = 0;    //期初明细中商品数量之和

                foreach (HashObject item in list) {
                    // __rowIndex is zero-based, so adding 1 gives the row number shown in
                    // messages.
                    int rowindex = item.GetValue<int>("__rowIndex") + 1;
                    UIUtils.CheckError(string.IsNullOrEmpty(item.GetValue<string>("qty")), string.Format("第【{0}】行没有填写数量", rowindex));
                    UIUtils.CheckError(item.GetValue<decimal>("qty") <= 0, string.Format("第【{0}】行，数量不能为负或零", rowindex));
                    // price may be 0 but not empty or negative, while qty must be strictly
                    // positive.
                    UIUtils.CheckError(string.IsNullOrEmpty(item.GetValue<string>("price")) || item.GetValue<decimal>("price") < 0, string.Format("第【{0}】行，没有填写合法的单价", rowindex));

                    string serial = item.GetValue<string>("serial", string.Empty);
                    string[] Aserial = new string[] { };
                    int sqty = item.GetValue<int>("sqty", 0);

                    locknumber_check += item.GetValue<decimal>("qty");

                    if (!string.IsNullOrEmpty(serial) && !string.IsNullOrWhiteSpace(serial)) {
                        // Serials are stored as one string joined by 'я'; splitting and dropping
                        // empty pieces turns "AяяB" into [A, B].
                        Aserial = serial.Split('я').Where(item1 => !string.IsNullOrEmpty(item1)).ToArray();
                        // Length is checked only when UserConfig.mngSerial is on and serialcount
                        // is nonzero; for example, a serialcount of 8 rejects a 7-character
                        // serial.
                        if (UserConfig.mngSerial) {
                            foreach (var t in Aserial) {
                                UIUtils.CheckError(serialcount != 0 && t.Length != serialcount, String.Format("第【{0}】序列号【{1}】不符合长度{2},请确认后重试", rowindex, t, serialcount));
                            }
                        }
                    }

                    // Each row is compared with every other row: equal prices are rejected, and
                    // any serial found in both rows is reported.
                    foreach (HashObject item1 in list) {
                        string serial1 = item1.GetValue<string>("serial", string.Empty);
                        // item.Equals(item1) keeps a row from being compared with itself; two
                        // different rows priced 5 fail here.
                        UIUtils.CheckError(!item.Equals(item1) && item.GetValue<decimal>("price", 0) == item1.GetValue<decimal>("price", 0), string.Format("第【{0}】行与【{1}】行单价相同", rowindex, item1.GetValue<int>("__rowIndex") + 1));

                        if (!item.Equals(item1) && Aserial.Length > 0) {
                            
                            if (!string.IsNullOrEmpty(serial1) && !string.IsNullOrWhiteSpace(serial1)) {
                                string[] serialB = serial1.Split('я').Where(item2 => !string.IsNullOrEmpty(item2)).ToArray();//取出不为空的记录 用ToArray 返回数组
                                if (serialB.Length > 0) {
                                    string[] serialID = Aserial.Where(t => serialB.Contains(t)).ToArray();

                                    string serialIDs = string.Empty;
                                    foreach (var t1 in serialID) {
                                        serialIDs += t1 + ",";
                                    }

                                    // The shared serials are listed with a trailing comma, e.g.
                                    // "S1,S2,".
                                    UIUtils.CheckError(serialID.Length > 0, string.Format("第【{0}】行与【{1}】行存在相同的序列号{2}请核对后重新确认", rowindex, item1.GetValue<int>("__rowIndex") + 1, serialIDs));
                                }
                            }
                        }
                    }
                }

                // Fails when the lock number is larger than the total quantity of all rows.
                UIUtils.CheckError(sumqty > locknumber_check, "商品数量之和不能小于锁库数量！");
            }else{
                UIUtils.CheckError(Convert.ToBoolean(ServerContext["floatnum"]) && !string.IsNullOrEmpty(Convert.ToString(this.Form.nqty.Value)), string.Format("不能只填写浮动数量"));
            }


            //仓库库龄
            if (Form.tbstock.IsVisible) {
                // Each visible stock-age tab must keep at least as many rows as FormEnable
                // counted, and every row needs an instockdate that is not later than now. The same
                // checks repeat for the detailstype and detailgroup lists.
                var list1 = data["detailstock"] as IList;
                UIUtils.CheckError(list1.Count < stockagestock, "仓库库龄不能删除数据");
                foreach (HashObject itemk in list1) {
                    int rowindex = itemk.GetValue<int>("__rowIndex") + 1;
                    string instockdatestr = itemk.GetValue<string>("instockdate", string.Empty);
                    UIUtils.CheckError(string.IsNullOrEmpty(instockdatestr), string.Format("仓库库龄第【{0}】行没有填写入库日期", rowindex));
                    // The date must parse with Convert.ToDateTime; any positive difference, even a
                    // fraction of a day ahead, fails.
                    UIUtils.CheckError((Convert.ToDateTime(instockdatestr) - DateTime.Now).TotalDays > 0, string.Format("仓库库龄第【{0}】行入库日期不能大于当前服务器日期", rowindex));
                }
            }

            //分支机构库龄
            if (Form.tbstype.IsVisible) {
                var list2 = data["detailstype"] as IList;
                UIUtils.CheckError(list2.Count < stockagestype, "分支机构库龄不能删除数据");
                foreach (HashObject itemk in list2) {
                    int rowindex = itemk.GetValue<int>("__rowIndex") + 1;
                    string instockdatestr = itemk.GetValue<string>("instockdate", string.Empty);
                    UIUtils.CheckError(string.IsNullOrEmpty(instockdatestr), string.Format("分支机构库龄第【{0}】行没有填写入库日期", rowindex));
                    UIUtils.CheckError((Convert.ToDateTime(instockdatestr) - DateTime.Now).TotalDays > 0, string.Format("分支机构库龄第【{0}】行入库日期不能大于当前服务器日期", rowindex));
                }
            }

            //集团库龄
            if (Form.tbgroup.IsVisible) {
                var list3 = data["detailgroup"] as IList;
                UIUtils.CheckError(list3.Count < stockagegroup, "集团库龄不能删除数据");
                foreach (HashObject itemk in list3) {
                    int rowindex = itemk.GetValue<int>("__rowIndex") + 1;
                    string instockdatestr = itemk.GetValue<string>("instockdate", string.Empty);
                    UIUtils.CheckError(string.IsNullOrEmpty(instockdatestr), string.Format("集团库龄第【{0}】行没有填写入库日期", rowindex));
                    UIUtils.CheckError((Convert.ToDateTime(instockdatestr) - DateTime.Now).TotalDays > 0, string.Format("集团库龄第【{0}】行入库日期不能大于当前服务器日期", rowindex));
                }
            }

            //计价单据是否使用多计价单位
            decimal rate = this.Form.ddlRate.Value == null ? 1 : decimal.Parse(this.Form.ddlRate.Value.ToString());
            // rate is 1 when no unit is chosen in ddlRate. A reply with ret 0 shows the success
            // message and then closes the form through DoOk; any other ret shows the reply's msg.
            this.Service.Add(data, rate, v => {
                if (v.GetValue<int>("ret") == 0)
                    MessageBox.Show("保存成功", () => this.Form.DoOk());
                else
                    MessageBox.Show(v["msg"].ToString());
            });
        }

        #endregion

        /// <summary>
        /// Runs when a grid number column changes. It keeps qty and sqty linked by the ddlRate
        /// rate, recomputes total, and then recomputes nqty from the qty footer.
        /// </summary>
        public void CalcTotal(object sender, ColumnChangeEventArgs e) {
            // Here ddlRate.Value must not be null, since it is parsed directly.
            decimal rate = decimal.Parse(this.Form.ddlRate.Value.ToString());

            int rowIndex = this.Form.grid.SelectedRowIndex;
            var rowdata = this.Form.grid.GetRowData(rowIndex);
            var dataField = (sender as XWNumberColumn).DataField;
            // The relation is sqty = qty × rate, rounded by ToQty. With rate 12, entering sqty 24
            // sets qty to 2, and entering qty 3 sets sqty to 36.
            if (dataField == "sqty") {
                rowdata["qty"] = (rowdata.GetValue<decimal>("sqty", 0) / rate).ToQty();
            } else if (dataField == "qty") {
                rowdata["sqty"] = (rowdata.GetValue<decimal>("qty", 0) * rate).ToQty();
            }

            // total is cleared only when both price and qty are empty; otherwise a missing value
            // counts as 0. For example, price 2.5 and qty 4 give 10, rounded by ToTotal.
            if (string.IsNullOrEmpty(rowdata.GetValue<string>("price")) && string.IsNullOrEmpty(rowdata.GetValue<string>("qty"))) rowdata["total"] = null; else rowdata["total"] = (rowdata.GetValue<decimal>("price", 0) * rowdata.GetValue<decimal>("qty", 0)).ToTotal();
            this.Form.grid.ModifyRowData(rowIndex, rowdata, true);



            //需要期初浮动数量
            decimal rate1 = (this.Form.ddlRate.Value == null) ? 1 : decimal.Parse(this.Form.ddlRate.Value.ToString());
            // Only qty or sqty edits refresh nqty, computed as footer × NqtyRate's result × rate1.
            // An empty footer counts as 0, and a 0 footer clears nqty. For example, footer 10,
            // rate 0.1 and rate1 1 give 1.
            if ((sender as XWNumberColumn).DataField == "qty" || (sender as XWNumberColumn).DataField == "sqty") {
                decimal d = Convert.ToDecimal(this.Form.grid.Columns["qty"].Footer == string.Empty ? "0" : this.Form.grid.Columns["qty"].Footer);
                this.Service.NqtyRate(this.PageParams.GetValue<string>("typeid", string.Empty), v => {
                    if (d == 0) this.Form.nqty.Value = null; else this.Form.nqty.Value = (d * v * rate1).ToQty();
                });
            }
        }

        /// <summary>
        /// ptypeunits still holds the previous unit's rate here and is set to the new ddlRate value
        /// only at the end, so rate1 / rate is the factor from the old unit to the new one.
        /// </summary>
        internal void doPTypeUnitsChange(object sender, EventArgs e) {
            decimal rate = decimal.Parse(this.Form.ddlRate.Value.ToString()).ToExchangeRate();
            decimal rate1 = decimal.Parse(this.Form.ptypeunits.Value.ToString()).ToExchangeRate();
            var item = this.Form.grid.SaveData();
            this.Service.NqtyRate(this.PageParams.GetValue<string>("typeid", string.Empty), v => {
                if (this.Form.locknumber.Value != null && !string.IsNullOrEmpty(this.Form.locknumber.Value.ToString()))
                {
                    decimal locknumber = decimal.Parse(this.Form.locknumber.Value.ToString());
                    // For example, an old rate of 12, a new rate of 1 and a lock number of 2 give
                    // 2 × 12 / 1 = 24.
                    locknumber = (locknumber * rate1 / rate).ToQty();
                    this.Form.locknumber.Value = locknumber;
                }

                decimal d = Convert.ToDecimal(this.Form.grid.Columns["qty"].Footer == string.Empty ? "0" : this.Form.grid.Columns["qty"].Footer);
                // When the qty footer is 0, nqty is cleared and the rows stay unchanged. Otherwise
                // each row's qty is rescaled and its price is recomputed as total / new qty, so
                // total is kept. For example, qty 2 and total 20 with a factor of 12 give qty 24
                // and price 20/24 through ToPrice.
                if (d == 0) this.Form.nqty.Value = null; else {
                    // The row count comes from the grid data captured before the service call.
                    for (int i = 0; i < item.Count; i++) {
                        var rowdata = this.Form.grid.GetRowData(i);
                        if (string.IsNullOrEmpty(rowdata.GetValue<string>("price")) && string.IsNullOrEmpty(rowdata.GetValue<string>("qty"))) rowdata["total"] = null; else {
                            if (!string.IsNullOrEmpty(rowdata.GetValue<string>("qty"))) {
                                decimal qty = (decimal.Parse(rowdata.GetValue<string>("qty").ToString()) * rate1 / rate).ToQty();
                                // A qty that rounds to 0 leaves price unchanged instead of
                                // dividing by zero.
                                if (qty != 0) rowdata["price"] = (rowdata.GetValue<decimal>("total", 0) / qty).ToPrice();
                                rowdata["qty"] = qty;
                            }
                        }
                        this.Form.grid.ModifyRowData(i, rowdata, true);
                    }
                }

            });
            this.Form.ptypeunits.Value = this.Form.ddlRate.Value;
        }

        /// <summary>
        /// Shows a check mark for any row whose serial value is not empty; other rows keep their
        /// default text.
        /// </summary>
        internal void doGetSNDisplayText(object sender, ColumnGetDisplayTextEventArgs e) {
            var row = (IHashObject)e.RowData;

            if (row != null && row.ContainsKey("serial") && !string.IsNullOrEmpty(Convert.ToString(row["serial"]))) {
                e.Text = "√";
            }
        }

        /// <summary>
        /// 当序列号panel的brush改变的时候触发的时间
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void OnSelectionChanged(object sender, EventArgs e) {
            // Loads serials for this product and warehouse into the serial panel's child
            // IniSerialPanelAction. Nothing happens when ServerContext has no bill or the child
            // action is of another type.
            HashObject data = new HashObject();
            HashObject ss = ServerContext["bill"] as HashObject;
            if (ss == null) return;
            data["ptypeid"] = this.PageParams.GetValue<string>("typeid");
            data["ktypeid"] = this.PageParams.GetValue<string>("ktypeid");
            var run = this.Form.SerialPanelRun;
            var action = run.ChildForm.Action as CarpaClient.LendBorrow.IniSerialPanelAction;
            if (action == null) return;
            action.OnLoadSerial(sender, data);
        }

        /// <summary>
        /// 当选择器文本回车的时候，主动新增一条
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void OnEnterPress(object sender, SelectorEnterPressEventArgs e) {
            // Passes the selector's text to the child panel's AddNewSerial; e must be a
            // SelectorCancelEventArgs for the Edit read to work.
            var snpanel = this.Form.SerialPanelRun;
            var action = snpanel.ChildForm.Action as CarpaClient.LendBorrow.IniSerialPanelAction;
            if (action == null) return;
            action.AddNewSerial((e as SelectorCancelEventArgs).Edit.Text);
        }

        /// <summary>
        /// 控制 数量单位和有序列号参数选型  开启序列号管理情况下使用
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void OnCellBeginEdit(object sender, DataGridCellBeginEditEventArgs e) {
            string dataField = e.Column.DataField;
            // With serial management on and ifserial equal to "0", sqty and hasSerial cells cannot
            // be edited.
            if ((dataField == "sqty" || dataField=="hasSerial") && this.Form.ifserial.Value.ToString().Equals("0") && UserConfig.mngSerial) {
                e.Cancel = true;
            }
        }

        /// <summary>
        /// 日期控制
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public virtual void doGridCellBeginEdit_StockAge(object sender, DataGridCellBeginEditEventArgs e) {
            // Blocks editing instockdate on a row that has no data, so dates can only be entered
            // on existing rows.
            if (e.Column.DataField == "instockdate" && e.RowData == null) {
                e.Cancel = true;
            }
        }
    }
}
