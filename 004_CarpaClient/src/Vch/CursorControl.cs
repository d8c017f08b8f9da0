/*
 * Moves keyboard focus inside bill-entry screens and validates bill data, stopping at the first
 * empty or out-of-range field. The check methods walk a Bill's header fields or detail rows in a
 * fixed order and pass each condition and message to UIUtils.CheckAlert. When CheckAlert returns
 * true, they focus the matching control on the GoodsBillUI or the grid cell and return false. Row
 * failures go through FocusColumn, which selects the row and focuses the requested column. If the
 * grid lacks that column, FocusColumn uses the first existing column from a per-field list of
 * alternate names. GetGrid maps a grid name to one of the three grids held by the GoodsBillUI.
 */
using System;
using Galbenia.Windows.Controls;
using CarpaClient.Vch;
using Galbenia.Windows.Common;
using CarpaServer.Common.Proxy;

namespace CarpaClient.Vch
{
    /// <summary>
    /// 游标光标;
    /// </summary>
    public static class CursorControl
    {
        /// <summary>
        /// 设置当前表格名称,行数,及行内列名,如果当前行内的列不存在则一次找其他特殊列名;
        /// </summary>
        /// <param name="grid">明细表格</param>
        /// <param name="columnName">当前列名</param>
        /// <param name="rowIndex">当前行数</param>
        /// <returns>false</returns>
        public static bool FocusColumn(XWGrid grid, string columnName, decimal? rowIndex)
        {
            // An empty name is replaced by a fixed name that none of the fallback branches below
            // match, so only a direct match in the grid can then receive focus.
            if (string.IsNullOrEmpty(columnName)) columnName = "XXXYYYZZZ";
            string _columnName = string.Empty;
            // The row is selected before any column lookup, so whichever column is focused below
            // lands in this row.
            grid.SelectedRowIndex = (int)rowIndex;
            // Exact-name lookup comes first; the alternate lists are used only when it fails. For
            // example, if "mqty" is absent but "qty" exists, QtyColumn returns "qty" and that
            // column is focused.
            Column f_col = grid.FindColumn(columnName);
            // A name outside the listed cases leaves _columnName empty, so nothing beyond the row
            // selection happens.
            if (f_col == null)
            {
                //商品代码, 商品名称
                if (columnName == "usercode") _columnName = PtypeColumn(grid);
                //数量
                else if (columnName == "mqty") _columnName = QtyColumn(grid);
                //单价
                else if (columnName == "curmsaleprice") _columnName = PriceColumn(grid);
                //税后单价
                else if (columnName == "curmtaxprice") _columnName = TaxPriceColumn(grid);
                //折后单价
                else if (columnName == "curmdiscountprice") _columnName = DisCountPriceColumn(grid);
                //扣率
                else if (columnName == "discount") _columnName = DisCountColumn(grid);
                // 税率
                else if (columnName == "tax") _columnName = TaxColumn(grid);
                //金额
                else if (columnName == "nsaletotal") _columnName = TotalColumn(grid);
                //折后金额
                else if (columnName == "ntotal") _columnName = DisCountTotalColumn(grid);
                //含税金额
                else if (columnName == "ntaxtotal") _columnName = TaxTotalColumn(grid);
                //换算系数
                else if (columnName == "unitrate") _columnName = UnitrateColumn(grid);
            }
            // The exact column takes precedence; an alternate is used only when the exact lookup
            // failed and the fallback list produced a name.
            if (f_col != null)
            {
                grid.FocusSelectedRowColumn(columnName);
            }
            else if (!string.IsNullOrEmpty(_columnName))
            {
                grid.FocusSelectedRowColumn(_columnName);
            }
            // Always false, so a validator can return this call directly to report a failed check
            // after placing the cursor.
            return false;
        }


        /// <summary>
        /// 汽运设置当前游标;
        /// </summary>
        /// <param name="gridName">明细表格名称 details detailsin detailsout</param>
        /// <param name="carGoName">当前列名 goods</param>
        /// <param name="rowIndex">当前行数</param>
        /// <returns></returns>
        public static bool SetCarGoCurosr(string gridName, string carGoName, int rowIndex, GoodsBillUI pack)
        {
            // GetGrid falls back to GridOut for any name other than "details" or "detailsin".
            var grid = GetGrid(gridName, pack);
            // The grid is focused before the row and cell are set, and then the named column in
            // that row is focused; the method always returns true.
            grid.Focus();
            grid.SelectedRowIndex = rowIndex;
            grid.FocusSelectedRowColumn(carGoName);
            return true;
        }
        /// <summary>
        /// 检查列是否存在;
        /// </summary>
        /// <param name="pack"></param>
        /// <param name="gridName"></param>
        /// <param name="columnName"></param>
        public static bool CheckColumnIsExists(GoodsBillUI pack, string gridName, string columnName)
        {
            // Returns false when the resolved grid is null; otherwise it reports whether the grid
            // has a column of that name.
            var grid = GetGrid(gridName, pack);
            if (grid == null) return false;
            var column = grid.FindColumn(columnName);
            return column != null;
        }

