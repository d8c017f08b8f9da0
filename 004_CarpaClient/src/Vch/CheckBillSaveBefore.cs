/*
 * Runs the pre-save checks for a bill form. Header checks take a list of controls and pass each
 * control's Name to CheckControlIsEmpty, which tests the matching Bill field; the first empty one
 * is alerted with an ErrorMsg text and focused. The goods and money header checks then run
 * _CheckDetailsIsEmpty, which alerts on the first existing but empty detail list and focuses its
 * grid. Detail checks walk the rows of one detail list and stop at the first row with a missing
 * value, focusing that cell. The checks read both pack and bill, so the (GoodsBillUI, Bill)
 * constructor is the one that sets both. BillControlName and GridColumnName hold the control names
 * and column keys the checks compare against.
 */
using System;
using System.Collections.Generic;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Common;
using Carpa.Collections;

namespace CarpaClient.Vch
{
    /// <summary>
    /// 校验单据保存前应具备 的条件
    /// </summary>
    public class CheckBillSaveBefore
    {
        private GoodsBillUI pack;
        private Bill bill;
        private IHashObject data;

        public CheckBillSaveBefore()
        {

        }
        public CheckBillSaveBefore(GoodsBillUI pack)
        { 
            this.pack=pack;
        }
        public CheckBillSaveBefore(GoodsBillUI pack, IHashObject data)
        { 
            this.pack=pack;
            this.data = data;
        }
        public CheckBillSaveBefore(GoodsBillUI pack,Bill bill)
        {
            this.pack = pack;
            this.bill = bill;
        }
        /// <summary>
        /// 校验商品单据抬头
        /// </summary>
        /// <param name="checkControl"></param>
        /// <returns></returns>
        public bool CheckGoodsBillHead(params IControl[] checkControl)
        {
            // Passes isContains as true, so an empty control list falls back to the full goods
            // header list.
            return CheckGoodsBillHead(true, checkControl);
        }
        /// <summary>
        /// 校验商品单据抬头
        /// </summary>
        /// <param name="isContains">为true校验传入的控件为true值，为false不校验该控件</param>
        /// <param name="checkControl">业务界面所使用的控件数组</param>
        /// <returns></returns>
        public bool CheckGoodsBillHead(bool isContains, params IControl[] checkControl)
        {
            // The && short-circuits, so the detail lists are checked only once every header
            // control passes. The true flag selects the 商品 wording in the empty-detail alert.
            return _CheckHead(ReturnGoodsControls(isContains, checkControl))&&_CheckDetailsIsEmpty(true);
        }
        public bool CheckBaseControl()
        {
            // This fixed list holds the common header controls. Null entries, for controls a form
            // does not have, are skipped by _CheckHead.
            IControl[] controls=new IControl[]{
                pack.BillDate,
                pack.BillCode,
                pack.Subsite,
                pack.Employee,
                pack.Department,
                pack.Btype,
                pack.Denominated
            };
            return _CheckHead(controls);
        }
        /// <summary>
        /// 校验商品单据明细
        /// </summary>
        /// <param name="grid"></param>
        /// <returns></returns>
        public bool CheckGoodsBillDetails(XWGrid grid, params string[] gridColumn)
        {
            IList<BillDetail> details = new List<BillDetail>();
            string msg="";
            // The grid's DataField picks the list to walk: 1 means detailsin, 2 means detailsout,
            // and anything else means details. The in or out label is put in front of each row
            // message.
            int isInOrOut=this.StockIsInOrOut(grid);
            if (isInOrOut == 1)
            { 
                details=bill.detailsin;
                msg = "入库";
            }
            else if (isInOrOut == 2)
            { 
                details=bill.detailsout;
                msg = "出库";
            }
            else
                details= bill.details;
            // Rows are checked in list order, and within a row the fields are checked top to
            // bottom, so only the first gap found is reported.
            for (int i = 0; i < details.Count; i++)
            {
                BillDetail detail = details[i];
                string msg2 = "{1}第{0}行商品没有填写";
                // __rowIndex is zero-based. For example, __rowIndex 2 on the in-stock grid gives
                // 入库第3行商品没有填写, and the field name is appended by each check below.
                string rowMsg = string.Format(msg2, detail.__rowIndex + 1, msg);

                // A check runs only when its column key is in gridColumn, or when gridColumn is
                // empty. The return value of UIUtils.CheckAlert decides whether the walk ends, and
                // then the method returns whatever FocusColumn gives for that cell.
                if (UIUtils.CheckAlert(IsCheckGridColumn(GridColumnName.UserCode, gridColumn) && string.IsNullOrEmpty(detail.fullname), rowMsg + "商品！"))
                    return CursorControl.FocusColumn(grid,GridColumnName.UserCode,detail.__rowIndex);
                if (UIUtils.CheckAlert(IsCheckGridColumn(GridColumnName.Qty, gridColumn) && AppUtils.IsNullOrZero(detail.qty), rowMsg + "数量！"))
                    return CursorControl.FocusColumn(grid, GridColumnName.Qty, detail.__rowIndex);
                if (UIUtils.CheckAlert(IsCheckGridColumn(GridColumnName.Price, gridColumn) && AppUtils.IsNullOrZero(detail.price) && detail.price != 0, rowMsg + "单价！"))
                    return CursorControl.FocusColumn(grid, GridColumnName.Price, detail.__rowIndex);
                if (UIUtils.CheckAlert(IsCheckGridColumn(GridColumnName.TaxPrice, gridColumn) && AppUtils.IsNullOrZero(detail.taxprice) && detail.taxprice != 0, rowMsg + "税后单价！"))
                    return CursorControl.FocusColumn(grid, GridColumnName.TaxPrice, detail.__rowIndex);
                if (UIUtils.CheckAlert(IsCheckGridColumn(GridColumnName.DisCountPrice, gridColumn) && AppUtils.IsNullOrZero(detail.discountprice) && detail.discountprice != 0, rowMsg + "折后单价！"))
                    return CursorControl.FocusColumn(grid, GridColumnName.DisCountPrice, detail.__rowIndex);
                if (UIUtils.CheckAlert(IsCheckGridColumn(GridColumnName.DisCount, gridColumn) && AppUtils.IsNullOrZero(detail.discount), rowMsg + "扣率！"))
                    return CursorControl.FocusColumn(grid, GridColumnName.DisCount, detail.__rowIndex);
                if (UIUtils.CheckAlert(IsCheckGridColumn(GridColumnName.Tax, gridColumn) && AppUtils.IsNullOrZero(detail.tax) && detail.tax != 0, rowMsg + "税率！"))
                    return CursorControl.FocusColumn(grid, GridColumnName.Tax, detail.__rowIndex);
                // This second tax check catches fractions. A tax of 13.5 gives Abs(13.5 -
                // Floor(13.5)) = 0.5, which is above 0, so it alerts. A tax of 13 gives 0 and
                // passes.
                if (UIUtils.CheckAlert(IsCheckGridColumn(GridColumnName.Tax, gridColumn) && System.Math.Abs(Convert.ToDouble(detail.tax) - System.Math.Floor(Convert.ToDouble(detail.tax))) > 0, rowMsg + "税率，且必须为整数！"))
                    return CursorControl.FocusColumn(grid, GridColumnName.Tax, detail.__rowIndex);
                if (UIUtils.CheckAlert(IsCheckGridColumn(GridColumnName.Total, gridColumn) && AppUtils.IsNullOrZero(detail.nsaletotal) && detail.nsaletotal != 0, rowMsg + "金额！"))
                    return CursorControl.FocusColumn(grid, GridColumnName.Total, detail.__rowIndex);
                if (UIUtils.CheckAlert(IsCheckGridColumn(GridColumnName.DisCountTotal, gridColumn) && AppUtils.IsNullOrZero(detail.discounttotal) && detail.discounttotal != 0, rowMsg + "折后金额！"))
                    return CursorControl.FocusColumn(grid, GridColumnName.DisCountTotal, detail.__rowIndex);
                if (UIUtils.CheckAlert(IsCheckGridColumn(GridColumnName.TaxTotal, gridColumn) && AppUtils.IsNullOrZero(detail.taxtotal) && detail.taxtotal != 0, rowMsg + "含税金额！"))
                    return CursorControl.FocusColumn(grid, GridColumnName.TaxTotal, detail.__rowIndex);
                // This check is not wrapped in UIUtils.CheckAlert. A true result from
                // ClientBillUtils.CheckGridNunitRate, which also receives the in/out flag, moves
                // focus to the unit rate cell of that row.
                if (IsCheckGridColumn(GridColumnName.Unitrate, gridColumn) && ClientBillUtils.CheckGridNunitRate(detail, isInOrOut))
                    return CursorControl.FocusColumn(grid, GridColumnName.Unitrate, detail.__rowIndex);
            }
            // Reached when no row fails, including when the chosen list is empty.
            return true;
        }

