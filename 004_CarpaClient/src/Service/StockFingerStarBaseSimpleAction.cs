/*
 * Runs a page for editing the opening stock of the product and location named by the page
 * parameters typeid and ktypeid. It has a detail grid of quantities, prices, cargo slots, free
 * items, batch numbers and dates, three stock-age grids, and a serial-number panel. Initialize
 * wires the selectors and then calls InitParams, which shapes the columns from user settings and
 * server flags. It then calls FormEnable, which locks or unlocks editing and records how many
 * stock-age rows were loaded. Grid events keep unit and base-unit quantities, totals and floating
 * quantities in step, and stop edits and deletes on rows with a lock number. btnOkClick validates
 * every row against those same settings and then sends the data with the chosen unit rate to the
 * service.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CarpaClient.Common;
using Galbenia.Windows.Gaml;
using Galbenia.Windows.Controls;
using CarpaServer.Service.Proxy;
using Galbenia.Windows.Common;
using CarpaClient.LendBorrow;
using System.Collections;
using Carpa.Collections;
using Carpa.Net;
using DataGridRowEventArgs = Galbenia.Windows.Controls.DataGridRowEventArgsBase;
using CarpaClient.Utils;
using DataGridLength = System.Windows.Controls.DataGridLength;

namespace CarpaClient.Service
{
    /// <summary>
    /// Pairs the gaml form with its service proxy; the fields below carry state from InitParams and
    /// FormEnable into the save checks in btnOkClick.
    /// </summary>
    public class StockFingerStarBaseSimpleAction : PageAction<StockFingerStarBaseSimpleForm, StockFingerStarBaseSimpleServiceProxy>
    {
        /// <summary>
        /// Set from Service.ItemProduct in InitParams; btnOkClick reuses it so the item validation
        /// matches whether the item column was shown.
        /// </summary>
        private bool itemProductEnable = false;
        /// <summary>
        /// Set from Service.GoodsNumProduct in InitParams; combined with
        /// UserConfig.IfUseGoodsNumber both for column visibility and for the batch-number checks
        /// on save.
        /// </summary>
        private bool goodsNumProductEnable = false;
        /// <summary>
        /// Row count of bill's detailstock when FormEnable ran; btnOkClick refuses to save fewer
        /// rows than this. It stays 0 when the list was null or the feature is off.
        /// </summary>
        private int stockagestock = 0;
        private int stockagestype = 0;
        private int stockagegroup = 0;

        public StockFingerStarBaseSimpleAction(StockFingerStarBaseSimpleForm form)
            : base(form)
        {
        }

        public StockFingerStarBaseSimpleAction() { }

        protected override StockFingerStarBaseSimpleForm CreateForm()
        {
            // Every column name looked up later (cargoid, itemid, qty, nqty, price, total and so
            // on) must exist in this layout, because the lookups cast the result without checking
            // for null.
            return GamlReader.LoadForm<StockFingerStarBaseSimpleForm>("Service/StockFingerStarBaseSimple.gaml");
        }

        // 注册选择器事件
        private void RegisterCustomSelectorEvent(DataGrid grid)
        {
            // Gives each selector a reference to the grid. The casts assume the gaml binds
            // CargoSelectorInit and ItemSelectorInit; any other selector type yields null and the
            // assignment throws.
            var cargoColumn = grid.Columns["cargoid"] as XWSelectorColumn;
            (cargoColumn.Selector as CargoSelectorInit).grid = grid;
            var itemColumn = grid.Columns["itemid"] as XWSelectorColumn;
            (itemColumn.Selector as ItemSelectorInit).grid = grid;
        }

        // 界面参数迁移到此
        private void InitParams()
        {
            var form = Form;
            var ptypeid = PageParams.GetValue<string>("typeid");
            // A synchronous call whose result is needed right away to decide whether the
            // batch-number column is visible.
            this.goodsNumProductEnable = this.Service.GoodsNumProduct(ptypeid);

            // 配置化
            DateColumn producedataCol = form.grid.Columns["producedate"] as DateColumn;
            DateColumn validdateCol = form.grid.Columns["validdate"] as DateColumn;
            TextColumn goodsnumberCol = form.grid.Columns["goodsnumber"] as TextColumn;
            producedataCol.IsVisible = UserConfig.IfUseProduceDate;
            validdateCol.IsVisible = UserConfig.IfUseValidDate;
            // The batch-number column needs both the user setting and the product flag; btnOkClick
            // tests the same pair before requiring a batch number.
            goodsnumberCol.IsVisible = UserConfig.IfUseGoodsNumber && goodsNumProductEnable;

            //根据参数控制货位和自由项的显隐
            var cargoColumn = form.grid.Columns["cargoid"] as XWSelectorColumn;
            (cargoColumn.Selector as CargoSelectorInit).KTypeId = PageParams.GetValue<string>("ktypeid");
            var itemColumn = form.grid.Columns["itemid"] as XWSelectorColumn;
            // KTypeId is passed to the cargo selector even when the cargo column ends up hidden.
            cargoColumn.IsVisible = UserConfig.mngcargospace;

            //判断商品是否有自由项基础资料
            this.itemProductEnable = this.Service.ItemProduct(ptypeid);
            itemColumn.IsVisible = SysData.IsFreeItem && this.itemProductEnable;

            // 计算隐藏或显示的列的宽度
            double dWidthCurTmp = 0;
            // The widths of the hidden cargo and item columns are added up and given to the first
            // visible column in the order cargo, item, qty. Example: cargo hidden at 100 and item
            // visible at 80 gives item 180; if both are hidden, qty gains 180.
            if (!cargoColumn.IsVisible) dWidthCurTmp += cargoColumn.Width.Value;
            if (!itemColumn.IsVisible) dWidthCurTmp += itemColumn.Width.Value;

            // The flag is cleared as soon as one column takes the extra width, so the width is
            // added to only one column.
            bool bChangeFirstWidth = true;
            if (bChangeFirstWidth && cargoColumn.IsVisible)
            {
                cargoColumn.Width = new DataGridLength(cargoColumn.Width.Value + dWidthCurTmp);
                bChangeFirstWidth = false;
            }

            if (bChangeFirstWidth && itemColumn.IsVisible)
            {
                itemColumn.Width = new DataGridLength(itemColumn.Width.Value + dWidthCurTmp);
                bChangeFirstWidth = false;
            }

            //非浮动数量
            var qty = form.grid.Columns["qty"] as XWNumberColumn;
            if (bChangeFirstWidth)
            {
                qty.Width = new DataGridLength(qty.Width.Value + dWidthCurTmp);
            }

            // When floatnum is off, qty also absorbs the width of nqty, on top of any width gained
            // above.
            if (!Convert.ToBoolean(ServerContext["floatnum"]))
            {
                var nqty = form.grid.Columns["nqty"] as XWNumberColumn;
                qty.Width = new DataGridLength(qty.Width.Value + nqty.Width.Value);
            }

            // 根据参数判断单价、总金额的列内容是否替换为****
            var price = form.grid.Columns["price"] as XWNumberColumn;
            var total = form.grid.Columns["total"] as XWNumberColumn;
            // Without the cost-price permission, price and total cells show "****"; with it, the
            // empty ReplaceText leaves the values visible.
            price.ReplaceText = Limit.LIMIT_CHECKCOSTPRICE ? "" : "****";
            total.ReplaceText = Limit.LIMIT_CHECKCOSTPRICE ? "" : "****";
            
            //自由项
            var item = form.grid.Columns["itemid"] as XWSelectorColumn;
            // An asynchronous call: the item column's enabled state and its custom item fields are
            // set when the callback runs, using itemProductEnable as it was set earlier in this
            // method.
            Service.GetItemInfo(PageParams.GetValue<string>("typeid"), (v) =>
            {
                item.IsEnabled = this.itemProductEnable;
                if (this.itemProductEnable)
                {
                    (item.Selector as ItemSelectorInit).CustomItemId = v.GetValue<string>("customitemid");
                    (item.Selector as ItemSelectorInit).CustomItemName = v.GetValue<string>("customitemname");
                    (item.Selector as ItemSelectorInit).CustomItemFrom = v.GetValue<string>("customitemfrom");
                }
            });
        }

       

        //新增帐套状态控制编辑
        private void FormEnable()
        {
            
            // Editing needs both the server's account flag and the cost-price permission; either
            // one missing disables the controls below.
            bool accountEnable = Convert.ToBoolean(ServerContext["account"]) && Limit.LIMIT_CHECKCOSTPRICE;//开账：表体表状态控制为可编辑(属于B+期初登录，期初数是不知道结账的)

            Form.grid.IsEnabled = accountEnable;
            Form.btnOk.IsEnabled = accountEnable;
            Form.ddlRate.IsEnabled = accountEnable;
            Form.SerialPanelRun.IsEnabled = accountEnable;
            // When editing is off, the grid and serial panel are turned back on but made
            // read-only, so rows can still be selected (which drives the serial panel) without
            // being changed.
            if (accountEnable == false)//根据原來的Form.grid.IsReadOnly = true;不知是否合理 原来的Form.grid.IsReadOnly = true;属于参考模式下才有的。
            {
                Form.grid.IsEnabled = true;
                Form.grid.IsReadOnly = true;
                Form.SerialPanelRun.IsReadOnly = true;
                Form.SerialPanelRun.IsEnabled = true;
            }

            // The stock-age grids get no read-only fallback; they are simply disabled when editing
            // is off.
            Form.gridstock.IsEnabled = accountEnable;
            Form.gridstype.IsEnabled = accountEnable;
            Form.gridgroup.IsEnabled = accountEnable;

            // 库龄
            // 库龄控件隐藏、若有数据表格不允许删除
            if (Limit.LIMIT_INI_STOCKAGE)
            {
                // If the bill is missing, the three stock-age tabs stay visible and their loaded
                // counts stay 0, so the save checks still run on them.
                HashObject bill = this.ServerContext["bill"] as HashObject;
                if (bill != null)
                {
                    // A null list hides its tab, and btnOkClick then skips it. Otherwise the
                    // number of loaded rows is kept as the floor for btnOkClick.
                    if (bill["detailstock"] == null)
                        Form.tbstock.IsVisible = false;
                    else
                        stockagestock = ((bill["detailstock"] as IList).Count);

                    if (bill["detailstype"] == null)
                        Form.tbstype.IsVisible = false;
                    else
                        stockagestype = ((bill["detailstype"] as IList).Count);

                    if (bill["detailgroup"] == null)
                        Form.tbgroup.IsVisible = false;
                    else
                        stockagegroup = ((bill["detailgroup"] as IList).Count);
                }
            }
            else
            {
                Form.tbstock.IsVisible = false;
                Form.tbstype.IsVisible = false;
                Form.tbgroup.IsVisible = false;
            }
        }

        /// <summary>
        /// 根据录入基本单位数量或单位数量自动换算另一个数量,并根据数量与单价自动计算金额列
        /// 单位数量=基本单位数量/换算率
        /// 基本单位数量=单位数量*换算率
        /// </summary>
        public void CalcTotal(object sender, ColumnChangeEventArgs e)
        {
            // The rate is the selected unit's conversion factor. The edited quantity is converted
            // through it: qty = sqty / rate and sqty = qty * rate.
            var rate = decimal.Parse(Form.ddlRate.Value.ToString());
            var row = Form.grid.SelectedRowIndex;
            var ho = Form.grid.GetRowData(row);
            var columnDataField = (sender as XWNumberColumn).DataField;

            // Example with rate 12: entering sqty 24 sets qty to 2, and entering qty 3 sets sqty
            // to 36. Clearing either value clears the other.
            if (columnDataField == "sqty")
            {
                if (!string.IsNullOrEmpty(ho.GetValue<string>("sqty")))
                {
                    ho["qty"] = ho.GetValue<decimal>("sqty", 0).ToQty() / rate;
                }
                else
                {
                    ho["qty"] = null;
                }
            }
            else if (columnDataField == "qty")
            {
                if (!string.IsNullOrEmpty(ho.GetValue<string>("qty")))
                {
                    ho["sqty"] = ho.GetValue<decimal>("qty", 0).ToQty() * rate;
                }
                else
                {
                    ho["sqty"] = null;
                }
            }

            // Total is cleared only when both price and qty are empty; otherwise a missing value
            // counts as 0, so price 5 with no qty gives total 0.
            if (string.IsNullOrEmpty(ho.GetValue<string>("price")) && string.IsNullOrEmpty(ho.GetValue<string>("qty")))
            {
                ho["total"] = null;
            }
            else
            {
                ho["total"] = (ho.GetValue<decimal>("price", 0) * ho.GetValue<decimal>("qty", 0)).ToTotal(); 
            }

            // 严格库存模式下使用浮动数量
            if (Convert.ToBoolean(ServerContext["floatnum"]) && ((sender as XWNumberColumn).DataField == "qty" || (sender as XWNumberColumn).DataField == "sqty"))
            {
                // The row index and row data are captured at event time. The row is written inside
                // the callback so that the new nqty (sqty times the returned rate) is included.
                this.Service.NqtyRate(PageParams.GetValue<string>("typeid"), (v) =>
                {
                    if (string.IsNullOrEmpty(ho.GetValue<string>("sqty")))
                    {
                        ho["nqty"] = null;
                    }
                    else
                    {
                        ho["nqty"] = (Convert.ToDecimal(ho["sqty"]) * v).ToQty();
                    }

                    Form.grid.ModifyRowData(row, ho);
                });
            }
            else
                Form.grid.ModifyRowData(row, ho);
        }

        public void btnOkClick(object sender, EventArgs e)
        {
            // Saving is refused first if the service reports that this ktypeid has already been
            // opened.
            UIUtils.CheckError(Service.Account(PageParams.GetValue<string>("ktypeid")), "该分支机构已经开账");

            var form = Form;
            // A snapshot of the whole form; the two page parameters are added so the server knows
            // the product and location.
            var data = form.SaveData();
            data["ktypeid"] = PageParams.GetValue<string>("ktypeid");
            data["ptypeid"] = PageParams.GetValue<string>("typeid");
            var details = data["details"] as ArrayList;

            bool cargoEnable = UserConfig.mngcargospace;
            bool itemEnable = SysData.IsFreeItem && this.itemProductEnable;
            bool goodsNumberEnable = UserConfig.IfUseGoodsNumber && this.goodsNumProductEnable;
            bool produceDateEnable = UserConfig.IfUseProduceDate;
            bool validDateEnable = UserConfig.IfUseValidDate;

            // The cols list follows the optional columns that are in use, so
            // CommonUtils.DelNullRow judges the detail rows by the same fields the user can fill.
            var cols = new List<string> { "qty", "price", "total"};
            if (goodsNumberEnable) cols.Add("goodsnumber");

            if (produceDateEnable) cols.Add("producedate");
            if (validDateEnable) cols.Add("validdate");
            if (Convert.ToBoolean(ServerContext["floatnum"]))
            {
                cols.Add("nqty");
            }
            if (cargoEnable) cols.Add("cargoid");
            if (itemEnable) cols.Add("itemid");

            CommonUtils.DelNullRow(details, cols);

            if (details.Count > 0)
            {
                // A serialcount of 0 turns off the serial length check below.
                int serialcount = int.Parse(Form.serialcount.Value.ToString());//序列号长度
                int ifserial = int.Parse(Form.ifserial.Value.ToString());//是否辅助序列号管理
                string err = "第【{0}】行没有填写";
                foreach (HashObject detail in details)
                {
                    // __rowIndex is zero-based, so 1 is added for the row numbers in the messages.
                    int rowindex = detail.GetValue<int>("__rowIndex") + 1;
                    // A missing or empty locknumber counts as 0, which puts no floor on sqty.
                    int LockNumber = 0;
                    if (detail.ContainsKey("locknumber"))
                    {
                        if (!string.IsNullOrEmpty(detail.GetValue<string>("locknumber", string.Empty)))
                        {
                            LockNumber = detail.GetValue<int>("locknumber", 0);
                        }
                    }
                    if (cargoEnable)
                        UIUtils.CheckError(string.IsNullOrEmpty(detail.GetValue<string>("qty")), string.Format(err + "数量", rowindex));
                    // Every row needs a positive qty, an sqty of at least its lock number, and a
                    // price that is present and not negative.
                    UIUtils.CheckError(detail.GetValue<decimal>("qty") <= 0, string.Format("第【{0}】行，数量不能为负或零", rowindex));
                    UIUtils.CheckError(detail.GetValue<decimal>("sqty") < LockNumber, string.Format("第【{0}】行，基本单位数量不能小于锁库数量", rowindex));
                    UIUtils.CheckError(string.IsNullOrEmpty(detail.GetValue<string>("price")) || detail.GetValue<decimal>("price") < 0, string.Format("列表1 第【{0}】行，没有填写合法的单价", rowindex));
                    UIUtils.CheckError(Convert.ToBoolean(ServerContext["floatnum"]) && string.IsNullOrEmpty(detail.GetValue<string>("nqty")), string.Format(err + "浮动数量", rowindex));
                    UIUtils.CheckError(Convert.ToBoolean(ServerContext["floatnum"]) && detail.GetValue<decimal>("nqty") < 0, string.Format("第【{0}】行，浮动数量不能为负", rowindex));
                    UIUtils.CheckError(cargoEnable && (string.IsNullOrEmpty(detail.GetValue<string>("cargoid")) || detail.GetValue<string>("cargoid") == "0"), string.Format(err + "货位", rowindex));
                    // Cargo ownership is checked on the server row by row, with a new proxy each
                    // time.
                    if (cargoEnable)
                    {
                        var proxy = new StockStartBaseServiceProxy();
                        UIUtils.CheckError((!proxy.CheckCargo(PageParams.GetValue<string>("ktypeid"), detail.GetValue<int>("cargoid", 0))), string.Format("第【{0}】行货位不属于该仓库或已删除或已停用", rowindex));
                    }
                    UIUtils.CheckError(itemEnable && (string.IsNullOrEmpty(detail.GetValue<string>("itemid")) || detail.GetValue<string>("itemid") == "0"), string.Format(err + "自由项", rowindex));
                    UIUtils.CheckError(goodsNumberEnable && string.IsNullOrEmpty(detail.GetValue<string>("goodsnumber")), string.Format(err + "批号", rowindex));

                    string serials = detail.GetValue<string>("serial", string.Empty);
                    var serialArray = new string[] { };
                    int serialCount = detail.GetValue<int>("sqty", 0);

                    if (!(string.IsNullOrEmpty(serials) || string.IsNullOrWhiteSpace(serials)))
                    {
                        // Serials are stored as one string joined by 'я', and empty pieces are
                        // dropped, so "AяBяя" gives A and B.
                        serialArray = serials.Split('я').Where(item => !string.IsNullOrEmpty(item)).ToArray<string>();
                        if (UserConfig.mngSerial)
                        {
                            foreach (string serial in serialArray)
                            {
                                // Only with serial management on: each serial must be exactly
                                // serialcount characters long (when serialcount is not 0), and a
                                // serial appearing twice in the same row is reported.
                                UIUtils.CheckError(serialcount != 0 && serial.Length != serialcount, string.Format("第【{0}】序列号【{1}】不符合长度{2},请确认后重试", rowindex, serial, serialcount));
                                if (serialArray.Where(t => t.Equals(serial) && !string.IsNullOrEmpty(t)).Count() > 1)
                                {
                                    UIUtils.CheckError(serial != string.Empty, string.Format("列表1 第【{0}】行序列号【{1}】重复", rowindex, serial));
                                }
                            }
                        }

                    }

                    // Every row is compared with every row, including itself; Equals is used to
                    // skip the self-comparison in the checks below.
                    foreach (HashObject detail2 in details)
                    {
                        string goodsNumber1 = detail.GetValue<string>("goodsnumber", string.Empty);
                        string productDate1 = detail.GetValue<string>("producedate", string.Empty);
                        string validDate1 = detail.GetValue<string>("validdate", string.Empty);
                        string goodsNumber2 = detail2.GetValue<string>("goodsnumber", string.Empty);
                        string productDate2 = detail2.GetValue<string>("producedate", string.Empty);
                        string validDate2 = detail2.GetValue<string>("validdate", string.Empty);

                        string serial1 = detail2.GetValue<string>("serial", string.Empty);

                        // Null guards, so the Length tests below cannot throw on a stored null.
                        if (productDate1 == null) productDate1 = string.Empty;
                        if (validDate1 == null) validDate1 = string.Empty;
                        if (productDate2 == null) productDate2 = string.Empty;
                        if (validDate2 == null) validDate2 = string.Empty;

                        // Values of 8 or more characters are parsed and rewritten as yyyy-MM-dd,
                        // so the same date typed in different formats compares equal. Shorter
                        // values are compared as typed.
                        productDate1 = productDate1.Length >= 8 ? Convert.ToDateTime(productDate1).ToString("yyyy-MM-dd") : productDate1;
                        validDate1 = validDate1.Length >= 8 ? Convert.ToDateTime(validDate1).ToString("yyyy-MM-dd") : validDate1;
                        productDate2 = productDate2.Length >= 8 ? Convert.ToDateTime(productDate2).ToString("yyyy-MM-dd") : productDate2;
                        validDate2 = validDate2.Length >= 8 ? Convert.ToDateTime(validDate2).ToString("yyyy-MM-dd") : validDate2;

                        // Two different rows clash when their prices match and every enabled key
                        // field matches; a disabled field passes through its "|| !enabled" branch.
                        // Example: with only cargo enabled, two rows both on cargo 3 at price 10
                        // are rejected.
                        UIUtils.CheckError(!detail.Equals(detail2) &&
                            (cargoEnable && detail.GetValue<string>("cargoid", "0") == detail2.GetValue<string>("cargoid", "0") || !cargoEnable) &&/*仓库启用货位，且如果两行货位一致，则为TRUE*//*仓库没启用货位，则为TRUE*/
                            (itemEnable && detail.GetValue<string>("itemid", "0") == detail2.GetValue<string>("itemid", "0") || !itemEnable) &&
                            (goodsNumberEnable && goodsNumber1 == goodsNumber2 || !goodsNumberEnable) &&
                            (produceDateEnable && productDate1 == productDate2 || !produceDateEnable) &&
                            (validDateEnable && validDate1 == validDate2 || !validDateEnable) &&
                            detail.GetValue<decimal>("price", 0) == detail2.GetValue<decimal>("price", 0),
                            string.Format("列表2 第【{0}】行与【{1}】行存在相同的单价 {2} {3} {4} {5} {6} ",
                                rowindex, detail2.GetValue<int>("__rowIndex") + 1,
                                cargoEnable ? "货位" : "", itemEnable ? "自由项" : "", goodsNumberEnable ? "批号" : "",
                                produceDateEnable ? "生产日期" : "", validDateEnable ? "效期至" : ""));

                        // Serials of the current row that also appear in the other row are
                        // collected into one comma-separated list for the message.
                        if (!detail.Equals(detail2))
                        {
                            if (!(string.IsNullOrEmpty(serial1) || string.IsNullOrWhiteSpace(serial1)))
                            {
                                string[] serialB = serial1.Split('я').Where(item => !string.IsNullOrEmpty(item)).ToArray<string>();

                                if (serialB.Length > 0)
                                {
                                    string[] ContainsArr = serialArray.Where(t => serialB.Contains(t)).ToArray<string>();
                                    string SameSerial = string.Empty;
                                    foreach (string serial in ContainsArr)
                                    {
                                        SameSerial += serial + ",";
                                    }
                                    UIUtils.CheckError(ContainsArr.Length > 0, string.Format("第【{0}】行与【{1}】行存在相同的序列号{2}请核对后重新确认",
                                        rowindex, detail2.GetValue<int>("__rowIndex") + 1, SameSerial));

                                }
                            }
                        }

                    }

                }
            }


            // Stock-age grids are checked whenever their tab is shown; deleting loaded rows is
            // refused.
            if (form.tbstock.IsVisible)
            {
                // The list comes from SaveData; the count check compares only totals, so a deleted
                // row followed by an added row passes.
                var dt = (data["detailstock"] as System.Collections.IList);

                UIUtils.CheckError(dt.Count < stockagestock, "仓库库龄不能删除数据");

                foreach (HashObject detail in dt)
                {
                    int rowindex = detail.GetValue<int>("__rowIndex") + 1;

                    string instockdate = detail.GetValue<string>("instockdate", string.Empty);
                    UIUtils.CheckError(string.IsNullOrEmpty(instockdate), string.Format("仓库库龄第【{0}】行没有填写入库日期", rowindex));
                    // The in-stock date must not be later than DateTime.Now on this machine; a
                    // positive TotalDays means a future date.
                    UIUtils.CheckError((Convert.ToDateTime(instockdate) - DateTime.Now).TotalDays > 0, string.Format("仓库库龄第【{0}】行入库日期不能大于当前服务器日期", rowindex));
                }
            }

            if (form.tbstype.IsVisible)
            {
                var dt = (data["detailstype"] as System.Collections.IList);

                UIUtils.CheckError(dt.Count < stockagestype, "分支机构库龄不能删除数据");

                foreach (HashObject detail in dt)
                {
                    int rowindex = detail.GetValue<int>("__rowIndex") + 1;

                    string instockdate = detail.GetValue<string>("instockdate", string.Empty);
                    UIUtils.CheckError(string.IsNullOrEmpty(instockdate), string.Format("分支机构库龄第【{0}】行没有填写入库日期", rowindex));
                    UIUtils.CheckError((Convert.ToDateTime(instockdate) - DateTime.Now).TotalDays > 0, string.Format("分支机构库龄第【{0}】行入库日期不能大于当前服务器日期", rowindex));
                }
            }

            if (form.tbgroup.IsVisible)
            {
                var dt = (data["detailgroup"] as System.Collections.IList);

                UIUtils.CheckError(dt.Count < stockagegroup, "集团库龄不能删除数据");

                foreach (HashObject detail in dt)
                {
                    int rowindex = detail.GetValue<int>("__rowIndex") + 1;

                    string instockdate = detail.GetValue<string>("instockdate", string.Empty);
                    UIUtils.CheckError(string.IsNullOrEmpty(instockdate), string.Format("集团库龄第【{0}】行没有填写入库日期", rowindex));
                    UIUtils.CheckError((Convert.ToDateTime(instockdate) - DateTime.Now).TotalDays > 0, string.Format("集团库龄第【{0}】行入库日期不能大于当前服务器日期", rowindex));
                }
            }
            // A null unit selection falls back to rate 1, and unitsid to 0 when the selected item
            // is not an IHashObject.
            decimal rate = (Form.ddlRate.Value == null ? 1 : decimal.Parse(Form.ddlRate.Value.ToString()));
            data["unitsid"] = Form.ddlRate.SelectedItem is IHashObject ? (Form.ddlRate.SelectedItem as IHashObject).GetValue<int>("unitsid", 0) : 0;//单位
            // An asynchronous save: ret 0 shows a success message whose callback runs form.DoOk;
            // any other ret shows the server's msg.
            this.Service.Add(data, rate, (v) =>
            {
                if (v.GetValue<int>("ret") == 0)
                    MessageBox.Show("保存成功", () => { form.DoOk(); });
                else MessageBox.Show(v["msg"].ToString());
            });        
        }

        /// <summary>
        /// Unit-change handler: ptypeunits holds the previous rate (updated at the end), so rate2
        /// is the old rate and rate the new one.
        /// </summary>
        internal void doPTypeUnitsChange(object sender, EventArgs e)
        {
            var rate = decimal.Parse(Form.ddlRate.Value.ToString());
            var rate2 = (Form.ptypeunits.Value == null ? 1 : decimal.Parse(Form.ptypeunits.Value.ToString()));
            // The saved data is used only for its row count; each row is read again through
            // GetRowData.
            var datas = Form.grid.SaveData();
            for (int i = 0; i < datas.Count; i++)
            {
                var ho = Form.grid.GetRowData(i);
                if (string.IsNullOrEmpty(ho.GetValue<string>("sqty")))
                {
                    ho["qty"] = null;
                }
                else
                {
                    // Example: sqty 24 and total 120 at rate 12 give qty 2 and price 60; after
                    // switching to rate 6, qty becomes 4 and price 30 (120 / 4).
                    ho["qty"] = ho.GetValue<decimal>("sqty", 0).ToQty() / rate;
                }

                if (string.IsNullOrEmpty(ho.GetValue<string>("price")))
                {
                    ho["price"] = null;
                }
                else
                {
                    // With a qty of 0, total / qty cannot be used, so the old price is scaled by
                    // new rate / old rate instead.
                    if (ho.GetValue<decimal>("qty", 0) != 0)   //换算率变化而调用该公式时，总计与单位总不一定相符，因此增加了判断
                        ho["price"] = (ho.GetValue<decimal>("total", 0) / ho.GetValue<decimal>("qty", 0)).ToPrice();
                    else
                        ho["price"] = (ho.GetValue<decimal>("price", 0) / rate2 * rate).ToPrice();
                }
                
               Form.grid.ModifyRowData(i, ho);
            }

            // Stores the new rate so the next unit change knows what to convert from.
            Form.ptypeunits.Value = Form.ddlRate.Value;
        }

        /// <summary>
        /// Shows a check mark for rows that have any serial text; other rows keep the text they
        /// were given.
        /// </summary>
        internal void doGetSNDisplayText(object sender, ColumnGetDisplayTextEventArgs e)
        {
            IHashObject rowData = e.RowData as IHashObject;
            if (rowData != null && rowData.ContainsKey("serial") && !string.IsNullOrEmpty(Convert.ToString(rowData["serial"])))
            {
                e.Text = "√";
            }
            
        }

        // 行选择改变
        // 手工输入单据时调用序列号表面展开窗体的相关方法
        internal void OnSelectionChanged(object sender, EventArgs e)
        {
            // The bill passed to the serial panel carries only the two page parameters; the server
            // bill is checked only for whether it exists.
            HashObject bill = new HashObject();
            var mBill = this.ServerContext["bill"] as HashObject;
            // Only selection changes raised by the serial control or the main grid go on.
            if ((!( sender == this.Form.serial)) && ( sender == this.Form.grid) == false)
            {
                return;
            }

            bill["ptypeid"] = PageParams.GetValue<string>("typeid");
            bill["ktypeid"] = PageParams.GetValue<string>("ktypeid");

            if (mBill == null)
            {
                return;
            }

            Run run = Form.SerialPanelRun;

            // If the panel's child form does not have an IniSerialPanelAction, there is nothing to
            // load into.
            IniSerialPanelAction action = run.ChildForm.Action as IniSerialPanelAction;
            if (action == null)
            {
                return;
            }

            if (Form.grid.SelectedItem != null)
            {
                action.OnLoadSerial(Form.grid, bill);
            }
        }

        // 序列号面板里的序列号输入框回车后
        internal void OnEnterPress(object sender, SelectorEnterPressEventArgs e)
        {
            Run run = Form.SerialPanelRun;

            IniSerialPanelAction action = run.ChildForm.Action as IniSerialPanelAction;
            if (action == null)
            {
                return;
            }

            // The text entered in the panel's serial box is handed to the panel action as a new
            // serial.
            action.AddNewSerial(e.Edit.Text);
        }

        /// <summary>
        /// 不允许编辑锁库记录行
        /// </summary>
        internal void OnCellBeginEdit(object sender, DataGridCellBeginEditEventArgs e)
        {
            var columnDataField = e.Column.DataField;
            // When serial management is on and ifserial is "0", sqty and hasSerial cannot be
            // edited on any row, whether new or existing.
            if ((columnDataField == "sqty" || columnDataField == "hasSerial") && Form.ifserial.Value.ToString().Equals("0") && UserConfig.mngSerial)
            {
                e.Cancel = true;
            }
            else if (e.RowData == null)
            {
                // A row without data has no lock number, so editing is allowed.
                e.Cancel = false;
            }
            else
            {
                var rowData = e.RowData as IHashObject;
                int LockNumber = 0;
                if (rowData.ContainsKey("locknumber"))
                {
                    if (!string.IsNullOrEmpty(rowData.GetValue<string>("locknumber", string.Empty)))
                    {
                        LockNumber = rowData.GetValue<int>("locknumber", 0);
                    }
                }
                // Only these columns are frozen on locked rows; qty and sqty stay editable, and
                // btnOkClick keeps sqty at or above the lock number.
                var columns = new List<string> { "price", "cargoid", "itemid", "producedate", "validdate", "goodsnumber" };
                if (columns.Contains(e.Column.DataField))
                {
                    if (LockNumber > 0)
                        e.Cancel = true;
                    else e.Cancel = false;
                }
            }
        }

        public virtual void doGridCellBeginEdit_StockAge(Object sender, DataGridCellBeginEditEventArgs e)
        {
            // An instockdate cell can be edited only on a row that already has data.
            if (e.Column.DataField == "instockdate" && e.RowData == null)
            { //非编辑状态 现货库存 执行数据行查询后直接编辑 取消
                e.Cancel = true;
            }
        }

        public void Grid_RowDeleting(object sender, DataGridRowDeletingEventArgs e)
        {
            // A missing, empty or zero locknumber lets the delete go ahead.
            decimal Locknumber = 0;
            var rowData = e.RowData as IHashObject;
            if (rowData != null)
            {
                if (rowData.ContainsKey("locknumber"))
                {
                    if (!string.IsNullOrEmpty(rowData.GetValue<string>("locknumber", string.Empty)))
                    {
                        Locknumber = rowData.GetValue<decimal>("locknumber", 0);
                    }
                }
            }
            if (Locknumber > 0)
            {
                // The user is alerted, and cancelling the event keeps the locked row in the grid.
                UIUtils.CheckAlert(true, "存在锁库记录，不允许删除");
                e.Cancel = true;
            }
        }


        /// <summary>
        /// Order matters: the selectors get the grid first, InitParams sets the fields and the
        /// column layout, and FormEnable then applies the account and stock-age state. The delete
        /// handler and the serial info label, which comes from a synchronous server call, follow.
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();
            RegisterCustomSelectorEvent(Form.grid);
            InitParams();
            FormEnable();
            var ptypeid = PageParams.GetValue<string>("typeid");
            var ktypeid = PageParams.GetValue<string>("ktypeid");
            this.Form.grid.RowDeleting += new EventHandler<DataGridRowDeletingEventArgs>(Grid_RowDeleting);
            Form.lblSerialInfo.Text = new StockStartBaseServiceProxy().GetSerialInfo(ptypeid, ktypeid);
            //策略管理 缺货决策生成的订单
            Form.grid.Columns["locknumber"].IsVisible = !AppUtilsClient.IsV1Version();

        }
    }
}
