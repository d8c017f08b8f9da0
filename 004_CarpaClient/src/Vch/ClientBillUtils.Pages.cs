using System;
using System.Collections;
using System.Collections.Generic;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using GraspControls;
using CarpaClient.Bill.DistBill;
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
        /// The rows of a list as hash objects (DistHelper.TransformList).
        /// </summary>
        public static List<IHashObject> TransformList(IList list)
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
    }
}
