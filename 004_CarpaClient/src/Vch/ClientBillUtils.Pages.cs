using System;
using System.Collections;
using System.Collections.Generic;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using GraspControls;
using CarpaClient.Bill.DistBill;
using CarpaServer.Common.Proxy;
using DataGrid = Galbenia.Windows.Controls.DataGrid;
using MenuItem = Galbenia.Windows.Controls.MenuItem;

namespace CarpaClient.Vch
{
    /// <summary>
    /// The members of ClientBillUtils that the bill pages (Bill/, BillRunner/) and the bill actions
    /// call on their rows, grids and menus.
    /// </summary>
    public static partial class ClientBillUtils
    {
        #region 行计算

        /// <summary>
        /// Recomputes a row after one of its fields changed, through the grid calculation's step
        /// for that field (qty: the totals; price, discount, discountprice, taxprice, tax: the
        /// prices and totals that follow; total, discounttotal, taxtotal: the prices back from the
        /// total; costprice: the cost total). Any other XXXprice gives XXXtotal = qty x XXXprice,
        /// any other XXXtotal gives XXXprice = XXXtotal / qty. Returns the row.
        /// </summary>
        public static IHashObject RowComput(IHashObject row, string field)
        {
            if (row == null || string.IsNullOrEmpty(field))
                return row;
            GridCalcRunner runner = new GridCalcRunner();
            switch (field.ToLower())
            {
                case "qty":
                    runner.QtyChange(row);
                    runner._CalcCostTotal(row);
                    break;
                case "price":
                    runner.PriceChange(row);
                    break;
                case "discount":
                    if (!string.IsNullOrEmpty(row.GetValue<string>("discount")))
                    {
                        runner._calcDiscountPrice(row);
                        runner._calcTaxPrice(row);
                    }
                    break;
                case "discountprice":
                    runner.DiscountPriceChange(row);
                    break;
                case "taxprice":
                case "hantaxprice":
                    runner.TaxPriceChange(row);
                    break;
                case "tax":
                case "taxrate":
                    if (!string.IsNullOrEmpty(row.GetValue<string>("tax")))
                        runner._calcTaxPrice(row);
                    break;
                case "total":
                    runner.TotalChange(row);
                    break;
                case "discounttotal":
                    decimal qty = row.GetValue<decimal>("qty", 0);
                    if (qty != 0 && row["discounttotal"] != null)
                    {
                        object discounttotal = row["discounttotal"];
                        row["discountprice"] = Math.roundTo(row.GetValue<decimal>("discounttotal", 0) / qty, DigitConfig.GetRountDigit(DigitType.Price));
                        runner.DiscountPriceChange(row);
                        row["discounttotal"] = discounttotal;
                    }
                    break;
                case "taxtotal":
                case "hantaxtotal":
                    runner.TaxTotalChange(row);
                    break;
                case "costprice":
                    runner._CalcCostTotal(row);
                    break;
                default:
                    string name = field.ToLower();
                    decimal rowQty = row.GetValue<decimal>("qty", 0);
                    if (name.EndsWith("price"))
                    {
                        string totalField = name.Substring(0, name.Length - "price".Length) + "total";
                        row[totalField] = Math.roundTo(row.GetValue<decimal>(name, 0) * rowQty, DigitConfig.GetRountDigit(DigitType.Total));
                    }
                    else if (name.EndsWith("total") && rowQty != 0)
                    {
                        string priceField = name.Substring(0, name.Length - "total".Length) + "price";
                        row[priceField] = Math.roundTo(row.GetValue<decimal>(name, 0) / rowQty, DigitConfig.GetRountDigit(DigitType.Price));
                    }
                    break;
            }
            return row;
        }

        /// <summary>
        /// Sets a field of the row and recomputes the row from it (RowComput).
        /// </summary>
        public static IHashObject SetRowComput(IHashObject row, string field, object value)
        {
            row[field] = value;
            return RowComput(row, field);
        }

        /// <summary>
        /// A decimal value of the row; the default when the key is missing, empty or not a number.
        /// </summary>
        public static decimal GetValueForDecimal(IHashObject row, string key, decimal defaultValue)
        {
            if (row == null || !row.ContainsKey(key) || row[key] == null)
                return defaultValue;
            decimal value;
            return decimal.TryParse(Convert.ToString(row[key]), out value) ? value : defaultValue;
        }

        /// <summary>
        /// The rows of a list as hash objects (DistHelper.TransformList; also called as
        /// list.TransformList() in the Vch namespace).
        /// </summary>
        public static List<IHashObject> TransformList(this IList list)
        {
            return DistHelper.TransformList(list);
        }

        #endregion

        #region 表格列

        /// <summary>
        /// Whether the grid has a column of this name or data field.
        /// </summary>
        public static bool GridColumnIsExist(DataGrid grid, string field)
        {
            return grid != null && grid.Columns[field] != null;
        }

        /// <summary>
        /// Whether the grid has a column of this name or data field and shows it.
        /// </summary>
        public static bool GirdColumnIsVisible(DataGrid grid, string field)
        {
            return GridColumnIsExist(grid, field) && grid.Columns[field].IsVisible;
        }

        /// <summary>
        /// The field that stands for an amount in this grid, as the bill page's VchColConGetFeild
        /// does from its column configuration: a hidden tax column falls back to the discounted
        /// one, a hidden discount column to the plain one (hantaxtotal -> discounttotal -> total,
        /// hantaxprice -> discountprice -> price). The tax columns show when taxrate does, the
        /// discount ones when discounttotal does.
        /// </summary>
        public static string VchColConGetFeild(string field, DataGrid grid)
        {
            string billname = field.ToLower();
            if (GirdColumnIsVisible(grid, billname)) return billname;
            bool disTax = GirdColumnIsVisible(grid, "taxrate");
            bool disDiscount = GirdColumnIsVisible(grid, "discounttotal");
            switch (billname)
            {
                case "hantaxtotal":
                    return disTax ? billname : disDiscount ? "discounttotal" : "total";
                case "discounttotal":
                    return disDiscount ? billname : "total";
                case "hantaxprice":
                    return disTax ? billname : disDiscount ? "discountprice" : "price";
                case "discountprice":
                    return disDiscount ? billname : "price";
            }
            return billname;
        }