        /// <summary>
        /// 检查列是否显示;
        /// </summary>
        /// <param name="pack"></param>
        /// <param name="gridName"></param>
        /// <param name="columnName"></param>
        public static bool CheckColumnIsNeed(GoodsBillUI pack, string gridName, string columnName)
        {
            var grid = GetGrid(gridName, pack);
            var column = grid.FindColumn(columnName);
            // A missing column counts as not needed, and an existing one reports its DesignVisible
            // flag, so a column that is present but hidden at design time also yields false.
            if (column != null)
            {
                return column.DesignVisible;
            }
            else {
                return false;
            }
            
        }
        /// <summary>
        /// 返回Grid
        /// </summary>
        /// <param name="gridName"></param>
        /// <param name="pack"></param>
        /// <returns></returns>
        public static DataGrid GetGrid(string gridName, GoodsBillUI pack)
        {
            DataGrid grid;
            // Exact, case-sensitive comparison: "details" gives Grid, "detailsin" gives GridIn,
            // and every other value, including null or "detailsout", gives GridOut.
            if (gridName == "details") grid = pack.Grid;
            else if (gridName == "detailsin") grid = pack.GridIn;
            else grid = pack.GridOut;
            return grid;
        }
        /// <summary>
        /// 设置当前表格名称,行数,及行内列名;
        /// </summary>
        /// <param name="gridName">明细表格名称</param>
        /// <param name="freename">当前列名</param>
        /// <param name="rowIndex">当前行数</param>
        /// <returns></returns>
        public static bool SetFreeCurosr(string gridName, string freename, int rowIndex, GoodsBillUI pack)
        {
            // The grid resolved from gridName is focused and its row is selected, then
            // FocusSelectedRowColumn is called on pack.Grid with freename; the method always
            // returns true.
            var grid = GetGrid(gridName, pack);
            grid.Focus();
            grid.SelectedRowIndex = rowIndex;
            pack.Grid.FocusSelectedRowColumn(freename);
            return true;
        }

        #region 检查

        /// <summary>
        /// 检查单据页头;
        /// </summary>
        /// <returns></returns>
        public static bool CheckMoenyHead(Bill data, GoodsBillUI pack)
        {
            //检查单据编号;
            if (UIUtils.CheckAlert(pack.BillCode != null && string.IsNullOrEmpty(data.billcode), "单据编号不能为空！"))
            {
                // Each check applies only when its control exists on the form, so a screen without
                // that field never fails it. On failure, focus moves to the control and false is
                // returned at once, so later checks do not run.
                pack.BillCode.Focus();
                return false;
            }
            //检查单据日期;
            if (UIUtils.CheckAlert(pack.BillDate != null && data.billdate == DateTime.MinValue, "单据日期不能为空！"))
            {
                // A billdate equal to DateTime.MinValue is treated as an unset date.
                pack.BillDate.Focus();
                return false;
            }
            //检查经手人;
            if (UIUtils.CheckAlert(pack.Employee != null && string.IsNullOrEmpty(data.etypeid), "经手人不能为空！"))
            {
                pack.Employee.Focus();
                return false;
            }
            if (UIUtils.CheckAlert(pack.Subsite != null && string.IsNullOrEmpty(data.stypeid), "分支机构不能为空！"))
            {
                pack.Subsite.Focus();
                return false;
            }
            // The department is required only when the Department control exists and the user
            // configuration entry billneeddepartment is exactly the string "1".
            if (UIUtils.CheckAlert(pack.Department != null && pack.UserConfigHash.GetValue<string>("billneeddepartment") == "1" && string.IsNullOrEmpty(data.dtypeid), "部门不能为空！"))
            {
                pack.Department.Focus();
                return false;
            }
            // AdSeasonCorpStockBuy bills skip the settlement unit, business unit and account
            // checks.
            if (pack.BillType != BillType.AdSeasonCorpStockBuy)
            {

                if (UIUtils.CheckAlert(pack.Denominated != null && string.IsNullOrEmpty(data.btypeid), "结算单位不能为空！"))
                {
                    pack.Denominated.Focus();
                    return false;
                }
                if (UIUtils.CheckAlert(pack.Btype != null && string.IsNullOrEmpty(data.dealbtypeid), "往来单位不能为空！"))
                {
                    pack.Btype.Focus();
                    return false;
                }
                // An account is required only when money has been entered: a nonzero ntotalinmoney
                // with empty account text fails, while a zero amount passes with no account.
                if (UIUtils.CheckAlert(pack.Atype != null && string.IsNullOrEmpty(pack.Atype.Text) && data.ntotalinmoney != 0, "账户不能为空！"))
                {
                    // When the account field is read-only, the multi-account selector gets focus
                    // instead.
                    if (pack.Atype.IsReadOnly) pack.MultAtypeSelect.Focus(); else pack.Atype.Focus();
                    return false;
                }
            }
            // A null details list passes this check; only a list that is present but empty fails.
            if (UIUtils.CheckAlert(data.details != null && data.details.Count == 0, "没有填写单据明细！"))
            {
                pack.Grid.Focus();
                // Row 0 is selected, then the first code or name column that GridIsEmpty finds is
                // focused; if it finds none, only the row stays selected.
                pack.Grid.SelectedRowIndex = 0;
                var col = GridIsEmpty(pack);
                if (!string.IsNullOrEmpty(col))
                {
                    pack.Grid.FocusSelectedRowColumn(col);
                }
                return false;
            }
            // Reached only after every applicable header check and the empty-details check passed.
            return true;

        }


