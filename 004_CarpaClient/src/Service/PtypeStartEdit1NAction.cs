/*
 * Drives the stock opening-balance editor for one product in one branch, read from the page
 * parameters "typeid" and "ktypeid". Initialize sets the title from the costing flag, wires the
 * selectors and the grid2 row-delete guard, sizes and hides columns, and turns editing on or off
 * from the account flag and the cost-price permission. grid1 holds price/quantity lines and grid2
 * holds per-location lines with cargo, free item, serial and lock quantities; cell and unit-change
 * handlers keep quantities and totals consistent. btnOkClick checks both grids, checks the
 * optional stock-age tabs against the row counts FormEnable recorded, then sends the bill with the
 * unit rate to Service.Add.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Common;
using Carpa.Collections;
using Galbenia.Windows.Gaml;
using CarpaClient.Common;
using CarpaClient.Utils;
using CarpaClient.Service;
using DataGridLength = System.Windows.Controls.DataGridLength;

namespace CarpaClient.Service
{
    /// <summary>
    /// Each handler reads the product and branch ids from PageParams. Several handlers rely on
    /// ServerContext entries ("account", "floatnum", "bill") and on the field state that Initialize
    /// sets up first.
    /// </summary>
    public class PtypeStartEdit1NAction : PageAction<PtypeStartEdit1NForm, CarpaServer.Service.Proxy.PtypeStartEdit1NServiceProxy>
    {
        /// <summary>
        /// 商品自由项启用开关
        /// </summary>
        private bool itemProductEnable = false;

        public PtypeStartEdit1NAction(PtypeStartEdit1NForm form)
            : base(form)
        {
        }

        public PtypeStartEdit1NAction()
        {
        }

        /// <summary>
        /// Builds the form from its GAML layout rather than from code.
        /// </summary>
        protected override PtypeStartEdit1NForm CreateForm()
        {
            return GamlReader.LoadForm<PtypeStartEdit1NForm>("Service/PtypeStartEdit1N.gaml");
        }

        public override void Initialize()
        {
            // The base class runs first so that Form, PageParams and Service exist before the
            // title and the columns are touched.
            base.Initialize();
            if (Convert.ToString(PageParams["costing"]) == "1")//iscosting = 1 先进先出
                Form.Title = "库存期初编辑【先进先出】";
            else
                Form.Title = "库存期初编辑【后进先出】";
            // Selectors are given the grid before InitParams, which then sets the cargo selector's
            // branch id and the item selector's custom fields on the same selector objects.
            RegisterCustomSelectorEvent(Form.grid2);

            InitParams();

            // FormEnable runs after InitParams, so its enabled and read-only settings are applied
            // on top of the column setup.
            FormEnable();

            string typeId = PageParams.GetValue<string>("typeid");
            string ktypeid = PageParams.GetValue<string>("ktypeid");
            // The serial info label comes from a separate StockStartBaseServiceProxy, not from
            // this page's Service.
            Form.lblSerialInfo.Text = new CarpaServer.Service.Proxy.StockStartBaseServiceProxy().GetSerialInfo(typeId, ktypeid);
            // Only grid2 gets the row-delete guard; grid1 rows can be deleted freely.
            Form.grid2.RowDeleting += new EventHandler<DataGridRowDeletingEventArgs>(this.Grid_RowDeleting);
            // The lock-quantity column is hidden whenever AppUtilsClient.IsV1Version() returns
            // true.
            Form.grid2.Columns["locknumber"].IsVisible = !AppUtilsClient.IsV1Version();
        }

        private void RegisterCustomSelectorEvent(DataGrid grid)
        {
            // Both casts assume the GAML declares these columns with those selector types; a
            // different type would fail with a null reference here.
            var cargoColumn = grid.Columns["cargoid"] as XWSelectorColumn;
            (cargoColumn.Selector as CargoSelectorInit).grid = grid;
            var itemColumn = grid.Columns["itemid"] as XWSelectorColumn;
            (itemColumn.Selector as ItemSelectorInit).grid = grid;
        }

        private void InitParams()
        {
            var cargoColumn = Form.grid2.Columns["cargoid"] as XWSelectorColumn;
            (cargoColumn.Selector as CargoSelectorInit).KTypeId = PageParams.GetValue<string>("ktypeid");
           
            var item = Form.grid2.Columns["itemid"] as XWSelectorColumn;
            // Cargo is shown only when cargo-space management is on; the free-item column needs
            // both the system setting and the per-product switch.
            cargoColumn.IsVisible = UserConfig.mngcargospace;

            itemProductEnable = Service.ItemProduct(PageParams.GetValue<string>("typeid"));
            item.IsVisible = SysData.IsFreeItem && itemProductEnable;

            // The widths of hidden columns are added up so the grid keeps its total width.
            // Example: cargo 100 wide but hidden, item 80 wide and visible, so value is 100 and
            // item becomes 180.
            double? value = 0;
            if (!cargoColumn.IsVisible) value += cargoColumn.Width.Value;
            if (!item.IsVisible) value += item.Width.Value;
            // columnFlag makes sure only the first visible column, cargo before item, gets the
            // extra width. If both are visible, value stays 0; if both are hidden, the summed
            // width goes nowhere.
            bool columnFlag = true;
            if (columnFlag && cargoColumn.IsVisible)
            {
                cargoColumn.Width = new DataGridLength(cargoColumn.Width.Value + value.Value);
                columnFlag = false;
            }
            if (columnFlag && item.IsVisible)
            {
                item.Width = new DataGridLength(item.Width.Value + value.Value);
                columnFlag = false;
            }

            // When floatnum is off, the nqty column's width is added to qty.
            if (!Convert.ToBoolean(ServerContext["floatnum"]))
            {
                XWNumberColumn qtyColumn = Form.grid2.Columns["qty"] as XWNumberColumn;
                XWNumberColumn nqtyColumn = Form.grid2.Columns["nqty"] as XWNumberColumn;
                qtyColumn.Width = new DataGridLength(qtyColumn.Width.Value + nqtyColumn.Width.Value);
            }
            //根据是否有商品资料查看权限，替换价格显示为“****”字样
            var priceColumn = Form.grid1.Columns["price"] as XWNumberColumn;
            var totalColumn = Form.grid1.Columns["total"] as XWNumberColumn;
            // An empty ReplaceText is used when the user may see cost prices; otherwise price and
            // total are shown as asterisks.
            priceColumn.ReplaceText = Limit.LIMIT_CHECKCOSTPRICE ? "" : "****";
            totalColumn.ReplaceText = Limit.LIMIT_CHECKCOSTPRICE ? "" : "****";
            // The custom item fields are copied in the callback, and only when the product has
            // free items enabled; otherwise the item column is just disabled.
            Service.GetItemInfo(PageParams.GetValue<string>("typeid"), v =>
            {
                item.IsEnabled = itemProductEnable;
                if (itemProductEnable)
                {
                    (item.Selector as ItemSelectorInit).CustomItemId = v.GetValue<string>("customitemid", string.Empty);
                    (item.Selector as ItemSelectorInit).CustomItemName = v.GetValue<string>("customitemname", string.Empty);
                    (item.Selector as ItemSelectorInit).CustomItemFrom = v.GetValue<string>("customitemfrom", string.Empty);
                }
            });
        }

        private void FormEnable()
        {
            // Editing needs both an open account flag in ServerContext and the cost-price
            // permission.
            bool flag = Convert.ToBoolean(ServerContext["account"]) && Limit.LIMIT_CHECKCOSTPRICE;
            Form.grid1.IsEnabled = flag;
            Form.grid2.IsEnabled = flag;
            Form.btnOk.IsEnabled = flag;
            Form.ddlRate.IsEnabled = flag;
            Form.SerialPanelRun.IsEnabled = flag;
            // Without permission the grids and serial panel are re-enabled but made read-only, so
            // users can still look at and scroll the data while edits are blocked; with permission
            // the read-only state is left as declared.
            if (!flag)
            {
                Form.grid1.IsEnabled = true;
                Form.grid1.IsReadOnly = true;

                Form.grid2.IsEnabled = true;
                Form.grid2.IsReadOnly = true;

                Form.SerialPanelRun.IsReadOnly = true;
                Form.SerialPanelRun.IsEnabled = true;
            }
            Form.gridstock.IsEnabled = flag;
            Form.gridstype.IsEnabled = flag;
            Form.gridgroup.IsEnabled = flag;
            // The stock-age tabs are shown only with the stock-age permission. Each one is hidden
            // when the bill has no matching detail list, and otherwise its current row count is
            // stored for the no-delete check in btnOkClick.
            if (Limit.LIMIT_INI_STOCKAGE)
            {
                IHashObject bill = ServerContext["bill"] as IHashObject;
                // Without a bill the stock-age tabs keep their default visibility, and the counts
                // stay 0, so their no-delete checks never refuse.
                if (bill == null) return;
                if (bill["detailstock"] == null)
                    Form.tbstock.IsVisible = false;
                else
                    stockagestock = (bill["detailstock"] as IList).Count;
                if (bill["detailstype"] == null)
                    Form.tbstype.IsVisible = false;
                else
                    stockagestype = (bill["detailstype"] as IList).Count;
                if (bill["detailgroup"] == null)
                    Form.tbgroup.IsVisible = false;
                else
                    stockagegroup = (bill["detailgroup"] as IList).Count;
            }
            else
            {
                Form.tbstock.IsVisible = false;
                Form.tbstype.IsVisible = false;
                Form.tbgroup.IsVisible = false;
            }
        }

        /// <summary>
        /// Works on grid1's selected row, which is taken to be the row that just changed. Example:
        /// price 2.5 and qty 4 give total 10 (rounded by ToTotal).
        /// </summary>
        public void CalcTotal(object sender, ColumnChangeEventArgs e)
        {
            int row = Form.grid1.SelectedRowIndex;
            IHashObject ho = Form.grid1.GetRowData(row) as IHashObject;
            // Total is cleared only when both inputs are empty; if just one is empty it counts as
            // 0, so price 5 with no qty gives total 0.
            if (string.IsNullOrEmpty(ho.GetValue<string>("price")) && string.IsNullOrEmpty(ho.GetValue<string>("qty")))
                ho["total"] = null;
            else
                ho["total"] = (ho.GetValue<decimal>("price", 0) * ho.GetValue<decimal>("qty", 0)).ToTotal();
            Form.grid1.ModifyRowData(row, ho, true);
        }

        public void btnOkClick(object sender, EventArgs e)
        {
            #region 校验
            // This guard runs before any row checks. The save is stopped if Service.Account
            // reports the branch's account as already opened.
            UIUtils.CheckError(Service.Account(PageParams.GetValue<string>("ktypeid")), "该分支机构已经开账");
            IHashObject ho = Form.SaveData();
            ho["ktypeid"] = PageParams.GetValue<string>("ktypeid");
            ho["ptypeid"] = PageParams.GetValue<string>("typeid");

            // Rows come from Form.SaveData, so edits to these lists do not change the grids
            // themselves.
            ArrayList items1 = ho["details1"] as ArrayList;
            ArrayList items2 = ho["details2"] as ArrayList;
            //货位管理
            bool mngcargospace = UserConfig.mngcargospace;
            //自由项启用
            bool isFreeItem = SysData.IsFreeItem && itemProductEnable;
            // Blank trailing rows are dropped before validation. For grid2 the columns DelNullRow
            // looks at follow the same switches as the visible inputs: cargo, item, nqty when
            // floatnum is on, and always qty.
            CommonUtils.DelNullRow(items1, new List<string>() { "qty", "price", "total" });
            List<string> propertys = new List<string>();
            if (mngcargospace) propertys.Add("cargoid");
            if (isFreeItem) propertys.Add("itemid");
            if (Convert.ToBoolean(ServerContext["floatnum"])) propertys.Add("nqty");
            propertys.Add("qty");
            CommonUtils.DelNullRow(items2, propertys);

            int snlen = int.Parse(Form.serialcount.Value.ToString());
            int issnmng = int.Parse(Form.ifserial.Value.ToString());

            // Row checks run only when at least one grid still has rows after the blank rows are
            // dropped; two empty grids skip straight to the stock-age checks.
            if (items1.Count > 0 || items2.Count > 0)
            {
                // The qty footers of the two grids are compared, so the per-price quantities and
                // the per-location quantities have to add up to the same total.
                UIUtils.CheckError(Form.grid1.Columns["qty"].Footer != Form.grid2.Columns["qty"].Footer, "两列表统计合计数量不一致，请检查数量");
                string msg = "第【{0}】行没有填写";
                foreach (var item in items1)
                {
                    IHashObject currRow = (IHashObject)item;
                    // __rowIndex is zero-based, so one is added for the 1-based row numbers in
                    // messages.
                    int rowIndex = currRow.GetValue<int>("__rowIndex") + 1;
                    UIUtils.CheckError(string.IsNullOrEmpty(currRow.GetValue<string>("price")) || currRow.GetValue<decimal>("price") < 0, string.Format("第【{0}】行，没有填写合法的单价", rowIndex));
                    UIUtils.CheckError(string.IsNullOrEmpty(currRow.GetValue<string>("qty")), string.Format("列表1" + msg + "数量", rowIndex));
                    UIUtils.CheckError(currRow.GetValue<decimal>("qty") <= 0, string.Format("列表1 第【{0}】行，数量不能为负或零", rowIndex));

                    // Every pair of rows is compared, skipping a row against itself through
                    // Equals. Two rows with the same price, or both with no price (read as 0),
                    // fail.
                    foreach (var item1 in items1)
                    {
                        IHashObject nextRow = (IHashObject)item1;
                        UIUtils.CheckError(!currRow.Equals(nextRow) && currRow.GetValue<decimal>("price", 0) == nextRow.GetValue<decimal>("price", 0), string.Format("列表1 第【{0}】行与【{1}】行存相同的单价的数据", rowIndex, nextRow.GetValue<int>("__rowIndex") + 1));
                    }
                }
                foreach (var item in items2)
                {
                    IHashObject currRow = (IHashObject)item;
                    int rowIndex = currRow.GetValue<int>("__rowIndex") + 1;
                    decimal lockNumber = 0;

                    // An empty lock quantity counts as 0, so the qty-versus-lock check below only
                    // limits rows that already carry a locked amount.
                    if (currRow.ContainsKey("locknumber") && !string.IsNullOrEmpty(currRow.GetValue<string>("locknumber", string.Empty)))
                    {
                        lockNumber = currRow.GetValue<decimal>("locknumber", 0);
                    }
                    UIUtils.CheckError(mngcargospace && (string.IsNullOrEmpty(currRow.GetValue<string>("cargoid")) || currRow.GetValue<string>("cargoid") == "0"), string.Format(msg + "货位", rowIndex));
                    if (mngcargospace)
                    {
                        // Each row's cargo id is checked on the server against the branch, one
                        // call per row.
                        CarpaServer.Service.Proxy.StockStartBaseServiceProxy proxy = new CarpaServer.Service.Proxy.StockStartBaseServiceProxy();
                        UIUtils.CheckError(!proxy.CheckCargo(PageParams.GetValue<string>("ktypeid"), currRow.GetValue<int>("cargoid", 0)), string.Format("第【{0}】行货位不属于该仓库或已删除或已停用", rowIndex));
                    }
                    UIUtils.CheckError(isFreeItem && itemProductEnable && (string.IsNullOrEmpty(currRow.GetValue<string>("itemid")) || currRow.GetValue<string>("itemid") == "0"), string.Format(msg + "自由项", rowIndex));
                    UIUtils.CheckError(string.IsNullOrEmpty(currRow.GetValue<string>("qty")), string.Format("列表2" + msg + "数量", rowIndex));
                    UIUtils.CheckError(Convert.ToBoolean(ServerContext["floatnum"]) && string.IsNullOrEmpty(currRow.GetValue<string>("nqty")), string.Format(msg + "浮动数量", rowIndex));
                    UIUtils.CheckError(currRow.GetValue<decimal>("qty") <= 0, string.Format("列表2 第【{0}】行，数量不能为负或零", rowIndex));
                    UIUtils.CheckError(Convert.ToBoolean(ServerContext["floatnum"]) && currRow.GetValue<decimal>("nqty") < 0, string.Format("第【{0}】行，浮动数量不能为负", rowIndex));
                    UIUtils.CheckError(currRow.GetValue<decimal>("qty") < lockNumber, string.Format("第【{0}】行，数量不能小于锁库数量", rowIndex));
                    string currSerial = currRow.GetValue<string>("serial", string.Empty);
                    string[] currserialA = new string[] { };
                    int cursqty = currRow.GetValue<int>("sqty", 0);
                    if (!string.IsNullOrEmpty(currSerial) && !string.IsNullOrWhiteSpace(currSerial))
                    {
                        // The serial field holds several numbers joined by the character built
                        // from 0x044F; empty pieces from leading, trailing or doubled separators
                        // are dropped.
                        currserialA = currSerial.Split(Convert.ToChar(0x044F)).Where(item1 => !string.IsNullOrEmpty(item1)).ToArray();
                        if (UserConfig.mngSerial)
                        {
                            foreach (string sn in currserialA)
                            {
                                // A snlen of 0 turns the length check off. Example: snlen 8 with
                                // serial "ABC" fails because its length is 3.
                                UIUtils.CheckError(snlen != 0 && sn.Length != snlen, string.Format("第【{0}】序列号【{1}】不符合长度{2},请确认后重试", rowIndex, sn, snlen));
                            }
                        }
                    }
                    foreach (var item1 in items2)
                    {
                        IHashObject nextRow = (IHashObject)item1;
                        string nextSerial = nextRow.GetValue<string>("serial", string.Empty);
                        // Two different rows clash when they share cargo (if managed) and item (if
                        // free items apply). If neither switch is on, both parts are true for any
                        // two rows, so grid2 may hold only one row.
                        UIUtils.CheckError(!currRow.Equals(nextRow) && (mngcargospace && currRow.GetValue<string>("cargoid", "0") == nextRow.GetValue<string>("cargoid", "0") || !mngcargospace) && (isFreeItem && currRow.GetValue<string>("itemid", "0") == nextRow.GetValue<string>("itemid", "0") || !isFreeItem), string.Format("列表2 第【{0}】行与【{1}】行存在相同的{2} {3}数据", rowIndex, nextRow.GetValue<int>("__rowIndex") + 1, mngcargospace ? "货位" : "", isFreeItem ? "自由项" : ""));//判断是否存在填写重复
                        if (!currRow.Equals(nextRow))
                        {

                            //校验序列号不能重复添加
                            if (currserialA.Length > 0)
                            {
                                if (!string.IsNullOrEmpty(nextSerial) && !string.IsNullOrWhiteSpace(nextSerial))
                                {
                                    string[] nextserialB = nextSerial.Split(Convert.ToChar(0x044F)).Where(item2 => !string.IsNullOrEmpty(item2)).ToArray();
                                    if (nextserialB.Length > 0)
                                    {
                                        // The shared serials between the two rows are joined with
                                        // a trailing comma for the message; any overlap fails.
                                        var result = currserialA.Where(t => nextserialB.Contains(t)).ToArray();
                                        string vstr = string.Empty;
                                        foreach (string str in result)
                                        {
                                            vstr += str + ",";
                                        }
                                        UIUtils.CheckError(result.Length > 0, string.Format("第【{0}】行与【{1}】行存在相同的序列号{2}请核对后重新确认", rowIndex, nextRow.GetValue<int>("__rowIndex") + 1, vstr));
                                    }
                                }
                            }
                        }
                    }
                }
            }

            if (Form.tbstock.IsVisible)
            {
                IList list = ho["detailstock"] as IList;
                // A list shorter than the count recorded at load means rows were deleted, which is
                // refused for this tab.
                UIUtils.CheckError(list.Count < stockagestock, "仓库库龄不能删除数据");
                foreach (var item in list)
                {
                    IHashObject currRow = (IHashObject)item;
                    int rowIndex = currRow.GetValue<int>("__rowIndex") + 1;
                    string instockdate = currRow.GetValue<string>("instockdate", string.Empty);
                    UIUtils.CheckError(string.IsNullOrEmpty(instockdate), string.Format("仓库库龄第【{0}】行没有填写入库日期", rowIndex));
                    // A date-only string converts to midnight, so today's date passes and only a
                    // later day fails. Example: entered tomorrow gives a positive TotalDays.
                    UIUtils.CheckError((Convert.ToDateTime(instockdate) - DateTime.Now).TotalDays > 0, string.Format("仓库库龄第【{0}】行入库日期不能大于当前服务器日期", rowIndex));
                }
            }

            if (Form.tbstype.IsVisible)
            {
                IList list = ho["detailstype"] as IList;
                UIUtils.CheckError(list.Count < stockagestype, "分支机构库龄不能删除数据");
                foreach (var item in list)
                {
                    IHashObject currRow = (IHashObject)item;
                    int rowIndex = currRow.GetValue<int>("__rowIndex") + 1;
                    string instockdate = currRow.GetValue<string>("instockdate", string.Empty);
                    UIUtils.CheckError(string.IsNullOrEmpty(instockdate), string.Format("分支机构库龄第【{0}】行没有填写入库日期", rowIndex));
                    UIUtils.CheckError((Convert.ToDateTime(instockdate) - DateTime.Now).TotalDays > 0, string.Format("分支机构库龄第【{0}】行入库日期不能大于当前服务器日期", rowIndex));
                }
            }

            if (Form.tbgroup.IsVisible)
            {
                IList list = ho["detailgroup"] as IList;
                UIUtils.CheckError(list.Count < stockagegroup, "集团库龄不能删除数据");
                foreach (var item in list)
                {
                    IHashObject currRow = (IHashObject)item;
                    int rowIndex = currRow.GetValue<int>("__rowIndex") + 1;
                    string instockdate = currRow.GetValue<string>("instockdate", string.Empty);
                    UIUtils.CheckError(string.IsNullOrEmpty(instockdate), string.Format("集团库龄第【{0}】行没有填写入库日期", rowIndex));
                    UIUtils.CheckError((Convert.ToDateTime(instockdate) - DateTime.Now).TotalDays > 0, string.Format("集团库龄第【{0}】行入库日期不能大于当前服务器日期", rowIndex));
                }
            }
            #endregion
            // With no unit selected the rate is 1, which means the base unit.
            decimal rateValue = Form.ddlRate.Value == null ? 1 : decimal.Parse(Form.ddlRate.Value.ToString());
            // unitsid falls back to 0 when the selected item is not an IHashObject.
            ho["unitsid"] = Form.ddlRate.SelectedItem is IHashObject ? (Form.ddlRate.SelectedItem as IHashObject).GetValue<int>("unitsid", 0) : 0;
            Service.Add(ho,
               rateValue,
                v =>
                {
                    // A ret of 0 means success; the form is closed with DoOk only after the user
                    // dismisses the message, and otherwise the server's msg text is shown and the
                    // form stays open.
                    if (v.GetValue<int>("ret") == 0)
                        MessageBox.Show("保存成功", () =>
                        {
                            Form.DoOk();
                        });
                    else
                        MessageBox.Show(v["msg"].ToString());
                });
        }

        public void CalcNqty(object sender, EventArgs e)
        {
            // sqty is the base quantity and qty the entered unit quantity. Example: rate 12 and
            // qty 2 give sqty 24; sqty 36 gives qty 3.
            decimal rateValue = Form.ddlRate.Value == null ? 1 : decimal.Parse(Form.ddlRate.Value.ToString());
            //公式：入库辅数量=基本数量/当前单位辙算率
            string column = (sender as XWNumberColumn).DataField;
            // The selected row index is captured now and reused in the callback below.
            int row = Form.grid2.SelectedRowIndex;
            IHashObject ho = Form.grid2.GetRowData(row) as IHashObject;
            if (column == "sqty")
            {
                if (!string.IsNullOrEmpty(ho.GetValue<string>("sqty")))
                    ho["qty"] = (ho.GetValue<decimal>("sqty", 0) / rateValue).ToQty();
                else
                    ho["qty"] = null;
            }
            else if (column == "qty")
            {
                if (!string.IsNullOrEmpty(ho.GetValue<string>("qty")))
                    ho["sqty"] = (ho.GetValue<decimal>("qty", 0) * rateValue).ToQty();
                else
                    ho["sqty"] = null;
            }

            // With floatnum on, the row is written back only in the NqtyRate callback after nqty =
            // sqty × rate. Otherwise it is written at once.
            if (Convert.ToBoolean(ServerContext["floatnum"]))
                
                Service.NqtyRate(PageParams.GetValue<string>("typeid"), v =>
                {
                    if (string.IsNullOrEmpty(ho.GetValue<string>("sqty")))
                        ho["nqty"] = null;
                    else
                        ho["nqty"] = (Convert.ToDecimal(ho["sqty"]) * v).ToQty();

                    Form.grid2.ModifyRowData(row, ho, true);
                });
            else
            {
                Form.grid2.ModifyRowData(row, ho, true);
            }
        }


        /// <summary>
        /// 商品辅助换算单位改变，重新计算修改明细与详细明细
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void doPTypeUnitsChange(object sender, EventArgs e)
        {
            decimal rate = CarpaClient.Utils.DigitConfigExtension.ToExchangeRate(decimal.Parse(Form.ddlRate.Value.ToString()));
            decimal rate1 = CarpaClient.Utils.DigitConfigExtension.ToExchangeRate(decimal.Parse(Form.ptypeunits.Value.ToString()));
            IList item2 = Form.grid1.SaveData();
            for (int i = 0; i < item2.Count; i++)
            {
                // Example: rate1 1, rate 12, qty 24 and total 240 become qty 2 and price 120. The
                // total is kept and the price is worked out again from it.
                IHashObject ho = Form.grid1.GetRowData(i) as IHashObject;
                if (string.IsNullOrEmpty(ho.GetValue<string>("price")) && string.IsNullOrEmpty(ho.GetValue<string>("qty")))
                    ho["total"] = null;
                else if (!string.IsNullOrEmpty(ho.GetValue<string>("qty")))
                {
                    decimal qty = (decimal.Parse(ho.GetValue<string>("qty").ToString()) * rate1 / rate).ToQty();
                    // If the converted qty rounds to 0 the old price is kept, which avoids
                    // dividing by zero.
                    if (qty != 0) ho["price"] = (ho.GetValue<decimal>("total", 0) / qty).ToPrice();
                    ho["qty"] = qty;
                }
                Form.grid1.ModifyRowData(i, ho, true);
            }

            // ptypeunits must be updated after grid1 has been converted so that the next change
            // starts from this unit. rate and rate1 were already captured, so grid2 uses the same
            // ratio.
            Form.ptypeunits.Value = Form.ddlRate.Value;
            item2 = Form.grid2.SaveData();
            // grid2's qty and lock quantity are scaled inside the NqtyRate callback; sqty, the
            // base quantity, is left as it is.
            Service.NqtyRate(PageParams.GetValue<string>("typeid", ""), v =>
            {
                for (int i = 0; i < item2.Count; i++)
                {
                    IHashObject ho = Form.grid2.GetRowData(i) as IHashObject;
                    if (!string.IsNullOrEmpty(ho.GetValue<string>("qty")))
                    {
                        ho["qty"] = (ho.GetValue<decimal>("qty", 0) * rate1 / rate).ToQty();
                    }
                    if (!string.IsNullOrEmpty(ho.GetValue<string>("locknumber", string.Empty)))
                    {
                        decimal locknumber = (decimal.Parse(ho.GetValue<string>("locknumber").ToString()) * rate1 / rate).ToQty();
                        ho["locknumber"] = locknumber;
                    }

                    Form.grid2.ModifyRowData(i, ho, true);
                }
            });

        }

        /// <summary>
        /// 序列号前面是否有数据绑定显示
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void doGetSNDisplayText(object sender, ColumnGetDisplayTextEventArgs e)
        {
            // A check mark is shown when the row has any serial text; otherwise the column's
            // default text stays.
            IHashObject row = (IHashObject)e.RowData;
            if (row != null && row.ContainsKey("serial") && !string.IsNullOrEmpty(Convert.ToString(row["serial"])))
            {
                e.Text = "√";
            }
        }
        /// <summary>
        /// 点击某行明细后事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void OnSelectionChanged(object sender, EventArgs e)
        {
            // Nothing is loaded when ServerContext has no bill. The product and branch ids are
            // passed to the serial panel's child action.
            HashObject value = new HashObject();
            IHashObject bill = ServerContext["bill"] as IHashObject;
            if (bill == null) return;
            value["ptypeid"] = PageParams.GetValue<string>("typeid");
            value["ktypeid"] = PageParams.GetValue<string>("ktypeid");
            Galbenia.Windows.Controls.Run run = Form.SerialPanelRun;
            // If the panel's child form has a different action type, the selection change is
            // ignored without any message.
            var action = (run.ChildForm.Action as CarpaClient.LendBorrow.IniSerialPanelAction);
            if (action == null) return;

            action.OnLoadSerial(sender, value);
        }

        /// <summary>
        /// 手动输入序列号回车事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void OnEnterPress(object sender, SelectorEnterPressEventArgs e)
        {
            // The typed text goes to the embedded serial panel, which adds it as a new serial.
            Galbenia.Windows.Controls.Run run = Form.SerialPanelRun;
            var action = (run.ChildForm.Action as CarpaClient.LendBorrow.IniSerialPanelAction);
            if (action == null) return;

            action.AddNewSerial((e.Edit as Galbenia.Windows.Controls.EditBase).Text);
        }

        internal void OnCellBeginEdit(object sender, DataGridCellBeginEditEventArgs e)
        {
            // sqty always returns here, so the serial-management check below in practice only
            // affects hasSerial.
            string colName = e.Column.DataField;
            // 基本数量不可编辑
            if (colName == "sqty") { e.Cancel = true; return; }

            //启用序列号管理系统参数后，单据明细列表的序列号数量列不可编辑
            if (colName == "sqty" || colName == "hasSerial")
            {
                // hasSerial stays locked when the product's ifserial value is "0" while serial
                // management is on.
                if (Form.ifserial.Value.ToString().Equals("0") && UserConfig.mngSerial)
                { e.Cancel = true; return; }
            }
            // A new row (no RowData) may always be edited.
            if (e.RowData == null) { e.Cancel = false; return; }
            IHashObject row = e.RowData as IHashObject;
            decimal locknumber = 0;

            if (row.ContainsKey("locknumber") && !string.IsNullOrEmpty(row.GetValue<string>("locknumber", string.Empty)))
            {
                locknumber = row.GetValue<decimal>("locknumber", 0);
            }
            //已有锁库数量的记录，定位不可修改
            List<string> property = new List<string>() { "price", "cargoid", "itemid", "producedate", "validdate", "goodsnumber" };
            // Location fields (price, cargo, item, dates, goods number) are frozen on rows with a
            // positive lock quantity, and other columns are not affected.
            if (property.Contains(e.Column.DataField))
            {
                if(locknumber>0)
                    e.Cancel = true;
                else
                    e.Cancel = false;
            }
                
        }
        //库龄标签
        private int stockagestock = 0;
        /// <summary>
        /// These hold the stock-age row counts that FormEnable records from the bill; they stay 0
        /// when the tab is hidden or there is no bill.
        /// </summary>
        private int stockagestype = 0;
        private int stockagegroup = 0;
        /// <summary>
        /// Cancelling instockdate on an empty row stops a stock-age row being started from this
        /// column.
        /// </summary>
        public virtual void doGridCellBeginEdit_StockAge(object sender, DataGridCellBeginEditEventArgs e)
        {
            if (e.Column.DataField == "instockdate" && e.RowData == null)
            {
                e.Cancel = true;
            }
        }
        //锁库数量大于0的行禁止删除
        public void Grid_RowDeleting(object sender, DataGridRowDeletingEventArgs e)
        {
            // Wired to grid2 in Initialize. An empty or missing lock quantity counts as 0, so only
            // rows with a positive lock are kept.
            decimal locknumber = new decimal(0);
            IHashObject row = (IHashObject)e.RowData;
            if (row != null && row.ContainsKey("locknumber") && !string.IsNullOrEmpty(row.GetValue<string>("locknumber", string.Empty)))
            {
                locknumber = row.GetValue<decimal>("locknumber", new decimal(0));
            }
            if (locknumber > 0)
            {
                // The alert is raised and the delete is cancelled.
                UIUtils.CheckAlert(true, "存在锁库记录，不允许删除");
                e.Cancel = true;
            }
        }
    }
}