        /// <summary>
        /// Whether the selected row of the column's grid has none of these fields filled in (no
        /// row counts as empty).
        /// </summary>
        public static bool GetRowIsNull(Column column, params string[] fields)
        {
            IHashObject row = column.OwningGrid == null ? null : column.OwningGrid.SelectedRowData;
            if (row == null)
                return true;
            foreach (string field in fields)
            {
                if (!string.IsNullOrEmpty(row.GetValue<string>(field, string.Empty)))
                    return false;
            }
            return true;
        }

        /// <summary>
        /// Whether the menu already holds an item of this text (a menu built again on each right
        /// click adds it once).
        /// </summary>
        public static bool CheckContainsMenuItem(MenuBase menu, MenuItem menuItem)
        {
            foreach (object item in menu.Items)
            {
                MenuItem existing = item as MenuItem;
                if (existing != null && (existing == menuItem || existing.Text == menuItem.Text))
                    return true;
            }
            return false;
        }

        #endregion

        #region 基本信息

        /// <summary>
        /// Whether the goods are managed by storage bin (their cached "cakwmancode" is 1).
        /// </summary>
        public static bool IsKwManCode(string ptypeid)
        {
            return AppUtilsClient.GetbaseInfoCach("ptype", ptypeid).GetValue<int>("cakwmancode", 0) == 1;
        }

        /// <summary>
        /// Whether the goods' batch-management code (pgmancode) is of this kind: 1 or 2, as the
        /// gift bills' IspgManCode reads it, for kind 0; else the code itself.
        /// </summary>
        public static bool IspgManCode(int pgManCode, int kind = 0)
        {
            if (kind == 0)
                return pgManCode == 1 || pgManCode == 2;
            return pgManCode == kind;
        }

        /// <summary>
        /// Whether the warehouse keeps storage locations (AppUtilsClient.KTypeUseSL).
        /// </summary>
        public static bool IsSLKtype(string ktypeid)
        {
            return AppUtilsClient.KTypeUseSL(ktypeid);
        }

        /// <summary>The row's warehouse: its id, and its code and name from the cache.</summary>
        public static void SetKtypeValue(IHashObject row, string ktypeid)
        {
            SetTypeValue(row, "ktype", ktypeid, "ktypeid", "kusercode", "kfullname", "kusercode", "kfullname");
        }

        /// <summary>The row's second warehouse (ktypeid2, kusercode2, kfullname2).</summary>
        public static void SetKtype2Value(IHashObject row, string ktypeid)
        {
            SetTypeValue(row, "ktype", ktypeid, "ktypeid2", "kusercode2", "kfullname2", "kusercode", "kfullname");
        }

        /// <summary>The row's storage location (sltypeid, slusercode, slfullname).</summary>
        public static void SetSLtypeValue(IHashObject row, string sltypeid)
        {
            SetTypeValue(row, "sltype", sltypeid, "sltypeid", "slusercode", "slfullname", "slusercode", "slfullname");
        }

        /// <summary>The row's second storage location (sltypeid2, sl2usercode, sl2fullname).</summary>
        public static void SetSLtype2Value(IHashObject row, string sltypeid)
        {
            SetTypeValue(row, "sltype", sltypeid, "sltypeid2", "sl2usercode", "sl2fullname", "slusercode", "slfullname");
        }

        /// <summary>The row's storage bin (kwtypeid, kwusercode, kwfullname).</summary>
        public static void SetKWtypeValue(IHashObject row, string kwtypeid)
        {
            SetTypeValue(row, "kwtype", kwtypeid, "kwtypeid", "kwusercode", "kwfullname", "kwusercode", "kwfullname");
        }

        /// <summary>The row's account (atypeid, ausercode, afullname).</summary>
        public static void SetAtypeValue(IHashObject row, string atypeid)
        {
            SetTypeValue(row, "atype", atypeid, "atypeid", "ausercode", "afullname", "ausercode", "afullname");
        }

        private static void SetTypeValue(IHashObject row, string baseType, string typeid, string idField,
            string codeField, string nameField, string cacheCode, string cacheName)
        {
            IHashObject info = string.IsNullOrEmpty(typeid) ? new HashObject() : AppUtilsClient.GetbaseInfoCach(baseType, typeid);
            row[idField] = typeid ?? string.Empty;
            row[codeField] = info.GetValue<string>(cacheCode, string.Empty);
            row[nameField] = info.GetValue<string>(cacheName, string.Empty);
        }

        #endregion

        #region 单位

        /// <summary>
        /// One fact of a goods' unit from the ptype cache: "name" (unit1 for the base unit 0,
        /// uassname1/uassname2 for the secondary units 1 and 2), "urate" (1 for the base unit,
        /// uassrate1/uassrate2: base units in one secondary unit; 0 when the goods have none, as
        /// the callers convert it to a number) or "barcode" (basebarcode, assbarcode1/
        /// assbarcode2, as BomPlanAction reads the unit's barcode). Empty when the cache holds
        /// no name or barcode.
        /// </summary>
        public static string GetUnitBaseInfo(string info, string ptypeid, int ucode = 0)
        {
            IHashObject ptype = AppUtilsClient.GetbaseInfoCach("ptype", ptypeid);
            string key;
            switch ((info ?? string.Empty).ToLower())
            {
                case "name":
                    key = ucode == 0 ? "unit1" : "uassname" + ucode;
                    break;
                case "urate":
                    if (ucode == 0)
                        return "1";
                    string rate = ptype.GetValue<string>("uassrate" + ucode, string.Empty);
                    return string.IsNullOrEmpty(rate) ? "0" : rate;
                case "barcode":
                    key = ucode == 0 ? "basebarcode" : "assbarcode" + ucode;
                    break;
                default:
                    key = info;
                    break;
            }
            return ptype.GetValue<string>(key, string.Empty) ?? string.Empty;
        }