        /// <summary>
        /// Returns the first of usercode, cusercode, fullname and cfullname, tried in that order,
        /// that FindColumn(name, true) finds in pack.Grid, or an empty string when none is found.
        /// For example, a grid with only fullname and cfullname yields fullname.
        /// </summary>
        public static string GridIsEmpty(GoodsBillUI pack)
        {
            string[] cols = new string[] { "usercode", "cusercode", "fullname", "cfullname" };
            Column column;
            string colName;
            foreach (var s in cols)
            {
                colName = s;
                column = pack.Grid.FindColumn(colName, true);
                if (column != null)
                {
                    return colName;
                }
            }
            return string.Empty;
        }

        /// <summary>
        ///  判断明细表格数据列是否填写;
        /// </summary>
        /// <returns></returns>
        public static bool CheckMoneyDetailsData(Bill data, XWGrid grid, BillType billType)
        {
            // Rows are checked in list order and the first failing row ends the scan. Messages
            // number rows as __rowIndex + 1, so __rowIndex 0 reads as row 1.
            for (int i = 0; i < data.details.Count; i++)
            {
                var item = data.details[i];
                var str = string.Format("{0}{1}{2}", "第", item.__rowIndex + 1, "行没有填写金额！");
                // A null or zero total fails first and focuses the Total column through
                // FocusColumn, whose false result is returned.
                if (UIUtils.CheckAlert(AppUtils.IsNullOrZero(item.total), str))
                {
                    return FocusColumn(grid, GridColumnName.Total, item.__rowIndex);
                }
                // The brand check runs only when SysData.useLanvatoType is on and the bill type is
                // none of the eight excluded types.
                if (SysData.useLanvatoType && billType != BillType.POBK && billType != BillType.POSO && billType != BillType.POSA && billType != BillType.PSMYB && billType != BillType.ZJDyh && billType != BillType.POSFP && billType != BillType.POSRFP && billType != BillType.SP)
                {
                    //应收转销售时如果不选择带出品牌名称 让品牌名称不作验证
                    if (billType == BillType.POSZ && !data.isbylanvatotype)
                    {
                        // continue skips only this row's brand check; its amount check above has
                        // already run, and later rows are still checked.
                        continue;
                    }
                    var str1 = string.Format("{0}{1}{2}", "第", item.__rowIndex + 1, "行没有填写品牌名称！");
                    if (UIUtils.CheckAlert(string.IsNullOrEmpty(item.lanvatotypeid), str1))
                    {
                        return FocusColumn(grid, GridColumnName.Lanvatofullname, item.__rowIndex);
                    }
                }
            }
            // True only when every row has a total and, where required, a brand.
            return true;
        }