        /// <summary>
        /// 校验非商品单据抬头
        /// </summary>
        /// <param name="checkControl"></param>
        /// <returns></returns>
        public bool CheckMoneyBillHead(params IControl[] checkControl)
        {
            return CheckMoneyBillHead(true, checkControl);
        }
        /// <summary>
        /// 校验非商品单据抬头
        /// </summary>
        /// <param name="isContains">为true校验传入的控件为true值，为false不校验该控件</param>
        /// <param name="checkControl">业务界面所使用的控件数组</param>
        /// <returns></returns>
        public bool CheckMoneyBillHead(bool isContains, params IControl[] checkControl)
        {
            // Same flow as the goods header check, but with the money control list and the 单据明细
            // wording for an empty detail list.
            return _CheckHead(ReturnMoneyControls(isContains, checkControl))&& _CheckDetailsIsEmpty(false);
        }
        /// <summary>
        /// 校验非商品单据明细
        /// </summary>
        /// <param name="grid"></param>
        /// <returns></returns>
        public bool CheckMoneyBillDetails(XWGrid grid, params string[] gridColumn)
        {
            // Money bills check only the main details list, and only its total field.
            for (int i = 0; i < bill.details.Count; i++)
            {
                BillDetail detail = bill.details[i];
                // For example, __rowIndex 0 gives the message 第1行没有填写金额！.
                if (UIUtils.CheckAlert(IsCheckGridColumn(GridColumnName.Total, gridColumn) && AppUtils.IsNullOrZero(detail.total), string.Format("{0}{1}{2}", "第", detail.__rowIndex + 1, "行没有填写金额！")))
                {
                    return CursorControl.FocusColumn(grid, GridColumnName.Total, detail.__rowIndex);
                }
            }
            return true;
        }
       /// <summary>
       /// 获取列表第一个列
       /// </summary>
       /// <returns></returns>
        private string GetgridFocusColumn()
        {
            // The columns are tried in this order in pack.Grid, and the first one found wins. For
            // example, a grid without usercode but with cusercode yields cusercode.
            string[] gridFocusColumns_arr = new string[] { "usercode", "cusercode", "fullname", "cfullname" };
            Column c = null;
            foreach (string item in gridFocusColumns_arr)
            {
                c = pack.Grid.FindColumn(item, true);
                if (c != null)
                {
                    return item;
                }
            }
            // An empty result tells GridFocus to skip focusing a column.
            return string.Empty;
        }
        /// <summary>
        /// 根据前台提供数组判断是否需要校验
        /// </summary>
        /// <param name="checkColumn"></param>
        /// <param name="gridColumn"></param>
        /// <returns></returns>
        private bool IsCheckGridColumn(string checkColumn, string[] gridColumn)
        {
            // A null or empty filter means every column is checked.
            if (gridColumn == null || gridColumn.Length == 0)
            {
                return true;
            }
            foreach (string item in gridColumn)
            {
                if (checkColumn == item)
                {
                    return true;
                }
            }
            return false;
        }
        /// <summary>
        /// 判断出库入库明细的表头
        /// </summary>
        /// <param name="grid"></param>
        /// <returns>返回1则入库，返回2则出库，返回0则既非入库也非出库</returns>
        private int StockIsInOrOut(XWGrid grid)
        {
            int isInOrout = 0;
            // Only the exact DataField strings detailsin and detailsout are recognised; any other
            // value yields 0.
            if (grid.DataField == "detailsin")
            {
                isInOrout = 1;
            }
            else if (grid.DataField == "detailsout")
            {
                isInOrout = 2;
            }
            else
            {
                isInOrout = 0;
            }

            return isInOrout;
        }
        #region 私有函数
        private bool _CheckHead(params IControl[] checkControl)
        {
            foreach (IControl item in checkControl)
            {
                // Null entries stand for controls the form does not have and are passed over
                // rather than failing.
                if (item == null)
                {
                    continue;
                }
                // The lookup goes by item.Name. A control whose Name matches no BillControlName
                // value passes, because CheckControlIsEmpty returns false for it.
                if (this.CheckControlIsEmpty(item.Name))
                {
                    // Only the first empty control is reported and focused; the controls after it
                    // are not checked on this pass.
                    UIUtils.CheckAlert(true, this.ErrorMsg(item.Name));
                    item.Focus();
                    return false;
                }
            }
            return true;
        }
        /// <summary>
        /// 主要对明细区域进行判断
        /// </summary>
        /// <param name="isGoodsBill">是否是商品单据，true:是，false:不是</param>
        /// <returns></returns>
        private bool _CheckDetailsIsEmpty(bool isGoodsBill)
        {
            string msg = "没有填写{0}！";
            // The lists are tried in the order details, detailsin, detailsout. A null list counts
            // as not used and passes; only an existing empty list fails. The first failure focuses
            // its grid and ends the check.
            if (UIUtils.CheckAlert(bill.details != null && bill.details.Count == 0, string.Format(msg, isGoodsBill ? "商品" : "单据明细")))
            {
                return GridFocus(pack.Grid);
            }
            else if (UIUtils.CheckAlert(bill.detailsin != null && bill.detailsin.Count == 0, string.Format(msg, isGoodsBill ? "入库商品" : "单据明细")))
            {
                return GridFocus(pack.GridIn);
            }
            else if (UIUtils.CheckAlert(bill.detailsout != null && bill.detailsout.Count == 0, string.Format(msg, isGoodsBill ? "出库商品" : "单据明细")))
            {
                return GridFocus(pack.GridOut);
            }

            return true;
        }
        /// <summary>
        /// Focuses the grid on its first row, and on the first identifying column found, then
        /// reports failure.
        /// </summary>
        private bool GridFocus(DataGrid grid)
        {
            grid.Focus();
            // Row 0 is selected first so that FocusSelectedRowColumn has a row to act on.
            grid.SelectedRowIndex = 0;//选中行为第一行
            string gridFocusColumn = this.GetgridFocusColumn();
            if (!string.IsNullOrEmpty(gridFocusColumn))
            {
                grid.FocusSelectedRowColumn(gridFocusColumn);
            }
            // Always returns false, so a caller can return its result directly as a failed check.
            return false;
        }
        private IControl[] ReturnGoodsControls(bool isContains, params IControl[] checkControl)
        {
            // A non-empty caller list is used as is. Otherwise the full goods header list is
            // returned, and when isContains is false the passed controls are ignored.
            if (isContains && checkControl.Length > 0)
            {
                return checkControl;
            }
            else if (isContains && checkControl.Length == 0)
            {
                IControl[] all = new IControl[]{
                    pack.BillDate,
                    pack.BillCode,
                    pack.Subsite,
                    pack.Btype,
                    pack.Denominated,
                    pack.Employee,
                    pack.Department,
                    pack.stockEdit,
                    pack.stockInEdit,
                    pack.stockOutEdit,
                    pack.Ptype,
                    pack.Atype
                };
                return all;
            }
            else
            {
                IControl[] unContains = new IControl[]{
                    pack.BillDate,
                    pack.BillCode,
                    pack.Subsite,
                    pack.Btype,
                    pack.Denominated,
                    pack.Employee,
                    pack.Department,
                    pack.stockEdit,
                    pack.stockInEdit,
                    pack.stockOutEdit,
                    pack.Ptype,
                    pack.Atype
                };
                return unContains;
            }
        }
        /// <summary>
        /// Same selection rule as ReturnGoodsControls, but the list has no stock or goods controls,
        /// only the money header fields plus the account.
        /// </summary>
        private IControl[] ReturnMoneyControls(bool isContains, params IControl[] checkControl)
        {
            if (isContains && checkControl.Length > 0)
            {
                return checkControl;
            }
            else if (isContains && checkControl.Length == 0)
            {
                IControl[] all = new IControl[]{
                    pack.BillDate,
                    pack.BillCode,
                    pack.Subsite,                   
                    pack.Employee,
                    pack.Department,
                    pack.Btype,
                    pack.Denominated,
                    pack.Atype
                };
                return all;
            }
            else
            {
                IControl[] unContains = new IControl[]{
                    pack.BillDate,
                    pack.BillCode,
                    pack.Subsite,                    
                    pack.Employee,
                    pack.Department,
                    pack.Btype,
                    pack.Denominated,
                     pack.Atype
                };
                return unContains;
            }
        }
        /// <summary>
        /// Maps a control name to its field test, where true means the field is empty and the check
        /// fails. A name not listed here returns false and counts as filled.
        /// </summary>
        private bool CheckControlIsEmpty(string controlName)
        {
            if (controlName == BillControlName.BillDate)
            {
                return this.CheckBillDate();
            }
            else if (controlName == BillControlName.BillCode)
            {
                return this.CheckBillCode();
            }
            else if (controlName == BillControlName.Subsite)
            {
                return this.CheckSubsite();
            }
            else if (controlName == BillControlName.Employee)
            {
                return this.CheckEmployee();
            }
            else if (controlName == BillControlName.Department)
            {
                return this.CheckDepartment();
            }
            else if (controlName == BillControlName.Denominated)
            {
                return this.CheckDenominated();
            }
            else if (controlName == BillControlName.Btype)
            {
                return this.CheckBtype();
            }
            else if (controlName == BillControlName.stockEdit)
            {
                return this.CheckstockEdit();
            }
            else if (controlName == BillControlName.stockInEdit)
            {
                return this.CheckstockInEdit();
            }
            else if (controlName == BillControlName.stockOutEdit)
            {
                return this.CheckstockOutEdit();
            }
            else if (controlName == BillControlName.Atype)
            {
                return this.CheckAtype();
            }
            else if (controlName == BillControlName.XwPtype)
            {
                // Whether pack.Ptype reaches the XwPtype test or the Ptype test depends on the
                // Name that control carries.
                return this.CheckXwPtype();
            }
            else if (controlName == BillControlName.Ptype)
            {
                return this.CheckPtype();
            }
            else if (controlName == BillControlName.InPtype)
            {
                return this.CheckInPtype();
            }
            else if (controlName == BillControlName.OutPtype)
            {
                return this.CheckOutPtype();
            }
            return false;
        }
        /// <summary>
        /// 单据日期
        /// </summary>
        /// <returns></returns>
        private bool CheckBillDate()
        {
            // An unset date, DateTime.MinValue, counts as empty. The pack test means a form
            // without the control never fails here, and that pattern repeats in the checks below.
            return pack.BillDate != null && bill.billdate == DateTime.MinValue;
        }
        private bool CheckBillCode()
        {
            return pack.BillCode != null && string.IsNullOrEmpty(bill.billcode);
        }
        private bool CheckSubsite()
        {
            return pack.Subsite != null && string.IsNullOrEmpty(bill.stypeid);
        }
        private bool CheckEmployee()
        {
            return pack.Employee != null && string.IsNullOrEmpty(bill.etypeid);
        }
        private bool CheckDepartment()
        {
            return pack.Department != null && string.IsNullOrEmpty(bill.dtypeid);
        }
        private bool CheckDenominated()
        {
            // The Denominated control is backed by btypeid, while the Btype control below is
            // backed by dealbtypeid.
            return pack.Denominated != null && string.IsNullOrEmpty(bill.btypeid);
        }
        private bool CheckBtype()
        {
            return pack.Btype != null && string.IsNullOrEmpty(bill.dealbtypeid);
        }
        private bool CheckstockEdit()
        {
            return pack.stockEdit != null && string.IsNullOrEmpty(bill.ktypeid);
        }
        private bool CheckstockOutEdit()
        {
            return pack.stockOutEdit != null && string.IsNullOrEmpty(bill.ktypeidout);
        }
        private bool CheckstockInEdit()
        {
            return pack.stockInEdit != null && string.IsNullOrEmpty(bill.ktypeidin);
        }
        private bool CheckAtype()
        {
            // The account check fails only when nid is 0 and ntotalinmoney is non-zero. A bill
            // with a zero amount passes without an account.
            return pack.Atype != null && bill.nid==0 && bill.ntotalinmoney != 0;
        }
        private bool CheckXwPtype()
        {
            return pack.Ptype != null && string.IsNullOrEmpty(bill.ptypeid);
        }
        private bool CheckPtype()
        {
            // These three tests look only at the detail list, not at a control. A null list passes
            // and only an empty list fails.
            return bill.details != null && bill.details.Count == 0;
        }
        private bool CheckInPtype()
        { 
            return bill.detailsin != null && bill.detailsin.Count == 0;
        }
        private bool CheckOutPtype()
        {
            return bill.detailsout != null && bill.detailsout.Count == 0;
        }
        /// <summary>
        /// 提示错误信息
        /// </summary>
        /// <param name="controlName">控件名称</param>
        /// <returns></returns>
        private string ErrorMsg(string controlName)
        {
            // Builds the name-to-label table on each call. The label found is joined with 不能为空！;
            // for example, BillCode gives 单据编号不能为空！.
            IHashObject ho = new HashObject();
            ho[BillControlName.BillDate] = "单据日期";
            ho[BillControlName.BillCode] = "单据编号";
            ho[BillControlName.Subsite] = "分支机构";
            ho[BillControlName.Btype] = "往来单位";
            ho[BillControlName.Denominated] = "结算单位";
            ho[BillControlName.Employee] = "经手人";
            ho[BillControlName.Department] = "部门";
            ho[BillControlName.stockEdit] = "仓库";
            ho[BillControlName.stockOutEdit] = "出库仓库";
            ho[BillControlName.stockInEdit] = "入库仓库";
            ho[BillControlName.Atype] = "账户";
            ho[BillControlName.XwPtype] = "维修商品";
            ho[BillControlName.Ptype] = "商品";
            ho[BillControlName.InPtype] = "入库商品";
            ho[BillControlName.OutPtype] = "出库商品";

            return ho.GetValue<string>(controlName) + "不能为空！";
        }

