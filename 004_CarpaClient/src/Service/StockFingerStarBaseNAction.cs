/*
 * Drives a two-grid entry page for one goods type (typeid) in one branch (ktypeid). Grid1 holds
 * rows with price, quantity and total. Grid2 holds rows with cost price and quantity, and can also
 * carry cargo slot, free item and floating quantity. Initialize configures the columns from user
 * config, system data and service lookups, then enables editing only when the account flag and
 * cost-price limit allow it. The two fields itemProductEnable and goodsNumProductEnable are set
 * once in InitParams and reused by btnOkClick, so validation follows the same columns the user
 * sees. btnOkClick strips empty rows and validates each grid. It then checks that grouped
 * quantities agree across the grids before sending the data to Service.Add.
 */
using System;
using System.Collections.Generic;
using Carpa.Collections;
using Carpa.Net;
using Galbenia.Windows;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaClient.Common;
using CarpaServer.Service.Proxy;
using Math = System.Math;
using DataGridLength = System.Windows.Controls.DataGridLength;
using ArrayList = System.Collections.ArrayList;

namespace CarpaClient.Service
{
    /// <summary>
    /// Page action bound to StockFingerStarBaseNForm and its service proxy. itemProductEnable and
    /// goodsNumProductEnable start false and only become true after InitParams has asked the
    /// service about the goods type.
    /// </summary>
    public class StockFingerStarBaseNAction : PageAction<StockFingerStarBaseNForm, StockFingerStarBaseNServiceProxy>
    {
        //记录商品的属性
        bool itemProductEnable = false, goodsNumProductEnable = false;

        public override void Initialize()
        {
            // Runs the base initialization before touching Form, PageParams or Service.
            base.Initialize();

            // Gives the grid2 selectors their grid reference first. InitParams configures those
            // same selectors further, and FormEnable then sets the final enabled state of the
            // grids and the OK button.
            RegisterCustomSelectorEvent(Form.grid2);
            InitParams();
            FormEnable();
        }

        /// <summary>
        /// 分支机构表格上加载货位选择的值变化事件
        /// </summary>
        /// <param name="grid"></param>
        private void RegisterCustomSelectorEvent(DataGrid grid)
        {
            //货位
            XWSelectorColumn cargo = grid.Columns["cargoid"] as XWSelectorColumn;
            ((CargoSelectorInit)cargo.Selector).grid = grid;

            //自由项
            XWSelectorColumn item = grid.Columns["itemid"] as XWSelectorColumn;
            ((ItemSelectorInit)item.Selector).grid = grid;
        }