        /// <summary>
        /// 检查 分摊入账;
        /// </summary>
        /// <param name="data"></param>
        /// <param name="pack"></param>
        /// <returns></returns>
        public static bool CheckMultAtype(Bill data, GoodsBillUI pack)
        {
            // Fails when no account id is set (nid is 0) while ntotalinmoney is nonzero; a zero
            // amount passes without an account.
            if (UIUtils.CheckAlert(data.nid == 0 && data.ntotalinmoney != 0, "账户不能为空！"))
            {
                if (pack.Atype.IsReadOnly) pack.MultAtypeSelect.Focus(); else pack.Atype.Focus();
                return false;
            }
            return true;
        }
        #region 老函数，保留
        /// <summary>
        /// 检查单据页头--老函数，保留
        /// </summary>
        /// <param name="pack"></param>
        /// <returns></returns>
        public static bool doSaveCheckOld(Bill data, GoodsBillUI pack)
        {
            //检查单据编号;
            if (UIUtils.CheckAlert(pack.BillCode != null && string.IsNullOrEmpty(data.billcode), "单据编号不能为空！"))
            {
                // Follows the same early checks as CheckHead, but any existing Department control
                // makes the department required, with no configuration gate.
                pack.BillCode.Focus();
                return false;
            }
            //检查单据日期;
            if (UIUtils.CheckAlert(pack.BillDate != null && data.billdate == DateTime.MinValue, "单据日期不能为空！"))
            {
                pack.BillDate.Focus();
                return false;
            }
            //检查分支机构;
            if (UIUtils.CheckAlert(pack.Subsite != null && SysData.IfSType && string.IsNullOrEmpty(data.stypeid), "分支机构不能为空!"))
            {
                // The branch is required only when SysData.IfSType is on and the Subsite control
                // exists.
                pack.Subsite.Focus();
                return false;
            }
            //检查经手人;
            if (UIUtils.CheckAlert(pack.Employee != null && string.IsNullOrEmpty(data.etypeid), "经手人不能为空！"))
            {
                pack.Employee.Focus();
                return false;
            }
            //检查部门;
            if (UIUtils.CheckAlert(pack.Department != null && string.IsNullOrEmpty(data.dtypeid), "部门不能为空！"))
            {
                pack.Department.Focus();
                return false;
            }
            return true;
        }
        #endregion
        /// <summary>
        /// 检查单据页头;
        /// </summary>
        /// <returns></returns>
        public static bool CheckHead(Bill data, GoodsBillUI pack)
        {
            //检查单据编号;
            if (UIUtils.CheckAlert(pack.BillCode != null && string.IsNullOrEmpty(data.billcode), "单据编号不能为空！"))
            {
                // Checks run in a fixed order and return at the first failure, so the focused
                // control is always the earliest missing field in this order.
                pack.BillCode.Focus();
                return false;
            }
            //检查单据日期;
            if (UIUtils.CheckAlert(pack.BillDate != null && data.billdate == DateTime.MinValue, "单据日期不能为空！"))
            {
                pack.BillDate.Focus();
                return false;
            }
            //检查分支机构;
            if (UIUtils.CheckAlert(pack.Subsite != null && SysData.IfSType && string.IsNullOrEmpty(data.stypeid), "分支机构不能为空!"))
            {
                pack.Subsite.Focus();
                return false;
            }
            //检查经手人;
            if (pack.BillType == BillType.LOAD)
            {
                // LOAD bills use the same employee field and the same test, and only the message
                // label differs.
                if (UIUtils.CheckAlert(pack.Employee != null && string.IsNullOrEmpty(data.etypeid), "装车人不能为空！"))
                {
                    pack.Employee.Focus();
                    return false;
                }
            }
            else
            {
                if (UIUtils.CheckAlert(pack.Employee != null && string.IsNullOrEmpty(data.etypeid), "经手人不能为空！"))
                {
                    pack.Employee.Focus();
                    return false;
                }
            }
            if (UIUtils.CheckAlert(pack.Department != null && string.IsNullOrEmpty(data.dtypeid), "部门不能为空！"))
            {
                pack.Department.Focus();
                return false;
            }
            // RequestDate is checked only when the control exists; its Value must be neither null
            // nor an empty string.
            if (pack.RequestDate != null) if (UIUtils.CheckAlert(pack.RequestDate.Value == null || pack.RequestDate.Value == "", "需求日期不能为空！"))
                {
                    pack.RequestDate.Focus();
                    return false;
                }
            //检查往来单位;
            if (pack.BillType == BillType.LOAD)
            {
                //检查往来单位;
                if (UIUtils.CheckAlert(pack.Btype != null && string.IsNullOrEmpty(data.dealbtypeid), "承运商不能为空！"))
                {
                    // For LOAD bills, the business unit field holds the carrier and only this
                    // field is checked; the settlement unit is not.
                    pack.Btype.Focus();
                    return false;
                }
                //检查是否取运费;
                if (pack.IsFreightMoney.IsChecked)
                {
                    // When freight is charged, the total freight must be positive, the payment
                    // must be positive and equal to it, and an account id must be set. For
                    // example, freight 100 with payment 80 passes the first two checks but fails
                    // the equality check.
                    if (UIUtils.CheckAlert(string.IsNullOrEmpty(pack.totalfreight.Text) || data.totalfreight <= 0, "合计运费须大于0！"))
                    {
                        pack.totalfreight.Focus();
                        return false;
                    }
                    if (UIUtils.CheckAlert(string.IsNullOrEmpty(pack.TotalInmoney.Text) || data.ntotalinmoney <= 0, "付款金额须大于0,且与合计运费相等！"))
                    {
                        pack.TotalInmoney.Focus();
                        return false;
                    }
                    if (UIUtils.CheckAlert(data.totalfreight != data.ntotalinmoney, "合计运费和付款金额须相等！"))
                    {
                        pack.TotalInmoney.Focus();
                        return false;
                    }
                    // Fails when the account control is absent or nid is 0; focus is attempted
                    // only if the control exists.
                    if (UIUtils.CheckAlert(pack.Atype == null || data.nid == 0, "付款账户不能为空！"))
                    {
                        if (pack.Atype != null) pack.Atype.Focus();
                        return false;
                    }
                }
            }
            else if (pack.BillType != BillType.ADTender)
            {
                if (UIUtils.CheckAlert(pack.Denominated != null && string.IsNullOrEmpty(data.btypeid), "结算单位不能为空！"))
                {
                    pack.Denominated.Focus();
                    return false;
                }
                if (UIUtils.CheckAlert(pack.Btype != null && string.IsNullOrEmpty(data.dealbtypeid), "往来单位不能为空！"))
                {
                    pack.Btype.Focus();
                    return false;
                }
            }
            else
            {
                // ADTender bills read the AdPriceType drop-down from the form; the unit checks
                // apply only when its value's text is not "0".
                DropDownEdit AdPriceType = (DropDownEdit)pack.Form.FindControl("AdPriceType");
                if (AdPriceType.Value.ToString() != "0")
                {
                    if (UIUtils.CheckAlert(pack.Denominated != null && string.IsNullOrEmpty(data.btypeid), "结算单位不能为空！"))
                    {
                        pack.Denominated.Focus();
                        return false;
                    }
                    if (UIUtils.CheckAlert(pack.Btype != null && string.IsNullOrEmpty(data.dealbtypeid), "往来单位不能为空！"))
                    {
                        pack.Btype.Focus();
                        return false;
                    }
                }
            }
            // A deadline is checked only when its field has text; accepted values run from 0 to
            // 9998, so 9999 or -1 fail.
            if (pack.StockInDeadline != null && UIUtils.CheckAlert(!string.IsNullOrEmpty(pack.StockInDeadline.Text) && (data.stockindeadline >= 9999 || data.stockindeadline < 0), "入库期限不能大于等于9999,且不能小于0！"))
            {
                pack.StockInDeadline.Focus();
                return false;
            }
            if (pack.WareHouseOutDay != null && UIUtils.CheckAlert(!string.IsNullOrEmpty(pack.WareHouseOutDay.Text) && (data.warehouseoutday >= 9999 || data.warehouseoutday < 0), "出库期限不能大于等于9999,且不能小于0！"))
            {
                pack.WareHouseOutDay.Focus();
                return false;
            }
            // Each of the three warehouse checks applies only when the form has that warehouse
            // control.
            if (UIUtils.CheckAlert(pack.stockEdit != null && string.IsNullOrEmpty(data.ktypeid), "仓库不能为空！"))
            {
                pack.stockEdit.Focus();
                return false;
            }
            if (UIUtils.CheckAlert(pack.stockOutEdit != null && string.IsNullOrEmpty(data.ktypeidout), "出库仓库不能为空！"))
            {
                pack.stockOutEdit.Focus();
                return false;
            }
            if (UIUtils.CheckAlert(pack.stockInEdit != null && string.IsNullOrEmpty(data.ktypeidin), "入库仓库不能为空！"))
            {
                pack.stockInEdit.Focus();
                return false;
            }
            // Unlike CheckMoenyHead, the account fails when either nid is 0 or the text is empty,
            // still only when ntotalinmoney is nonzero.
            if (UIUtils.CheckAlert(pack.Atype != null && (data.nid == 0 || string.IsNullOrEmpty(pack.Atype.Text)) && data.ntotalinmoney != 0, "账户不能为空！"))
            {
                pack.Atype.Focus();
                return false;
            }
            if (UIUtils.CheckAlert(pack.Ptype != null && string.IsNullOrEmpty(data.ptypeid), "维修商品不能为空！"))
            {
                pack.Ptype.Focus();
                return false;
            }
            // Address, receiver and phone are required only when the system uses transport and
            // this bill asks for it.
            if (SysData.UseTransport && data.isneedtransport)
            {
                if (UIUtils.CheckAlert(pack.LinkAddr != null && string.IsNullOrEmpty(data.linkaddr), "地址不能为空！"))
                {
                    pack.LinkAddr.Focus();
                    return false;
                }
                if (UIUtils.CheckAlert(pack.LinkMan != null && string.IsNullOrEmpty(data.linkman), "收货人不能为空！"))
                {
                    pack.LinkMan.Focus();
                    return false;
                }
                if (UIUtils.CheckAlert(pack.LinkTel != null && string.IsNullOrEmpty(data.linktel), "联系电话不能为空！"))
                {
                    pack.LinkTel.Focus();
                    return false;
                }
            }
            //判断有没有填明细;
            if (UIUtils.CheckAlert(data.details != null && data.details.Count == 0, "没有填写商品！"))
            {
                // An empty list focuses row 0 of its grid at the usercode column. A null list is
                // skipped, so each of the three grids is checked only if the bill carries that
                // list.
                pack.Grid.Focus();
                pack.Grid.SelectedRowIndex = 0;
                pack.Grid.FocusSelectedRowColumn("usercode");
                return false;
            }
            if (UIUtils.CheckAlert(data.detailsin != null && data.detailsin.Count == 0, "没有填写入库商品！"))
            {
                pack.GridIn.Focus();
                pack.GridIn.SelectedRowIndex = 0;
                pack.GridIn.FocusSelectedRowColumn("usercode");
                return false;
            }
            if (UIUtils.CheckAlert(data.detailsout != null && data.detailsout.Count == 0, "没有填写出库商品！"))
            {
                pack.GridOut.Focus();
                pack.GridOut.SelectedRowIndex = 0;
                pack.GridOut.FocusSelectedRowColumn("usercode");
                return false;
            }
            return true;
        }
        /// <summary>
        /// 判断明细表格数据列是否填写;
        /// </summary>
        /// <returns></returns>
        public static bool CheckDetailsData(Bill data, XWGrid grid, BillType billType, int flag = 0)
        {
            // flag picks the row list: 1 uses detailsin with the prefix 入库, 2 uses detailsout with
            // the prefix 出库, 3 uses DetailsCombination with no prefix, and any other value uses
            // details.
            System.Collections.Generic.IList<BillDetail> billDetails = new System.Collections.Generic.List<BillDetail>();
            string flagMessage = "";
            if (flag == 1)
            {
                billDetails = data.detailsin;
                flagMessage = "入库";
            }
            else if (flag == 2)
            {
                billDetails = data.detailsout;
                flagMessage = "出库";
            }
            else if (flag == 3)
            {
                billDetails = data.DetailsCombination;
            }
            else billDetails = data.details;
            for (int i = 0; i < billDetails.Count; i++)
            {
                var item = billDetails[i];
                // The prefix comes first: flag 1 with __rowIndex 2 gives 入库第3行商品没有填写, and each
                // check appends its own field name to this text.
                var str = string.Format("{1}第{0}行商品没有填写", item.__rowIndex + 1, flagMessage);
                // The grid argument is the one focused whichever list was chosen, so callers must
                // pass the grid that displays that list.
                if (UIUtils.CheckAlert(string.IsNullOrEmpty(item.fullname), str + "商品！"))
                {
                    return FocusColumn(grid, GridColumnName.UserCode, item.__rowIndex);
                }
                if (UIUtils.CheckAlert(AppUtils.IsNullOrZero(item.qty), str + "数量！"))
                {
                    return FocusColumn(grid, GridColumnName.Qty, item.__rowIndex);
                }
                if (UIUtils.CheckAlert(AppUtils.IsNullOrZero(item.price) && item.price != 0, str + "单价！"))
                {
                    return FocusColumn(grid, GridColumnName.Price, item.__rowIndex);
                }
                if (UIUtils.CheckAlert(string.IsNullOrEmpty(item.munit) && billType == BillType.SaleOrder, str + "销售单位！"))
                {
                    return FocusColumn(grid, GridColumnName.Munit, item.__rowIndex);
                }
                if (UIUtils.CheckAlert(AppUtils.IsNullOrZero(item.taxprice) && item.taxprice != 0, str + "税后单价！"))
                {
                    return FocusColumn(grid, GridColumnName.TaxPrice, item.__rowIndex);
                }
                if (UIUtils.CheckAlert(AppUtils.IsNullOrZero(item.discountprice) && item.discountprice != 0, str + "折后单价！"))
                {
                    return FocusColumn(grid, GridColumnName.DisCountPrice, item.__rowIndex);
                }
                // The discount must be set and lie strictly between 0 and 10: 9.5 passes, while 10
                // or 0 fail the range check below.
                if (UIUtils.CheckAlert(AppUtils.IsNullOrZero(item.discount), str + "扣率！"))
                {
                    return FocusColumn(grid, GridColumnName.DisCount, item.__rowIndex);
                }
                if (UIUtils.CheckAlert(item.discount >= 10 || item.discount <= 0, str + "扣率，且系统要求大于0小于10！"))
                {
                    return FocusColumn(grid, GridColumnName.DisCount, item.__rowIndex);
                }
                if (UIUtils.CheckAlert(AppUtils.IsNullOrZero(item.tax) && item.tax != 0, str + "税率！"))
                {
                    return FocusColumn(grid, GridColumnName.Tax, item.__rowIndex);
                }
                if (UIUtils.CheckAlert(AppUtils.IsNullOrZero(item.nsaletotal) && item.nsaletotal != 0, str + "金额！"))
                {
                    return FocusColumn(grid, GridColumnName.Total, item.__rowIndex);
                }
                if (UIUtils.CheckAlert(AppUtils.IsNullOrZero(item.discounttotal) && item.discounttotal != 0, str + "折后金额！"))
                {
                    return FocusColumn(grid, GridColumnName.DisCountTotal, item.__rowIndex);
                }
                if (UIUtils.CheckAlert(AppUtils.IsNullOrZero(item.taxtotal) && item.taxtotal != 0, str + "含税金额！"))
                {
                    return FocusColumn(grid, GridColumnName.TaxTotal, item.__rowIndex);
                }
                // Row remarks longer than 255 characters fail.
                if (UIUtils.CheckAlert(!string.IsNullOrEmpty(item.Base) && item.Base.Length > 255, str + "或者明细备注超过长度！"))
                {
                    return FocusColumn(grid, GridColumnName.Base, item.__rowIndex);
                }
                // A true result from ClientBillUtils.CheckGridNunitRate counts as a failure and
                // focuses the unit rate column.
                if (ClientBillUtils.CheckGridNunitRate(item, 0))
                {
                    return FocusColumn(grid, GridColumnName.Unitrate, item.__rowIndex);
                }
            }
            // True only when every row of the chosen list passed all field checks.
            return true;

        }
        /// <summary>
        /// 更改数量限制;
        /// </summary>
        /// <param name="data"></param>
        /// <param name="grid"></param>
        /// <returns></returns>
        public static bool CheckQtyAndUnitrate(Bill data, XWGrid grid)
        {
            // A reduced form of CheckDetailsData over data.details only: quantity first, then unit
            // rate, stopping at the first failing row.
            for (int i = 0; i < data.details.Count; i++)
            {
                var item = data.details[i];
                var str = string.Format("{0}{1}{2}", "第", item.__rowIndex + 1, "行商品没有填写");
                if (UIUtils.CheckAlert(AppUtils.IsNullOrZero(item.qty), str + "数量！"))
                {
                    return FocusColumn(grid, GridColumnName.Qty, item.__rowIndex);
                }
                if (ClientBillUtils.CheckGridNunitRate(item, 0))
                {
                    return FocusColumn(grid, GridColumnName.Unitrate, item.__rowIndex);
                }
            }
            return true;
        }