        /// <summary>
        /// The unit code (0 base, 1 and 2 the secondary units) whose name is this unit name; 0
        /// when none of the goods' units has it.
        /// </summary>
        public static int GetReUnitBaseInfo(string ptypeid, string uname)
        {
            for (int ucode = 0; ucode <= 2; ucode++)
            {
                string name = GetUnitBaseInfo("name", ptypeid, ucode);
                if (!string.IsNullOrEmpty(name) && name == uname)
                    return ucode;
            }
            return 0;
        }

        /// <summary>
        /// The unit fields of a row for this unit code: unit and ucode, uname, urate and
        /// ubarcode from the goods' cached units. With setAll false a field the row already
        /// holds keeps its value.
        /// </summary>
        public static void SetUcodeValue(IHashObject row, int ucode, bool setAll = true)
        {
            string ptypeid = row.GetValue<string>("ptypeid", string.Empty);
            SetRowField(row, "unit", ucode, setAll);
            SetRowField(row, "ucode", ucode, setAll);
            SetRowField(row, "uname", GetUnitBaseInfo("name", ptypeid, ucode), setAll);
            SetRowField(row, "urate", FormatData.StringToUnitRate(GetUnitBaseInfo("urate", ptypeid, ucode), 0), setAll);
            SetRowField(row, "ubarcode", GetUnitBaseInfo("barcode", ptypeid, ucode), setAll);
        }

        /// <summary>
        /// The goods fields of a row from the ptype cache (its own ptypeid and unit).
        /// </summary>
        public static void SetPtypeValue(IHashObject row)
        {
            SetPtypeValue(row, row.GetValue<string>("ptypeid", string.Empty), row.GetValue<int>("unit", 0), true);
        }

        /// <summary>
        /// The goods fields of a row from the ptype cache: ptypeid, pusercode, pfullname,
        /// standard, type, area, ptypetype, costmode, pgmancode (capgmancode), snmancode
        /// (casnmancode), and the unit fields of ucode (SetUcodeValue). A new line (setAll)
        /// takes every value; a line loaded from a bill keeps the values it holds.
        /// </summary>
        public static void SetPtypeValue(IHashObject row, string ptypeid, int ucode, bool setAll = true)
        {
            IHashObject ptype = AppUtilsClient.GetbaseInfoCach("ptype", ptypeid);
            row["ptypeid"] = ptypeid ?? string.Empty;
            SetRowField(row, "pusercode", ptype.GetValue<string>("pusercode", string.Empty), setAll);
            SetRowField(row, "pfullname", ptype.GetValue<string>("pfullname", string.Empty), setAll);
            SetRowField(row, "standard", ptype.GetValue<string>("standard", string.Empty), setAll);
            SetRowField(row, "type", ptype.GetValue<string>("type", string.Empty), setAll);
            SetRowField(row, "area", ptype.GetValue<string>("area", string.Empty), setAll);
            SetRowField(row, "ptypetype", ptype.GetValue<string>("ptypetype", string.Empty), setAll);
            SetRowField(row, "costmode", ptype.GetValue<int>("costmode", 0), setAll);
            SetRowField(row, "pgmancode", ptype.GetValue<int>("capgmancode", 0), setAll);
            SetRowField(row, "snmancode", ptype.GetValue<int>("casnmancode", 0), setAll);
            SetUcodeValue(row, ucode, setAll);
        }

        /// <summary>
        /// The goods fields of a row for the goods a selector or import gave (its ptypeid and
        /// ucode, else unit), as a new line takes them (SetPtypeValue). gridName is not read.
        /// </summary>
        public static void SetPtypeValue(IHashObject row, IHashObject selected, string gridName)
        {
            int ucode = selected.ContainsKey("ucode") ? selected.GetValue<int>("ucode", 0) : selected.GetValue<int>("unit", 0);
            SetPtypeValue(row, selected.GetValue<string>("ptypeid", string.Empty), ucode, true);
        }

        private static void SetRowField(IHashObject row, string field, object value, bool setAll)
        {
            if (setAll || !row.ContainsKey(field) || row[field] == null || Convert.ToString(row[field]) == string.Empty)
                row[field] = value;
        }

        /// <summary>
        /// A base quantity split over the goods' units, largest unit first: the whole count of
        /// each secondary unit, the rest in base units. parts[u] is the count of unit u.
        /// </summary>
        private static decimal[] SplitMixQty(decimal baseQty, decimal[] rates)
        {
            decimal[] parts = new decimal[3];
            decimal rest = System.Math.Abs(baseQty);
            int[] order = rates[2] >= rates[1] ? new[] { 2, 1 } : new[] { 1, 2 };
            foreach (int u in order)
            {
                if (rates[u] <= 0) continue;
                parts[u] = decimal.Truncate(rest / rates[u]);
                rest -= parts[u] * rates[u];
            }
            parts[0] = FormatData.FormatQty(rest);
            return parts;
        }

        private static string QtyText(decimal value)
        {
            return FormatData.FormatQty(value).ToString("0.##########");
        }