        #endregion
    }
    /// <summary>
    /// 保存单据前校验
    /// </summary>
    public struct BillControlName
    {
        /// <summary>
        /// These values are compared against IControl.Name in CheckControlIsEmpty and used as
        /// ErrorMsg keys. Some differ from their member names, for example stockEdit is Stock.
        /// </summary>
        public static string BillDate = "BillDate";
        public static string BillCode = "BillCode";
        public static string Subsite = "Subsite";
        public static string Employee = "Employee";
        public static string Department = "Department";
        public static string Denominated = "Denominated";
        public static string Btype = "Btype";
        public static string stockEdit = "Stock";
        public static string stockOutEdit = "StockOut";
        public static string stockInEdit = "StockIn";
        public static string Atype = "Atype";
        public static string XwPtype = "XwPtype";
        public static string Ptype = "Ptype";
        public static string InPtype = "InPtype";
        public static string OutPtype = "OutPtype";
    }
    public struct GridColumnName
    {
        /// <summary>
        /// These keys are matched against the gridColumn filter and passed to FocusColumn. Several
        /// differ from their member names, for example Qty is mqty and DisCountTotal is ntotal.
        /// </summary>
        public static string UserCode = "usercode";
        public static string Qty = "mqty";
        public static string Price = "curmsaleprice";
        public static string TaxPrice = "curmtaxprice";
        public static string DisCountPrice = "curmdiscountprice";
        public static string DisCount = "discount";
        public static string Tax = "tax";
        public static string Total = "nsaletotal";
        public static string DisCountTotal = "ntotal";
        public static string TaxTotal = "ntaxtotal";
        public static string Unitrate = "unitrate";
        public static string Munit = "munit";
        public static string CostPrice = "costprice";
        public static string CostTotal = "costtotal";
        public static string CompleteQty = "completeqty";
        public static string NCompleteTotal = "ncompletetotal";
        public static string Cargoid = "cargoid";
        public static string Lanvatofullname = "lanvatofullname";
        public static string Base = "base";
        // The fields the allot bill names by their own names (AllotBillAction: GridColumnName.ktypeid2.ToString()).
        public static string typeid = "typeid";
        public static string ktypeid = "ktypeid";
        public static string kfullname = "kfullname";
        public static string ktypeid2 = "ktypeid2";
        public static string kfullname2 = "kfullname2";
        public static string cargoid = "cargoid";
        public static string cargofullname = "cargofullname";
        public static string outcargoid = "outcargoid";
        public static string cargofullnameout = "cargofullnameout";
        public static string incargoid = "incargoid";
        public static string cargofullnamein = "cargofullnamein";
        public static string accountqty = "accountqty";
        public static string saleunitqty = "saleunitqty";
        public static string buyunitqty = "buyunitqty";
        public static string stockunitqty = "stockunitqty";
        public static string itemid = "itemid";
        public static string goodsnumber = "goodsnumber";
        public static string nocostlimit = "nocostlimit";
    }
    /// <summary>
    /// The detail fields a bill check names by their own name (SaleBillAction: DetailFields.serialsel.ToString()).
    /// </summary>
    public enum DetailFields
    {
        serialsel
    }
}