        /// <summary>
        /// 自定一栏位验证
        /// </summary>
        /// <param name="customUtil"></param>
        /// <returns></returns>
        public static bool ValidateCustom(CustomUtil customUtil, GoodsBillUI Pack)
        {
            string itemName = string.Empty;
            CustomUtil.CustomType type = CustomUtil.CustomType.NONE;
            // Header fields are validated first. ValidateHeadData returns the name of the empty
            // field, or an empty string, and sets itemName and type through ref.
            string temp = customUtil.ValidateHeadData(ref itemName, ref type);
            if (!string.IsNullOrEmpty(temp))
            {
                if (UIUtils.CheckAlert(true, string.Format("{0}不能为空", temp)))
                {
                    // The control under itemName is looked up by editor type: TEXT as TextEdit,
                    // NUMBER as NumberEdit, Date as DateEdit, and any other type as
                    // XWSelectorEdit.
                    if (type == CustomUtil.CustomType.TEXT)
                    {
                        Pack.Form.FindControl<TextEdit>(itemName).Focus();
                    }
                    else if (type == CustomUtil.CustomType.NUMBER)
                    {
                        Pack.Form.FindControl<NumberEdit>(itemName).Focus();
                    }
                    else if (type == CustomUtil.CustomType.Date)
                    {
                        Pack.Form.FindControl<DateEdit>(itemName).Focus();
                    }
                    else
                    {
                        Pack.Form.FindControl<XWSelectorEdit>(itemName).Focus();
                    }
                    return false;
                }
            }
            else
            {
                DataGrid gridControl = null;
                int rowIndex = -1;
                string columnName = string.Empty;
                // Grid data is checked only after the header passed; ValidGridData fills in the
                // grid, row and column of the failing cell through ref.
                temp = customUtil.ValidGridData(ref gridControl, ref rowIndex, ref columnName);
                if (!string.IsNullOrEmpty(temp))
                {
                    if (gridControl != null)
                    {
                        UIUtils.CheckAlert(true, temp);
                        // The reported row is reduced by one before focusing, so 3 selects row
                        // index 2; FocusColumn's false result is returned.
                        return CursorControl.FocusColumn((XWGrid)gridControl, columnName, rowIndex - 1);

                    }
                    else
                    {
                        // Without a grid, only the message is raised, and false is returned only
                        // when CheckAlert returns true.
                        if (UIUtils.CheckAlert(true, temp)) return false;
                    }
                }
            }
            // Reached when both header and grid validation returned empty messages, or when no
            // alert result stopped the method.
            return true;
        }