        /// <summary>
        /// The text of a base quantity in the goods' units (rates: base units per unit; names:
        /// the units' names). ucode -1: the mixed text, largest unit first ("2箱3个"); 0, 1, 2:
        /// the quantity in that unit; 3, 4, 5: the count of unit 0, 1, 2 in the mixed split.
        /// withName 1 writes the unit name after a single-unit figure; disEmpty 1 gives an empty
        /// text for a zero quantity.
        /// </summary>
        private static string MixQtyText(decimal qty, int ucode, int withName, int disEmpty, decimal[] rates, string[] names)
        {
            if (qty == 0 && disEmpty == 1)
                return string.Empty;
            if (ucode >= 0 && ucode <= 2)
            {
                if (rates[ucode] <= 0) return string.Empty;
                return QtyText(qty / rates[ucode]) + (withName == 1 ? names[ucode] : string.Empty);
            }
            decimal[] parts = SplitMixQty(qty, rates);
            if (ucode >= 3 && ucode <= 5)
                return QtyText(qty < 0 ? -parts[ucode - 3] : parts[ucode - 3]);
            string text = string.Empty;
            foreach (int u in rates[2] >= rates[1] ? new[] { 2, 1, 0 } : new[] { 1, 2, 0 })
            {
                if (parts[u] != 0)
                    text += QtyText(parts[u]) + names[u];
            }
            if (text == string.Empty)
                text = "0" + names[0];
            return qty < 0 ? "-" + text : text;
        }

        /// <summary>
        /// The text of a base quantity in the goods' cached units (MixQtyText): ucode -1 the
        /// mixed text, 0-2 one unit, 3-5 a unit's count in the mix.
        /// </summary>
        public static string GetBillMixQty(string ptypeid, int ucode, decimal? qty, int withName = 0, int disEmpty = 0)
        {
            IHashObject ptype = AppUtilsClient.GetbaseInfoCach("ptype", ptypeid);
            decimal[] rates = { 1, ptype.GetValue<decimal>("uassrate1", 0), ptype.GetValue<decimal>("uassrate2", 0) };
            string[] names = { ptype.GetValue<string>("unit1", string.Empty) ?? string.Empty,
                                 ptype.GetValue<string>("uassname1", string.Empty) ?? string.Empty,
                                 ptype.GetValue<string>("uassname2", string.Empty) ?? string.Empty };
            return MixQtyText(qty ?? 0, ucode, withName, disEmpty, rates, names);
        }

        /// <summary>
        /// GetBillMixQty with the rates (uassrate1, uassrate2) and names (unit1, uassname1,
        /// uassname2) that the report rows carry; a class row (sonnum above 0) has no text.
        /// </summary>
        public static string NewGetBillMixQty(string ptypeid, int ucode, decimal qty, int withName, int disEmpty,
            int sonnum, IHashObject urate, IHashObject unitNames)
        {
            if (sonnum > 0)
                return string.Empty;
            decimal[] rates = { 1, FormatData.StringToUnitRate(Convert.ToString(urate["uassrate1"]), 0),
                                  FormatData.StringToUnitRate(Convert.ToString(urate["uassrate2"]), 0) };
            string[] names = { Convert.ToString(unitNames["unit1"]), Convert.ToString(unitNames["uassname1"]),
                                 Convert.ToString(unitNames["uassname2"]) };
            return MixQtyText(qty, ucode, withName, disEmpty, rates, names);
        }

        /// <summary>
        /// Base units in one unit ucode of the goods (GetUnitBaseInfo's "urate": 1 for the base
        /// unit, 0 when the goods have no such unit).
        /// </summary>
        public static decimal GetUnitRate(string ptypeid, int ucode)
        {
            return FormatData.StringToUnitRate(GetUnitBaseInfo("urate", ptypeid, ucode), 0);
        }

        /// <summary>
        /// The unit rate of unit ucode from a row's own rates (uassrate1, uassrate2, as
        /// NewGetBillMixQty reads them): 1 for the base unit, 0 for none.
        /// </summary>
        public static decimal NewGetUnitRate(IHashObject urate, int ucode)
        {
            if (ucode == 0)
                return 1;
            if (urate == null || ucode > 2)
                return 0;
            return FormatData.StringToUnitRate(Convert.ToString(urate["uassrate" + ucode]), 0);
        }

        /// <summary>
        /// A quantity in unit ucode in every unit of the goods: baseqty, secqty1, secqty2.
        /// </summary>
        public static IHashObject GetBillMixSecQty(string ptypeid, int ucode, decimal qty)
        {
            IHashObject ptype = AppUtilsClient.GetbaseInfoCach("ptype", ptypeid);
            decimal[] rates = { 1, ptype.GetValue<decimal>("uassrate1", 0), ptype.GetValue<decimal>("uassrate2", 0) };
            decimal baseQty = ucode > 0 && ucode <= 2 ? qty * rates[ucode] : qty;
            IHashObject result = new HashObject();
            result["baseqty"] = FormatData.FormatQty(baseQty);
            result["secqty1"] = rates[1] > 0 ? FormatData.FormatQty(baseQty / rates[1]) : 0M;
            result["secqty2"] = rates[2] > 0 ? FormatData.FormatQty(baseQty / rates[2]) : 0M;
            return result;
        }

        /// <summary>
        /// The mixed-unit fields of a row for a quantity in unit ucode: mixqty (the mixed text)
        /// and baseqty, secqty1, secqty2 (GetBillMixSecQty). No goods clears them.
        /// </summary>
        public static void SetMixQty(IHashObject row, string ptypeid, decimal qty, int ucode = 0, int disEmpty = 0)
        {
            if (string.IsNullOrEmpty(ptypeid))
            {
                row["mixqty"] = string.Empty;
                row["baseqty"] = 0M;
                row["secqty1"] = 0M;
                row["secqty2"] = 0M;
                return;
            }
            IHashObject sec = GetBillMixSecQty(ptypeid, ucode < 0 ? 0 : ucode, qty);
            decimal baseQty = sec.GetValue<decimal>("baseqty", 0);
            row["mixqty"] = GetBillMixQty(ptypeid, -1, baseQty, 1, disEmpty);
            row["baseqty"] = baseQty;
            row["secqty1"] = sec["secqty1"];
            row["secqty2"] = sec["secqty2"];
        }