        /// <summary>
        /// 根据参数设置页面
        /// </summary>
        private void InitParams()
        {
            //判断商品是否需要批号、生产日期、有效至期
            string typeid = PageParams.GetValue<string>("typeid");

            // The result is kept in the field because btnOkClick rebuilds the batch-number flag
            // from it. The visible column and the validation rule therefore stay in step.
            goodsNumProductEnable = Service.GoodsNumProduct(typeid);

            //商品是否需要批号
            DataGrid[] arrGrid = new DataGrid[] { Form.grid1, Form.grid2 };
            // Both grids get identical date and batch column visibility. The batch column needs
            // both the user setting and the goods type's own flag.
            for (int i = 0; i < arrGrid.Length; i++)
            {
                DataGrid grid = arrGrid[i];
                DateColumn producedate = grid.Columns["producedate"] as DateColumn;
                DateColumn validdate = grid.Columns["validdate"] as DateColumn;
                TextColumn goodsnumber = grid.Columns["goodsnumber"] as TextColumn;

                producedate.IsVisible = UserConfig.IfUseProduceDate;
                validdate.IsVisible = UserConfig.IfUseValidDate;
                goodsnumber.IsVisible = UserConfig.IfUseGoodsNumber && goodsNumProductEnable;
            }

            //分支机构表格上加载货位选择的分支机构ID
            XWSelectorColumn cargo = Form.grid2.Columns["cargoid"] as XWSelectorColumn;
            ((CargoSelectorInit)cargo.Selector).KTypeId = PageParams.GetValue<string>("ktypeid");
            //获取表格引用
            XWSelectorColumn item = Form.grid2.Columns["itemid"] as XWSelectorColumn;
            //检查货位是否启用了
            cargo.IsVisible = UserConfig.mngcargospace;
            //自由项是否启用了商品属性
            itemProductEnable = Service.ItemProduct(typeid);
            //根据自由项系统参数是否启用，以及单据上关联的商品是否启用了自由项
            item.IsVisible = SysData.IsFreeItem && itemProductEnable;
            {
                //获取表格新的宽度
                double total = 0;
                // Adds up the widths of hidden columns so the space can be handed to one visible
                // column. If cargo is hidden with width 100 and item is visible with width 80,
                // total is 100 and item grows to 180.
                if (!cargo.IsVisible) total += cargo.Width.Value;
                if (!item.IsVisible) total += item.Width.Value;
                // isDone marks whether the freed width still has to be placed. Cargo gets it
                // first, then item, and qty only when neither is visible.
                bool isDone = true;
                if (isDone && cargo.IsVisible)
                {
                    // Cargo is visible here, and total holds only the item width if item is
                    // hidden, otherwise zero.
                    cargo.Width = new DataGridLength(cargo.Width.Value + total);
                    isDone = false;
                }
                else if (isDone && item.IsVisible)
                {
                    // Reached only when cargo is hidden and item is visible, so total is exactly
                    // the cargo width.
                    item.Width = new DataGridLength(item.Width.Value + total);
                    isDone = false;
                }
                // qty is fetched outside the branches because it may be widened twice: once for
                // hidden cargo and item, and again for the floating quantity column.
                XWNumberColumn qty = Form.grid2.Columns["qty"] as XWNumberColumn;
                if (isDone)
                {
                    // Both cargo and item are hidden, so qty takes their combined width. With
                    // widths 100 and 80, qty gains 180.
                    qty.Width = new DataGridLength(qty.Width.Value + total);
                }
                // The floatnum server flag also drives the nqty checks in btnOkClick and the work
                // in CalcNqty.
                if (!Convert.ToBoolean(ServerContext["floatnum"]))
                {
                    XWNumberColumn nqty = Form.grid2.Columns["nqty"] as XWNumberColumn;
                    // Without floating quantities, qty absorbs the nqty column's width.
                    qty.Width = new DataGridLength(qty.Width.Value + nqty.Width.Value);
                }
            }

            //设置控件的替换字符
            XWNumberColumn price = ((DataGrid)Form.grid1).Columns["price"] as XWNumberColumn;
            // Both the price and total columns of grid1 show the mask text unless the cost-price
            // limit is granted. An empty ReplaceText leaves the real value shown.
            XWNumberColumn total1 = ((DataGrid)Form.grid1).Columns["total"] as XWNumberColumn;
            //单价
            price.ReplaceText = Limit.LIMIT_CHECKCOSTPRICE ? "" : "****";
            //总金额
            total1.ReplaceText = Limit.LIMIT_CHECKCOSTPRICE ? "" : "****";

            // Asynchronous lookup. The item column is only enabled and given its custom item
            // settings once the callback runs.
            Service.GetItemInfo(PageParams.GetValue<string>("typeid"), delegate(IHashObject v) 
            {
                // itemProductEnable was already set above, so the callback reads the same flag
                // that decided the item column's visibility.
                item.IsEnabled = itemProductEnable; 
                
                // The custom item settings are only copied onto the selector when the goods type
                // uses free items.
                if (itemProductEnable)
                {
                    ((ItemSelectorInit)item.Selector).CustomItemId   = v.GetValue<string>("customitemid");
                    ((ItemSelectorInit)item.Selector).CustomItemName = v.GetValue<string>("customitemname");
                    ((ItemSelectorInit)item.Selector).CustomItemFrom = v.GetValue<string>("customitemfrom");
                }
            });
        }

        /// <summary>
        /// 根据帐套状态和单据权限,设置表格的权限
        /// </summary>
        private void FormEnable()
        {
            // Editing and saving are allowed only when the account server flag is true and the
            // cost-price limit is granted. Either one false leaves the page read-only.
            bool enable = Convert.ToBoolean(ServerContext["account"]) && Limit.LIMIT_CHECKCOSTPRICE;
            Form.grid1.IsEnabled = enable;
            Form.grid2.IsEnabled = enable;
            Form.btnOk.IsEnabled = enable;
        }