        /// <summary>
        /// 检查商品代码;
        /// </summary>
        /// <param name="grid"></param>
        /// <returns></returns>
        public static bool CheckPtype(XWGrid grid)
        {
            // Always focuses row 0 at the usercode column and returns false, so a caller can
            // return the result after reporting a missing product code.
            grid.Focus();
            grid.SelectedRowIndex = 0;
            grid.FocusSelectedRowColumn("usercode");
            return false;
        }

        /// <summary>
        /// 检查自定义控件;
        /// </summary>
        /// <param name="edit"></param>
        /// <returns></returns>
        public static bool CheckControl(Control edit)
        {
            // Both overloads, one for the Control imported here and one for the WPF Control, only
            // move focus and return false for the caller to pass on.
            edit.Focus();
            return false;
        }
        /// <summary>
        /// 检查自定义控件;
        /// </summary>
        /// <param name="edit"></param>
        /// <returns></returns>
        public static bool CheckControl(System.Windows.Controls.Control edit)
        {
            edit.Focus();
            return false;
        }

        #endregion

        #region Pinfo

        /// <summary>
        /// 代码列
        /// </summary>
        static private string PtypeColumn(XWGrid grid)
        {
            // Each helper in this region passes a comma-separated list of candidate names, in
            // preference order, to ReturnColumnName.
            string ColumnNameList = "usercode,fullname";
            return ReturnColumnName(grid, ColumnNameList);
        }