        /// <summary>
        /// The default quantity of a new line: 1 when the setting qtydefault (SysCon.QtyDefault)
        /// is on and the line has no quantity yet; the line is then recomputed from it.
        /// </summary>
        public static void SetSysDefaultQty(IHashObject row)
        {
            if (!SysCon.QtyDefault || row.GetValue<decimal>("qty", 0) != 0)
                return;
            row["qty"] = 1M;
            RowComput(row, "qty");
        }

        #endregion

        #region 行状态

        /// <summary>
        /// The goods state of a line (pstutas) as a number (AppUtilsClient.BillStateToInt).
        /// </summary>
        public static int BillStateToInt(string pstutas)
        {
            return AppUtilsClient.BillStateToInt(pstutas);
        }

        /// <summary>The goods state of a row's pstutas as a number (BillStateToInt).</summary>
        public static int BillStateToInt(IHashObject row)
        {
            return BillStateToInt(row.GetValue<string>("pstutas", string.Empty));
        }

        /// <summary>
        /// Whether the grid's selected line is about to be deleted: none of its key fields
        /// (the goods' or account's name and code) holds a value.
        /// </summary>
        public static bool RwoWillDelete(DataGrid grid, params string[] fields)
        {
            IHashObject row = grid == null ? null : grid.SelectedRowData;
            if (row == null)
                return false;
            foreach (string field in fields)
            {
                if (!string.IsNullOrEmpty(row.GetValue<string>(field, string.Empty)))
                    return false;
            }
            return true;
        }

        #endregion

        #region 单据设置

        /// <summary>
        /// Whether a bill of this type keeps a warehouse on each line (its header warehouses are
        /// then not required): a normal bill (kind BillType.Bill, 0, as the page's own CheckMutiKtype
        /// reads it) of a multi-warehouse type (VchTypeHelper.MutilStocksVchtypes).
        /// </summary>
        public static bool CheckMutiKtype(int billType, VchType vchType, int vchCode = 0)
        {
            return billType == (int)BillType.Bill && VchTypeHelper.MutilStocksVchtypes(vchType);
        }

        /// <summary>
        /// The warehouse whose batches the batch selector lists for a line, as the bill page
        /// picks the warehouse of a line's storage location: the line's own warehouse on a bill
        /// that keeps one per line (CheckMutiKtype); else the header's: production and switch
        /// bills by grid (Grid ktypeid, the other grid ktypeid2), the bills that ship from the
        /// second warehouse ktypeid2, the others ktypeid. info holds vchtype, billtype, ktypeid
        /// and ktypeid2 of the bill's header; isNew is not read.
        /// </summary>
        public static string SelectPtypeGoodsBatchGetKtype(string gridName, IHashObject info, IHashObject rowData, bool isNew = false)
        {
            VchType vchType = (VchType)Convert.ToInt32(info["vchtype"] ?? 0);
            int billType = Convert.ToInt32(info["billtype"] ?? 0);
            string ktypeid = rowData == null ? string.Empty : rowData.GetValue<string>("ktypeid", string.Empty);
            if (!string.IsNullOrEmpty(ktypeid) && CheckMutiKtype(billType, vchType))
                return ktypeid;
            if (VchTypeHelper.BillProduces(vchType) || VchTypeHelper.BillSwitchs(vchType))
                return gridName == "Grid" ? info.GetValue<string>("ktypeid", string.Empty) : info.GetValue<string>("ktypeid2", string.Empty);
            if (VchTypeHelper.CheckExists(vchType, VchType.Adjustment, VchType.BillBarter, VchType.BillAppendix, VchType.RequestReturnStock, VchType.ProcessReturnOut))
                return info.GetValue<string>("ktypeid2", string.Empty);
            return info.GetValue<string>("ktypeid", string.Empty);
        }

        /// <summary>
        /// The storage location whose batches the batch selector lists for a line: the line's
        /// own (sltypeid), beside its warehouse (SelectPtypeGoodsBatchGetKtype); the bill
        /// header holds none. gridName, info and isNew are not read.
        /// </summary>
        public static string SelectPtypeGoodsBatchGetSLtype(string gridName, IHashObject info, IHashObject rowData, bool isNew = false)
        {
            return rowData == null ? string.Empty : rowData.GetValue<string>("sltypeid", string.Empty);
        }

        /// <summary>
        /// The batch selector's pubmode for a bill type, as the pages that open it set it:
        /// PDALOCKPTYPE "D", the stock-count bills (PhysicalStocksVchtypes) "I" for PHYSTKCK and
        /// "P" for the others, 彩妆盒 none, every other bill "G".
        /// </summary>
        public static string GetBatchPubMode(VchType vchType)
        {
            if (vchType == VchType.PDALOCKPTYPE)
                return "D";
            if (VchTypeHelper.PhysicalStocksVchtypes(vchType))
                return vchType == VchType.PHYSTKCK ? "I" : "P";
            return vchType != VchType.彩妆盒 ? "G" : string.Empty;
        }

        /// <summary>
        /// Hides the grid's columns of these fields from an operator without the right to see
        /// them (the callers' "不可见").
        /// </summary>
        public static void SetBillFieldLimit(DataGrid grid, params string[] fields)
        {
            if (grid == null)
                return;
            foreach (string field in fields)
            {
                Column column = grid.FindColumn(field);
                if (column != null)
                    column.IsVisible = false;
            }
        }


        /// <summary>
        /// Makes the grid's columns of these fields read-only for an operator without the right
        /// to change them (the callers' "数量单价金额限制"); also called as
        /// grid.SetBillFieldLimitReadOnly(fields).
        /// </summary>
        public static void SetBillFieldLimitReadOnly(this DataGrid grid, params string[] fields)
        {
            if (grid == null)
                return;
            foreach (string field in fields)
            {
                Column column = grid.FindColumn(field);
                if (column != null)
                    column.IsReadOnly = true;
            }
        }