        /// <summary>
        /// 计算列表1的合计
        /// 列表2的换算
        /// </summary>
        public void CalcTotal(object sender, ColumnChangeEventArgs e)
        {
            //获取列表
            int row = Form.grid1.SelectedRowIndex;
            // Works on the selected row, so it assumes the change event fires for the row the user
            // is editing.
            IHashObject ho = Form.grid1.GetRowData(row);
            //获取合计
            if (string.IsNullOrEmpty(ho.GetValue<string>("price")) && string.IsNullOrEmpty(ho.GetValue<string>("qty"))) ho["total"] = null;
            else ho["total"] = System.Math.Round(ho.GetValue<double>("price", 0) * ho.GetValue<double>("qty", 0), 4);
            // Writes the changed row back so the grid shows the new total.
            Form.grid1.ModifyRowData(row, ho, true);
        }

        /// <summary>
        /// 保存单据
        /// 检查
        /// </summary>
        public void btnOkClick(object sender, EventArgs e)
        {
            //判断该分支机构是否已经开账
            UIUtils.CheckError(Service.Account(PageParams.GetValue<string>("ktypeid")), "该分支机构已经开账");

            //获取数据
            IHashObject obj = Form.SaveData();
            // The branch and goods-type ids come from page parameters rather than from the grids,
            // so every detail row is saved under them.
            obj["ktypeid"] = PageParams.GetValue<string>("ktypeid");
            obj["ptypeid"] = PageParams.GetValue<string>("typeid");
            // Each grid's rows arrive as an ArrayList under its own key. These lists are filtered
            // in place before validation.
            ArrayList details1 = obj["details1"] as ArrayList;
            ArrayList details2 = obj["details2"] as ArrayList;
            //判断启用的系统参数
            bool mngcargospace = UserConfig.mngcargospace;
            // These flags are derived the same way as the column visibility in InitParams. A
            // hidden column is therefore never required here.
            bool isFreeItem = SysData.IsFreeItem && itemProductEnable;
            bool IfUseGoodsNumber = UserConfig.IfUseGoodsNumber && goodsNumProductEnable;
            bool IfUseProduceDate = UserConfig.IfUseProduceDate;
            bool IfUseValidDate = UserConfig.IfUseValidDate;

            // These fields are the ones CommonUtils.DelNullRow is given for each grid. Optional
            // columns are added only when the matching feature is on.
            List<String> item1CheckList = new List<string> { "qty", "price", "total" };
            List<String> item2CheckList = new List<string> { "goodscostprice", "qty" };
            if (IfUseGoodsNumber)
            {
                item1CheckList.Add("goodsnumber");
                item2CheckList.Add("goodsnumber");
            }
            if (IfUseProduceDate)
            {
                item1CheckList.Add("producedate");
                item2CheckList.Add("producedate");
            }
            if (IfUseValidDate)
            {
                item1CheckList.Add("validdate");
                item2CheckList.Add("validdate");
            }
            // Cargo, item and floating quantity exist only on grid2, so only grid2's list grows
            // here.
            if (mngcargospace) item2CheckList.Add("cargoid");
            if (isFreeItem) item2CheckList.Add("itemid");
            if (Convert.ToBoolean(ServerContext["floatnum"])) item2CheckList.Add("nqty");

            //删除掉空行
            CommonUtils.DelNullRow(details1, item1CheckList);
            CommonUtils.DelNullRow(details2, item2CheckList);

            // With both grids empty after filtering, every check is skipped and the save goes
            // straight to Service.Add.
            if (details1.Count > 0 || details2.Count > 0)
            {
                // The qty footers of the two grids must match before any per-row check runs.
                UIUtils.CheckError(Form.grid1.Columns["qty"].Footer != Form.grid2.Columns["qty"].Footer, "两列表统计合计数量不一致，请检查数量");
                const string emptyMsg = "第【{0}】行没有填写";

                #region 列表1 检查
                foreach (IHashObject item in details1)
                {
                    // __rowIndex is zero-based, and adding 1 gives the row number shown in the
                    // messages.
                    int gridIndex = item.GetValue<int>("__rowIndex") + 1;
                    UIUtils.CheckError(string.IsNullOrEmpty(item.GetValue<string>("qty")),
                        string.Format("列表1 " + emptyMsg + "数量", gridIndex));
                    // Price must be present and not negative. A price of 0 passes.
                    UIUtils.CheckError(string.IsNullOrEmpty(item.GetValue<string>("price")) || item.GetValue<decimal>("price") < 0,
                        string.Format("列表1 第【{0}】行，没有填写合法的单价", gridIndex));
                    UIUtils.CheckError(item.GetValue<decimal>("qty") < 0,
                        string.Format("列表1 第【{0}】行数量不能为负数", gridIndex));
                    UIUtils.CheckError(IfUseGoodsNumber && string.IsNullOrEmpty(item.GetValue<string>("goodsnumber")),
                        string.Format("列表1 " + emptyMsg + "批号", gridIndex));

                    //判断是否存在重复行数据
                    foreach (IHashObject other in details1)
                    {
                        //当前单位
                        string goodsNumber = item.GetValue<string>("goodsnumber", string.Empty);
                        // Dates are read as strings with an empty default, and a null value is
                        // then replaced by an empty string. The later Length test is therefore
                        // never made on null.
                        string producedate = item.GetValue<string>("producedate", string.Empty);
                        string validdate = item.GetValue<string>("validdate", string.Empty);

                        //另外的一行
                        string otherGoodsNumber = other.GetValue<string>("goodsnumber", string.Empty);
                        string otherProduceDate = other.GetValue<string>("producedate", string.Empty);
                        string otherValidDate = other.GetValue<string>("validdate", string.Empty);
                        if (producedate == null) producedate = string.Empty;
                        if (validdate == null) validdate = string.Empty;
                        if (otherProduceDate == null) otherProduceDate = string.Empty;
                        if (otherValidDate == null) otherValidDate = string.Empty;
                        // Strings of at least 8 characters are parsed and rewritten as yyyy-MM-dd,
                        // so equal dates in different text formats compare equal. Shorter strings
                        // are compared as they are.
                        producedate = producedate.Length >= 8 ? Convert.ToDateTime(producedate).ToString("yyyy-MM-dd") : producedate;
                        validdate = validdate.Length >= 8 ? Convert.ToDateTime(validdate).ToString("yyyy-MM-dd") : validdate;
                        otherProduceDate = otherProduceDate.Length >= 8 ? Convert.ToDateTime(otherProduceDate).ToString("yyyy-MM-dd") : otherProduceDate;
                        otherValidDate = otherValidDate.Length >= 8 ? Convert.ToDateTime(otherValidDate).ToString("yyyy-MM-dd") : otherValidDate;

                        // Every pair of rows is compared, and Equals skips a row matched against
                        // itself. Two rows clash when their prices match and every enabled
                        // attribute (batch, produce date, valid date) matches. A disabled
                        // attribute is ignored.
                        UIUtils.CheckError(!item.Equals(other) && item.GetValue<decimal>("price", 0) == other.GetValue<decimal>("price", 0) && (IfUseGoodsNumber && goodsNumber == otherGoodsNumber || !IfUseGoodsNumber)
                               && (IfUseProduceDate && producedate == otherProduceDate || !IfUseProduceDate) && (IfUseValidDate && validdate == otherValidDate || !IfUseValidDate),
                           string.Format("列表1 第【{0}】行与【{1}】行存在相同的单价 {2} {3} {4}", gridIndex, other.GetValue<int>("__rowIndex") + 1,
                           IfUseGoodsNumber ? "批号" : "", IfUseProduceDate ? "生产日期" : "", IfUseValidDate ? "有效至期" : ""));
                    }
                }
                #endregion

                #region 列表2 检查
                // Grid2 rows are checked for required fields before the duplicate scan.
                foreach (IHashObject item in details2)
                {
                    int gridIndex = item.GetValue<int>("__rowIndex") + 1;
                    // A cargo id of "0" counts as not filled, the same as empty.
                    UIUtils.CheckError(mngcargospace && (string.IsNullOrEmpty(item.GetValue<string>("cargoid")) || item.GetValue<string>("cargoid") == "0"),
                        string.Format(emptyMsg + "货位", gridIndex));
                    UIUtils.CheckError(isFreeItem && (string.IsNullOrEmpty(item.GetValue<string>("itemid")) || item.GetValue<string>("itemid") == "0"),
                        string.Format(emptyMsg + "自由项", gridIndex));
                    UIUtils.CheckError(string.IsNullOrEmpty(item.GetValue<string>("qty")),
                        string.Format("列表2 " + emptyMsg + "数量", gridIndex));
                    // The floating quantity is required only when the floatnum server flag is on.
                    UIUtils.CheckError(Convert.ToBoolean(ServerContext["floatnum"]) && string.IsNullOrEmpty(item.GetValue<string>("nqty")),
                        string.Format(emptyMsg + "浮动数量", gridIndex));
                    UIUtils.CheckError(item.GetValue<decimal>("qty") < 0,
                        string.Format("列表2 第【{0}】行数量不能为负数", gridIndex));
                    UIUtils.CheckError(Convert.ToBoolean(ServerContext["floatnum"]) && item.GetValue<decimal>("nqty") < 0,
                        string.Format("第【{0}】行浮动数量不能为负数", gridIndex));
                    // Like grid 1, grid 2 rejects a null or empty batch number.
                    UIUtils.CheckError(IfUseGoodsNumber && string.IsNullOrEmpty(item.GetValue<string>("goodsnumber")),
                        string.Format("列表2 " + emptyMsg + "批号", gridIndex));
                    // The cost price plays the role of the price here and must be present and not
                    // negative.
                    UIUtils.CheckError(string.IsNullOrEmpty(item.GetValue<string>("goodscostprice")) || item.GetValue<decimal>("goodscostprice") < 0,
                        string.Format("列表2 第【{0}】行，没有填写合法的单价", gridIndex));

                    //判断是否存在重复行数据
                    foreach (IHashObject other in details2)
                    {
                        //当前单位
                        string goodsNumber = item.GetValue<string>("goodsnumber", string.Empty);
                        // The same null-to-empty and date normalization as grid1 is used, so both
                        // grids compare dates the same way.
                        string producedate = item.GetValue<string>("producedate", string.Empty);
                        string validdate = item.GetValue<string>("validdate", string.Empty);

                        //另外的一行
                        string otherGoodsNumber = other.GetValue<string>("goodsnumber", string.Empty);
                        string otherProduceDate = other.GetValue<string>("producedate", string.Empty);
                        string otherValidDate = other.GetValue<string>("validdate", string.Empty);

                        if (producedate == null) producedate = string.Empty;
                        if (validdate == null) validdate = string.Empty;
                        if (otherProduceDate == null) otherProduceDate = string.Empty;
                        if (otherValidDate == null) otherValidDate = string.Empty;
                        producedate = producedate.Length >= 8 ? Convert.ToDateTime(producedate).ToString("yyyy-MM-dd") : producedate;
                        validdate = validdate.Length >= 8 ? Convert.ToDateTime(validdate).ToString("yyyy-MM-dd") : validdate;
                        otherProduceDate = otherProduceDate.Length >= 8 ? Convert.ToDateTime(otherProduceDate).ToString("yyyy-MM-dd") : otherProduceDate;
                        otherValidDate = otherValidDate.Length >= 8 ? Convert.ToDateTime(otherValidDate).ToString("yyyy-MM-dd") : otherValidDate;

                        // Grid2's duplicate key also covers cargo and item when those features are
                        // on. A missing id defaults to "0" on both sides.
                        UIUtils.CheckError(!item.Equals(other) && (mngcargospace && item.GetValue<string>("cargoid", "0") == other.GetValue<string>("cargoid", "0") || !mngcargospace)
                               && (isFreeItem && item.GetValue<string>("itemid", "0") == other.GetValue<string>("itemid", "0") || !isFreeItem)
                               && (IfUseGoodsNumber && goodsNumber == otherGoodsNumber || !IfUseGoodsNumber)
                               && (IfUseProduceDate && producedate == otherProduceDate || !IfUseProduceDate)
                               && (IfUseValidDate && validdate == otherValidDate || !IfUseValidDate)
                               && item.GetValue<decimal>("goodscostprice", 0) == other.GetValue<decimal>("goodscostprice", 0),
                           string.Format("列表2 第【{0}】行与【{1}】行存在相同的单价 {2} {3} {4} {5} {6} ", gridIndex, other.GetValue<int>("__rowIndex") + 1,
                           mngcargospace ? "货位" : "", isFreeItem ? "自由项" : "", IfUseGoodsNumber ? "批号" : "", IfUseProduceDate ? "生产日期" : "", IfUseValidDate ? "有效至期" : ""));
                    }
                }
                #endregion

                //检查两列表数量是否一致
                if (mngcargospace || isFreeItem || IfUseGoodsNumber || IfUseProduceDate || IfUseValidDate)
                {
                    // For each grid1 row this sums its group in grid1 and the matching rows in
                    // grid2, then compares the two sums.
                    foreach (IHashObject item in details1)
                    {
                        decimal sumQty1 = 0;
                        string rows1 = "";
                        // Grid1 rows in the same group are those with equal price and equal
                        // enabled attributes. The row itself is included, so sumQty1 is never less
                        // than its own quantity.
                        foreach (HashObject other in details1)
                        {
                            //获取当前行的基础属性
                            string goodsNumber = item.GetValue<string>("goodsnumber", string.Empty);
                            string producedate = item.GetValue<string>("producedate", string.Empty);
                            string validdate = item.GetValue<string>("validdate", string.Empty);

                            //获取其它行的基础属性
                            string otherGoodsNumber = other.GetValue<string>("goodsnumber", string.Empty);
                            string otherProduceDate = other.GetValue<string>("producedate", string.Empty);
                            string otherValidDate = other.GetValue<string>("validdate", string.Empty);
                            if (producedate == null) producedate = string.Empty;
                            if (validdate == null) validdate = string.Empty;
                            if (otherProduceDate == null) otherProduceDate = string.Empty;
                            if (otherValidDate == null) otherValidDate = string.Empty;

                            decimal itemPrice = item.GetValue<decimal>("price", 0);
                            decimal otherPrice = other.GetValue<decimal>("price", 0);
                            producedate = producedate.Length >= 8 ? Convert.ToDateTime(producedate).ToString("yyyy-MM-dd") : producedate;
                            validdate = validdate.Length >= 8 ? Convert.ToDateTime(validdate).ToString("yyyy-MM-dd") : validdate;
                            otherProduceDate = otherProduceDate.Length >= 8 ? Convert.ToDateTime(otherProduceDate).ToString("yyyy-MM-dd") : otherProduceDate;
                            otherValidDate = otherValidDate.Length >= 8 ? Convert.ToDateTime(otherValidDate).ToString("yyyy-MM-dd") : otherValidDate;

                            if ((IfUseGoodsNumber && goodsNumber == otherGoodsNumber || !IfUseGoodsNumber)
                             && (IfUseProduceDate && producedate == otherProduceDate || !IfUseProduceDate)
                             && (IfUseValidDate && validdate == otherValidDate || !IfUseValidDate) && itemPrice == otherPrice)
                            {
                                // rows1 collects the 1-based numbers of the group's rows for the
                                // message. Rows 1 and 3 with quantities 2 and 3 give sumQty1 5 and
                                // rows1 "1,3,".
                                sumQty1 += other.GetValue<decimal>("qty");
                                rows1 += (other.GetValue<int>("__rowIndex") + 1) + ",";
                            }
                        }
                        //检查对应商品单位的行数量发生变化
                        decimal sumQty2 = 0;
                        // Grid2 rows are matched on their goodscostprice against the grid1 price.
                        // Cargo and item are not part of this grouping key.
                        foreach (HashObject other in details2)
                        {
                            //获取当前行的基础属性
                            string goodsNumber = item.GetValue<string>("goodsnumber", string.Empty);
                            string producedate = item.GetValue<string>("producedate", string.Empty);
                            string validdate = item.GetValue<string>("validdate", string.Empty);

                            //获取其它行的基础属性
                            string otherGoodsNumber = other.GetValue<string>("goodsnumber", string.Empty);
                            string otherProduceDate = other.GetValue<string>("producedate", string.Empty);
                            string otherValidDate = other.GetValue<string>("validdate", string.Empty);

                            decimal itemPrice = item.GetValue<decimal>("price", 0);
                            decimal otherPrice = other.GetValue<decimal>("goodscostprice", 0);

                            if (producedate == null) producedate = string.Empty;
                            if (validdate == null) validdate = string.Empty;
                            if (otherProduceDate == null) otherProduceDate = string.Empty;
                            if (otherValidDate == null) otherValidDate = string.Empty;
                            producedate = producedate.Length >= 8 ? Convert.ToDateTime(producedate).ToString("yyyy-MM-dd") : producedate;
                            validdate = validdate.Length >= 8 ? Convert.ToDateTime(validdate).ToString("yyyy-MM-dd") : validdate;
                            otherProduceDate = otherProduceDate.Length >= 8 ? Convert.ToDateTime(otherProduceDate).ToString("yyyy-MM-dd") : otherProduceDate;
                            otherValidDate = otherValidDate.Length >= 8 ? Convert.ToDateTime(otherValidDate).ToString("yyyy-MM-dd") : otherValidDate;

                            if ((IfUseGoodsNumber && goodsNumber == otherGoodsNumber || !IfUseGoodsNumber)
                             && (IfUseProduceDate && producedate == otherProduceDate || !IfUseProduceDate)
                             && (IfUseValidDate && validdate == otherValidDate || !IfUseValidDate) && itemPrice == otherPrice)
                            {
                                // If grid2 has rows priced 5 with quantities 4 and 1, sumQty2 is 5
                                // and matches the grid1 group above.
                                sumQty2 += other.GetValue<decimal>("qty");
                            }
                        }
                        // Substring drops the trailing comma, so "1,3," is shown as "1,3". The
                        // same group is checked again for each of its grid1 rows.
                        UIUtils.CheckError(sumQty1 != sumQty2, string.Format("列表1 第【{0}】行基本单位数量与列表2 不一致", rows1 == "" ? "" : rows1.Substring(0, rows1.Length - 1)));
                    }
                }
            }

            // The save result is handled in the callback. A ret of 0 shows the success message and
            // calls Form.DoOk once it closes; any other value shows the server's msg text.
            Service.Add(obj, delegate(IHashObject v)
            {
                if (v.GetValue<int>("ret") == 0) MessageBox.Show("保存成功", delegate()
                {
                    Form.DoOk();
                });
                else MessageBox.Show(v["msg"].ToString());
            });
        }