        static private string QtyColumn(XWGrid grid)
        {
            string ColumnNameList = "mqty,qty";
            return ReturnColumnName(grid, ColumnNameList);
        }

        static private string PriceColumn(XWGrid grid)
        {
            // A grid without curmsaleprice but with nsaleprice resolves to nsaleprice; mprice and
            // price are tried only after both are absent.
            string ColumnNameList = "curmsaleprice,nsaleprice,mprice,price";
            return ReturnColumnName(grid, ColumnNameList);
        }

        static private string TaxPriceColumn(XWGrid grid)
        {
            string ColumnNameList = "curmtaxprice,ntaxprice,mtaxprice,taxprice";
            return ReturnColumnName(grid, ColumnNameList);
        }

        static private string DisCountPriceColumn(XWGrid grid)
        {
            string ColumnNameList = "curmdiscountprice,ndiscountprice,mdiscountprice,discountprice";
            return ReturnColumnName(grid, ColumnNameList);
        }

        static private string DisCountColumn(XWGrid grid)
        {
            string ColumnNameList = "discount";
            return ReturnColumnName(grid, ColumnNameList);
        }

        static private string TaxColumn(XWGrid grid)
        {
            string ColumnNameList = "tax";
            return ReturnColumnName(grid, ColumnNameList);
        }