        /// <summary>
        /// Shows again the grid's columns of these fields that SetBillFieldLimit hid (the callers'
        /// "可见"), except the fields in keepHidden.
        /// </summary>
        public static void CancelBillFieldLimit(DataGrid grid, string[] fields, params string[] keepHidden)
        {
            if (grid == null)
                return;
            foreach (string field in fields)
            {
                if (keepHidden != null && Array.IndexOf(keepHidden, field) >= 0)
                    continue;
                Column column = grid.FindColumn(field);
                if (column != null)
                    column.IsVisible = true;
            }
        }
        #endregion

        #region 明细码

        /// <summary>
        /// Appends one group of a detail-code string: the piece size, the quantity it holds and
        /// the cut flag, each followed by a comma ("12,24,0,"), as MxmInputAction reads the
        /// groups of three back.
        /// </summary>
        public static void detailDisplay(ref string detail, decimal pgdetail, decimal qty, int iscut)
        {
            detail = (detail ?? string.Empty) + QtyText(pgdetail) + "," + QtyText(qty) + "," + iscut + ",";
        }

        /// <summary>
        /// Appends one group of a stock detail-code string: the piece size, the stock pieces,
        /// the counted quantity and the cut flag, each followed by a comma ("12,0,24,0,"), the
        /// groups of four of the "D" mode.
        /// </summary>
        public static void detailStockDisplay(ref string detail, decimal pgdetail, decimal pgqty, decimal checkpgqty, string iscut)
        {
            detail = (detail ?? string.Empty) + QtyText(pgdetail) + "," + QtyText(pgqty) + "," + QtyText(checkpgqty) + ","
                + (string.IsNullOrEmpty(iscut) ? "0" : iscut) + ",";
        }

        /// <summary>
        /// Appends one group of a franchise detail-code string: the piece size, the quantity
        /// sent out, the quantity accepted and the cut flag, each followed by a comma
        /// ("12,24,24,0,"), the groups of four beside detailStockDisplay's.
        /// </summary>
        public static void detailFranDisplay(ref string detail, decimal pgdetail, decimal outqty, decimal acceptqty, int iscut)
        {
            detail = (detail ?? string.Empty) + QtyText(pgdetail) + "," + QtyText(outqty) + "," + QtyText(acceptqty) + "," + iscut + ",";
        }

        /// <summary>
        /// The serial numbers of two lines merged into one list (sndetails): the first list's,
        /// then those of the second whose snno the first does not hold; either may be null.
        /// </summary>
        public static ArrayList MerageSqDetail(ArrayList first, ArrayList second)
        {
            ArrayList merged = new ArrayList();
            HashSet<string> snnos = new HashSet<string>();
            foreach (ArrayList list in new[] { first, second })
            {
                if (list == null)
                    continue;
                foreach (object item in list)
                {
                    IHashObject row = item as IHashObject;
                    string snno = row == null ? null : row.GetValue<string>("snno", string.Empty);
                    if (!string.IsNullOrEmpty(snno) && !snnos.Add(snno))
                        continue;
                    merged.Add(item);
                }
            }
            return merged;
        }

        /// <summary>
        /// The shown text of a detail-code string of groups of groupSize fields (3: size,
        /// quantity, cut; 4: size, stock, quantity, cut): each group as size*pieces, the pieces
        /// being its quantity over its size rounded up as MxmInputAction lays them out, joined
        /// by commas. A trailing incomplete group is left out.
        /// </summary>
        public static string GetDisplaypgDetail(string detail, int groupSize = 3, string mode = "")
        {
            if (string.IsNullOrEmpty(detail) || groupSize < 3)
                return string.Empty;
            string[] fields = detail.TrimEnd(',').Split(',');
            int qtyIndex = groupSize == 3 ? 1 : 2;
            List<string> shown = new List<string>();
            for (int i = 0; i + groupSize <= fields.Length; i += groupSize)
            {
                decimal size = FormatData.StringToDecimal(fields[i], 0);
                decimal qty = FormatData.StringToDecimal(fields[i + qtyIndex], 0);
                if (size == 0)
                    continue;
                shown.Add(QtyText(size) + "*" + decimal.Ceiling(System.Math.Abs(qty) / size));
            }
            return string.Join(",", shown.ToArray());
        }

        #endregion

        #region 日期、摘要、门店、往来单位

        /// <summary>
        /// An expiry date entered in month form ("2025-06", the month column's) as the last day of
        /// that month ("2025-06-30"), so that it compares as a date; any other value as it is.
        /// </summary>
        public static string GetDateByMouth(string date)
        {
            if (string.IsNullOrEmpty(date))
                return date;
            string[] parts = date.Trim().Split('-', '/', '.');
            int year, month;
            if (parts.Length == 2 && int.TryParse(parts[0], out year) && int.TryParse(parts[1], out month) && month >= 1 && month <= 12)
                return new DateTime(year, month, DateTime.DaysInMonth(year, month)).ToString("yyyy-MM-dd");
            return date;
        }

        /// <summary>
        /// The production date and the expiry date of a line from the goods' shelf life (the
        /// ptype's usefullifeday, in days): a production date gives the expiry date (production
        /// date + shelf life); with no production date, an expiry date gives the production date
        /// back (expiry - shelf life) where the user's option ChangeDateCalculate says so, as the
        /// stock-count page's twin does. Goods without a shelf life leave both as they are.
        /// </summary>
        public static void CalcProAndUsefulendDate(string ptypeid, ref string prodate, ref string usefulenddate)
        {
            if (string.IsNullOrEmpty(ptypeid))
                return;
            int days = FormatData.ToInt32(AppUtilsClient.GetBaseInfoCacheKeyValue("ptype", ptypeid, "usefullifeday"), 0);
            if (days == 0)
                return;
            DateTime date;
            if (!string.IsNullOrEmpty(prodate) && DateTime.TryParse(prodate, out date))
            {
                usefulenddate = date.AddDays(days).ToString("yyyy-MM-dd");
            }
            else if (!string.IsNullOrEmpty(usefulenddate) && DateTime.TryParse(GetDateByMouth(usefulenddate), out date)
                && UserConfig.ChangeDateCalculate)
            {
                prodate = date.AddDays(-days).ToString("yyyy-MM-dd");
            }
        }