        /// <summary>
        /// 获取换算率
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void CalcNqty(Object sender, EventArgs e)
        {
            // Does nothing unless floating quantities are enabled on the server.
            if (Convert.ToBoolean(ServerContext["floatnum"]))
            {
                //获取当前行数据
                int row = Form.grid2.SelectedRowIndex;
                // The row index and its data are captured before the asynchronous call. The
                // callback therefore updates the row that was selected when the event fired.
                IHashObject ho = Form.grid2.GetRowData(row);
                //浮动单位数量
                Service.NqtyRate(PageParams.GetValue<string>("typeid"), delegate(decimal v)
                {
                    // An empty qty clears nqty. Otherwise qty 10 with rate 0.25 gives nqty 2.5,
                    // rounded to 4 decimals.
                    if (string.IsNullOrEmpty(ho.GetValue<string>("qty"))) ho["nqty"] = null;
                    else ho["nqty"] = System.Math.Round(Convert.ToDecimal(ho["qty"]) * v, 4);
                    Form.grid2.ModifyRowData(row, ho, true);
                });
            }
        }

        /// <summary>
        /// Wraps an existing form instance instead of loading one.
        /// </summary>
        public StockFingerStarBaseNAction(StockFingerStarBaseNForm form)
            : base(form)
        {
        }

        /// <summary>
        /// With no form given, the base class is left to obtain one, for which CreateForm below is
        /// provided.
        /// </summary>
        public StockFingerStarBaseNAction()
        {

        }

        protected override StockFingerStarBaseNForm CreateForm()
        {
            // Builds the form from its GAML definition under the Service folder.
            return GamlReader.LoadForm<StockFingerStarBaseNForm>("Service/StockFingerStarBaseN.gaml");
        }

        private void ShowSaveResult(IHashObject v)
        {
            // Shows the same success and failure messages as the Service.Add callback. After
            // success it closes the page through CloseForm.
            if (v.GetValue<int>("ret") == 0) MessageBox.Show("保存成功", CloseForm);
            else MessageBox.Show(v["msg"].ToString());
        }

        private void CloseForm()
        {
            // Completes the form with DoOk, the same call made after a successful save.
            Form.DoOk();
        }
    }
}