        static private string TotalColumn(XWGrid grid)
        {
            // ntotal is the second choice here and the first choice in DisCountTotalColumn, so
            // both lookups can resolve to the same column.
            string ColumnNameList = "nsaletotal,ntotal,total";
            return ReturnColumnName(grid, ColumnNameList);
        }

        static private string DisCountTotalColumn(XWGrid grid)
        {
            string ColumnNameList = "ntotal,discounttotal";
            return ReturnColumnName(grid, ColumnNameList);
        }

        static private string TaxTotalColumn(XWGrid grid)
        {
            string ColumnNameList = "ntaxtotal,taxtotal";
            return ReturnColumnName(grid, ColumnNameList);
        }

        static private string UnitrateColumn(XWGrid grid)
        {
            string ColumnNameList = "unitrate";
            return ReturnColumnName(grid, ColumnNameList);
        }

        /// <summary>
        /// Splits on commas without trimming, so list entries must carry no spaces. Returns the
        /// first name that FindColumn(name, true) finds, or an empty string; for example,
        /// "mqty,qty" on a grid with only qty returns "qty".
        /// </summary>
        static private string ReturnColumnName(XWGrid Grid, string ColumnNameList)
        {
            string[] columnNameArr = ColumnNameList.Split(',');
            Column column;
            string columnName;
            foreach (var s in columnNameArr)
            {
                columnName = s;
                column = Grid.FindColumn(columnName, true);
                if (column != null)
                {
                    return columnName;
                }
            }
            return string.Empty;
        }
        #endregion Pinfo
     
    }
}