        /// <summary>
        /// The default summary of a bill (vchtype, btypeid, etypeid, ktypeid, total and its
        /// details' ptypeid/atypeid/typeid), as the bill services write it for an empty summary.
        /// </summary>
        public static string GetComment(IHashObject bill)
        {
            return new CarpaServer.Other.Proxy.BusinessCommServiceProxy().GetComment(bill);
        }

        /// <summary>
        /// The summary a bill of this type gets from the given one (the system summary where the
        /// callers leave it empty), as the server gives it.
        /// </summary>
        public static string GetSummary(string summary, VchType vchType)
        {
            return new CarpaServer.Other.Proxy.BusinessCommServiceProxy().GetSummary(summary, (int)vchType);
        }

        /// <summary>
        /// The table that holds a block of a bill (BillBlock: details, account, preferential, ...)
        /// of this type opened in this state, as the server names its bill tables.
        /// </summary>
        public static string GetDlyName(BillOpenState billOpenState, VchType vchType, BillBlock billBlock)
        {
            return new CarpaServer.Other.Proxy.BusinessCommServiceProxy().GetDlyName(billOpenState.ToString(), (int)vchType, billBlock.ToString());
        }

        /// <summary>
        /// The quantity check of a line before the bill is saved, as its twin StockDetailValidation
        /// checks a line: a quantity below zero is refused with "第n行数量录入错误！", a quantity of
        /// zero only when the side-unit quantity is zero too, with "第n行的数量和副单位数量不能同时为0！"
        /// (n the line's number, __rowIndex + 1); "" when the line passes. vchType, gridName and
        /// mode are not read.
        /// </summary>
        public static string CheckSaveBillDataQty(IHashObject rowData, VchType vchType, string gridName, int mode = 0)
        {
            if (rowData == null || rowData.GetValue<decimal>("qty", 0) > 0)
                return string.Empty;
            int row = rowData.GetValue<int>("__rowIndex", 0) + 1;
            if (rowData.GetValue<decimal>("qty", 0) < 0)
                return string.Format("第{0}行数量录入错误！", row);
            return rowData.GetValue<decimal>("sideqty", 0) == 0 ? string.Format("第{0}行的数量和副单位数量不能同时为0！", row) : string.Empty;
        }

        /// <summary>
        /// Whether the quantity of a line (qtyField of the grid's row rowIndex) equals the sum of
        /// its detail codes (pgdetail, groups of groupSize fields as detailDisplay (3) and
        /// detailStockDisplay (4) write them); a line without detail codes passes. On a mismatch
        /// message gets "第n行明细码数量不相等！". vchtype and mode are not read. groupSize and mode
        /// default to 3 and 1, what the other callers pass (SwitchBillValidation passes neither).
        /// </summary>
        public static bool CheckBillDetaiEqual(DataGrid grid, string qtyField, int vchtype, int rowIndex, ref string message, int groupSize = 3, int mode = 1)
        {
            IHashObject row = grid == null ? null : grid.GetRowData(rowIndex);
            string detail = row == null ? string.Empty : row.GetValue<string>("pgdetail", string.Empty);
            if (string.IsNullOrEmpty(detail) || groupSize < 3)
                return true;
            string[] fields = detail.TrimEnd(',').Split(',');
            int qtyIndex = groupSize == 3 ? 1 : 2;
            decimal detailQty = 0;
            for (int i = 0; i + groupSize <= fields.Length; i += groupSize)
                detailQty += FormatData.StringToDecimal(fields[i + qtyIndex], 0);
            if (System.Math.Abs(detailQty) == System.Math.Abs(row.GetValue<decimal>(qtyField, 0)))
                return true;
            message = string.Format("第{0}行明细码数量不相等！", rowIndex + 1);
            return false;
        }

        /// <summary>
        /// The settings of one level of the advanced audit (ckall, ckcostprice, ckprice, cktotal,
        /// ckqty, ...) among the bill type's levels (GetHightAuditList), as the audit utilities'
        /// service picks them (MyHightAuditUtils.GetAuditData).
        /// </summary>
        public static IHashObject GetAuditData(int level, IList auditList)
        {
            return new CarpaServer.Report.Proxy.MyHightAuditUtilsProxy().GetAuditData(level, auditList);
        }

        /// <summary>
        /// Whether an accounting voucher was already made from the bill vchcode of vchtype (such a
        /// bill may not be reversed).
        /// </summary>
        public static bool IsVchcodeFVchcode(int vchcode, int vchtype)
        {
            return new CarpaServer.Other.Proxy.BusinessCommServiceProxy().IsVchcodeFVchcode(vchcode, vchtype);
        }

        /// <summary>
        /// The serial numbers of a line (its sndetails' snno) as one text for the print, joined
        /// by commas; "" for none.
        /// </summary>
        public static string GetSnCodeStrForPrint(IList sndetails)
        {
            return JoinSnField(sndetails, "snno");
        }

        /// <summary>
        /// The notes of a line's serial numbers (its sndetails' sndemo) as one text for the print,
        /// in the order of GetSnCodeStrForPrint.
        /// </summary>
        public static string GetSnDomeStrForPrint(IList sndetails)
        {
            return JoinSnField(sndetails, "sndemo");
        }

        static string JoinSnField(IList sndetails, string field)
        {
            if (sndetails == null)
                return string.Empty;
            List<string> values = new List<string>();
            foreach (object item in sndetails)
            {
                IHashObject row = item as IHashObject;
                if (row != null)
                    values.Add(row.GetValue<string>(field, string.Empty));
            }
            return string.Join(",", values.ToArray());
        }

        /// <summary>
        /// The goods state text of a line (pstutas) from the number pstatus stores, the reverse of
        /// AppUtilsClient.BillStateToInt: 1 赠品, 2 加值赠, 3 促销价, 4 满额促销, any other "".
        /// </summary>
        public static string IntToBillState(int pstatus)
        {
            switch (pstatus)
            {
                case 1: return "赠品";
                case 2: return "加值赠";
                case 3: return "促销价";
                case 4: return "满额促销";
            }
            return string.Empty;
        }

        /// <summary>
        /// The cached record of a store (mdtypeid, mdfullname, mdbtypeid, ...); null for none.
        /// </summary>
        public static IHashObject GetMdTypeInfo(string mdtypeid)
        {
            if (string.IsNullOrEmpty(mdtypeid))
                return null;
            return Galbenia.Windows.Common.XWClientBaseInfoCache.GetRowData("mdtype", mdtypeid);
        }

        #endregion

        #region 选单标题

        /// <summary>
        /// The bill name in the title of the bill-selection dialogs ("选择" + name) for the
        /// selection codes their callers pass (BillFoldHelper, FoldBillCommonAction,
        /// FoldBillProdTaskAction, BillProductTaskAction, MRPOperationAction); a code that no file
        /// names gives "" and the title stays "选择".
        /// </summary>
        public static string GetSelectBillTitle(string type)
        {
            // 询价单 XJD and 报价单 BJD from the bill-type table, 配送单 and 要货单 from the member comments (vcDistributionLine,
            // GIVEME_VCHTYPE), the others from FoldBillCommonAction: its window titles and the region of its branch for each code.
            switch ((type ?? string.Empty).ToUpper())
            {
                case "XJD":
                    return "询价单";
                case "BJD":
                    return "报价单";
                case "PS":
                    return "配送单";
                case "YH":
                    return "要货单";
                case "CKDR":
                    return "仓库入库单";
                case "CKDC":
                    return "仓库出库单";
                case "CKDD":
                    return "仓库调拨单";
                case "SHT":
                case "SHD":
                    return "销售发货单";
                case "WTT":
                    return "委外退货单";
                case "WTJ":
                    return "委外退回单";
                case "STT":
                    return "盘库调整单";
                case "JHD":
                    return "购货进货单";
                case "JHT":
                    return "购货进货退货单";
                case "STJ":
                    return "销售生产退料单";
                case "PGD":
                case "PGDW":
                    return "生产工单";
                case "JJDF":
                case "JCDF":
                    return "购货拣货单";
                case "JMDYH":
                    return "母单影响";
                case "JMDSH":
                    return "母单送货";
                case "KRD":
                case "KCD":
                case "KDD":
                    return "订单确认单";
                case "WLPHD":
                    return "物料配货单";
                case "WGRK":
                    return "派工入库";
                case "SWW":
                    return "销售收货退回";
                case "ISOR":
                    return "要货申请";
                case "PSSHD":
                    return "采购收货送货";
                default:
                    return string.Empty;
            }
        }

        #endregion

        #region POS小票

        /// <summary>
        /// POS小票(零售单POS、零售退货单POS)：表头标签(表 0，页脚表 2 同)和明细列(表 1)，交给 ReportDevice.PosPrint
        /// 打印或设计(isDesgin)。零售单(RetailBillAction.PosPrintConfig)带上本单的值；设置页只设计模板，不带值。
        /// tagValues 按 tagNames 的顺序，printColValues 按行逐列排列。
        /// </summary>
        public static void PosPrintConfig(string name, bool isDesgin, string[] tagValues = null, string[] printColValues = null)
        {
            try
            {
                Galbenia.Windows.Controls.ReportDevice report = new Galbenia.Windows.Controls.ReportDevice();
                int aBusiTypeBasCode = name.Equals("零售单POS") ? 0 : 1;
                // Receipts use code 0 for sales and 1 for returns. Warehouse, received or paid,
                // and cash labels change with it.
                string[] tagNames = { "门店名称", "POS流水号", "收银员", "POS机号", "日期", "时间", "往来单位", "税号", "地址电话", "手机一", "开户行", "银行账号",
                aBusiTypeBasCode == 0 ? "发货仓库" : "收货仓库", "经手人",
                "整单折扣", "本单优惠", "会员卡号", "持卡人",
                "持卡人电话", "会员卡地址", "可用积分", "本单积分", "累计消费金额", "原储值金额", "储值付款额", "现储值余额",
                "多账户明细", "多储值卡支付明细","合计数量", "折让", "抹零", aBusiTypeBasCode == 0 ? "实收" : "实付", "找零", aBusiTypeBasCode == 0 ? "收现" : "付现",
                "公司全名称", "公司电话", "公司地址", "公司账号", "公司税号","公司传真号", "促销信息", "二维码" };
                string[] printColNames = null;
                if (SysData.TraDevVersion == 4)
                {
                    printColNames = new string[] { "行号", "商品编号", "商品全名", SysData.KwTypeName + "编号", SysData.KwTypeName + "全名", "单位", "数量", "单价", "金额", "折扣", "折后单价", "折后金额", "生产日期", "批号", "零售价", "单据备注", "状态", "条码" };
                }
                else
                {
                    printColNames = new string[] { "行号", "商品编号", "商品全名", "单位", "数量", "单价", "金额", "折扣", "折后单价", "折后金额", "生产日期", "批号", "零售价", "单据备注", "状态", "条码" };
                }
                tagValues = tagValues ?? new string[tagNames.Length];
                printColValues = printColValues ?? new string[printColNames.Length];
                report.AddTable(0, tagNames, tagValues);
                report.AddTable(1, printColNames, printColValues);
                report.AddTable(2, tagNames, tagValues);
                report.PosPrint(name, isDesgin, 1);
            }
            catch (Exception exp)
            {
                GraspMessageBox.Show(exp.Message);
            }
        }

        #endregion
    }
}
