using System;
using System.Collections;
using System.Collections.Generic;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using CarpaServer.Common.Proxy;
using DataGrid = Galbenia.Windows.Controls.DataGrid;

namespace CarpaClient.Vch
{
    /// <summary>
    /// The members of ClientBillUtils that the bill pages call on detail-code (pg) strings, on
    /// scanned lines and on a line's units and approval.
    /// </summary>
    public static partial class ClientBillUtils
    {
        #region 明细码

        /// <summary>
        /// The groups of a detail-code string of groupSize fields each (detailDisplay: size,
        /// quantity, cut; detailStockDisplay/detailFranDisplay: size, two quantities, cut);
        /// groups of size 0 and a trailing incomplete group are left out.
        /// </summary>
        private static List<decimal[]> ReadPgGroups(string detail, int groupSize)
        {
            List<decimal[]> groups = new List<decimal[]>();
            if (string.IsNullOrEmpty(detail) || groupSize < 3)
                return groups;
            string[] fields = detail.TrimEnd(',').Split(',');
            for (int i = 0; i + groupSize <= fields.Length; i += groupSize)
            {
                decimal[] group = new decimal[groupSize];
                for (int j = 0; j < groupSize; j++)
                    group[j] = FormatData.StringToDecimal(fields[i + j].Trim(), 0);
                if (group[0] != 0)
                    groups.Add(group);
            }
            return groups;
        }

        private static string WritePgGroups(List<decimal[]> groups)
        {
            string detail = string.Empty;
            foreach (decimal[] group in groups)
            {
                for (int j = 0; j < group.Length; j++)
                    detail += (j == group.Length - 1 ? ((int)group[j]).ToString() : QtyText(group[j])) + ",";
            }
            return detail;
        }

        /// <summary>
        /// The totals of a detail-code string whose quantity stands at position qtyPos (1-based:
        /// 2 in the groups of three, 3 in the stock groups of four): qty, the sum of those
        /// quantities; pgqty (总件数), the pieces of all groups (quantity over size rounded up,
        /// as GetDisplaypgDetail shows them); holqty (整件数量), the pieces of the groups not cut.
        /// The string comes back with only its complete groups.
        /// </summary>
        public static void GetPGPtypeTOQty(string ptypeid, ref string detail, int groupSize, int qtyPos,
            ref decimal holqty, ref decimal pgqty, ref decimal qty)
        {
            holqty = 0;
            pgqty = 0;
            qty = 0;
            List<decimal[]> groups = ReadPgGroups(detail, groupSize);
            int qtyIndex = System.Math.Min(System.Math.Max(qtyPos - 1, 1), groupSize - 2);
            foreach (decimal[] group in groups)
            {
                decimal pieces = decimal.Ceiling(System.Math.Abs(group[qtyIndex]) / System.Math.Abs(group[0]));
                qty += group[qtyIndex];
                pgqty += pieces;
                if (group[groupSize - 1] == 0)
                    holqty += pieces;
            }
            detail = WritePgGroups(groups);
        }

        /// <summary>
        /// The totals of a franchise detail-code string (detailFranDisplay: size, quantity sent,
        /// quantity accepted, cut): qty/pgqty/holqty of the quantities sent and accqty/accpgqty/
        /// accholqty of those accepted, as GetPGPtypeTOQty counts them. Empty for no groups.
        /// </summary>
        public static IHashObject GetFranPGUnitTOQty(string ptypeid, ref string detail)
        {
            IHashObject result = new HashObject();
            if (ReadPgGroups(detail, 4).Count == 0)
                return result;
            decimal holqty = 0, pgqty = 0, qty = 0;
            GetPGPtypeTOQty(ptypeid, ref detail, 4, 2, ref holqty, ref pgqty, ref qty);
            result["qty"] = qty;
            result["pgqty"] = pgqty;
            result["holqty"] = holqty;
            string accDetail = detail;
            GetPGPtypeTOQty(ptypeid, ref accDetail, 4, 3, ref holqty, ref pgqty, ref qty);
            result["accqty"] = qty;
            result["accpgqty"] = pgqty;
            result["accholqty"] = holqty;
            return result;
        }

        /// <summary>
        /// A detail-code string with its groups of one size and one cut flag merged (合并) into
        /// one group whose quantities are the sums, in the order each size first stands.
        /// </summary>
        public static string HBPgDetail(string detail, int groupSize, int qtyPos)
        {
            List<decimal[]> merged = new List<decimal[]>();
            foreach (decimal[] group in ReadPgGroups(detail, groupSize))
            {
                decimal[] same = merged.Find(g => g[0] == group[0] && g[groupSize - 1] == group[groupSize - 1]);
                if (same == null)
                {
                    merged.Add(group);
                    continue;
                }
                for (int j = 1; j < groupSize - 1; j++)
                    same[j] += group[j];
            }
            return WritePgGroups(merged);
        }

        /// <summary>
        /// Two lines' detail-code strings joined by the caller, merged (HBPgDetail) with their
        /// totals worked out again (GetPGPtypeTOQty): the whole and all pieces and the quantity.
        /// </summary>
        public static string MeragePgDetail(string ptypeid, string detail, int groupSize, ref decimal holqty, ref decimal pgqty, out decimal qty)
        {
            qty = 0;
            string merged = HBPgDetail(detail, groupSize, groupSize - 1);
            GetPGPtypeTOQty(ptypeid, ref merged, groupSize, groupSize - 1, ref holqty, ref pgqty, ref qty);
            return merged;
        }


        /// <summary>
        /// A stored detail-code string in the input form of groups of three (detailDisplay: size,
        /// quantity, cut): its complete groups, as GetDisplaypgDetail then shows them.
        /// </summary>
        public static string GetInputDetail(string detail)
        {
            return WritePgGroups(ReadPgGroups(detail, 3));
        }

        /// <summary>
        /// The print rows of a line with a detail code: the line, then one row for each further
        /// columnNum entries of its shown detail code (pgdetail, "size*pieces" joined by commas),
        /// the line's own row holding the first entries.
        /// </summary>
        public static void CreatePgDetailsRowData(IHashObjectList rows, IHashObject row, int columnNum)
        {
            string[] entries = row.GetValue<string>("pgdetail", string.Empty).Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
            int size = columnNum > 0 ? columnNum : entries.Length;
            if (size == 0 || entries.Length <= size)
            {
                rows.Add(row);
                return;
            }
            for (int i = 0; i < entries.Length; i += size)
            {
                string part = string.Join(",", entries, i, System.Math.Min(size, entries.Length - i));
                IHashObject printRow = i == 0 ? row : new HashObject();
                printRow["pgdetail"] = part;
                rows.Add(printRow);
            }
        }

        #endregion

        #region 条码合并

        /// <summary>
        /// Makes a scanned line comparable with the grid's lines before GetDupRow: a bill whose
        /// lines keep no warehouse of their own (CheckMutiKtype) gives the line the header's
        /// warehouses.
        /// </summary>
        public static void CheckVchtypeBarCodeCombine(IHashObject row, BillType billType, VchType vchType, string ktypeid, string ktypeid2 = "", string gridName = "Grid")
        {
            if (row == null || CheckMutiKtype((int)billType, vchType))
                return;
            if (!string.IsNullOrEmpty(ktypeid))
                row["ktypeid"] = ktypeid;
            if (!string.IsNullOrEmpty(ktypeid2))
                row["ktypeid2"] = ktypeid2;
        }

        // The fields that make two lines one goods line: the goods, its unit, warehouses, location and batch.
        private static readonly string[] DupRowFields = { "ptypeid", "unit", "ktypeid", "ktypeid2", "kwtypeid", "goodsbatchid", "blockno", "prodate" };

        /// <summary>
        /// The grid line (of the saved data) that a scanned line repeats: the same value in each
        /// of DupRowFields that the scanned line holds, as a copy with its "__rowIndex"; empty
        /// when none does.
        /// </summary>
        public static IHashObject GetDupRow(IHashObject row, IList saveData, BillType billType, VchType vchType)
        {
            return FindDupRow(row, saveData, DupRowFields);
        }

        /// <summary>
        /// The grid line that an off-book (账外, "bi") scanned line repeats: the same goods, unit
        /// and off-book flag.
        /// </summary>
        public static IHashObject zhangwaiGetDupRow(IHashObject row, IList saveData)
        {
            return FindDupRow(row, saveData, new[] { "ptypeid", "unit", "bi" });
        }

        private static IHashObject FindDupRow(IHashObject row, IList saveData, string[] fields)
        {
            IHashObject result = new HashObject();
            if (row == null || saveData == null)
                return result;
            for (int index = 0; index < saveData.Count; index++)
            {
                IHashObject line = saveData[index] as IHashObject;
                if (line == null || string.IsNullOrEmpty(line.GetValue<string>("ptypeid", string.Empty)))
                    continue;
                bool same = true;
                foreach (string field in fields)
                {
                    if (!row.ContainsKey(field))
                        continue;
                    if (Convert.ToString(row[field]) != Convert.ToString(line.ContainsKey(field) ? line[field] : null))
                    {
                        same = false;
                        break;
                    }
                }
                if (!same)
                    continue;
                foreach (string key in line.Keys)
                    result[key] = line[key];
                result["__rowIndex"] = index;
                return result;
            }
            return result;
        }

        #endregion

        #region 单位、库位、行

        /// <summary>
        /// The unit of a line from the chosen location's data: its "ucode" when it holds one
        /// (SetUcodeValue); otherwise the line keeps its unit.
        /// </summary>
        public static void SetKwUcodeValue(IHashObject row, IHashObject kwData)
        {
            if (row == null || kwData == null || !kwData.ContainsKey("ucode"))
                return;
            SetUcodeValue(row, kwData.GetValue<int>("ucode", 0));
        }

        /// <summary>
        /// The goods' unit that a line's unit data names, looked up among the base and the
        /// secondary units: by barcode, then by name, then by code. The result holds result (a
        /// unit was found), ucode, uname, urate and the line's retailprice.
        /// </summary>
        public static IHashObject SwitchMultiUnit(IHashObject data)
        {
            IHashObject result = new HashObject();
            string ptypeid = data.GetValue<string>("ptypeid", string.Empty);
            string barcode = data.GetValue<string>("barcode", string.Empty);
            string uname = data.GetValue<string>("uname", string.Empty);
            int found = -1;
            for (int ucode = 0; ucode <= 2 && found < 0 && !string.IsNullOrEmpty(barcode); ucode++)
            {
                if (GetUnitBaseInfo("barcode", ptypeid, ucode) == barcode && GetUnitRate(ptypeid, ucode) > 0)
                    found = ucode;
            }
            for (int ucode = 0; ucode <= 2 && found < 0 && !string.IsNullOrEmpty(uname); ucode++)
            {
                if (GetUnitBaseInfo("name", ptypeid, ucode) == uname && GetUnitRate(ptypeid, ucode) > 0)
                    found = ucode;
            }
            int given = data.GetValue<int>("ucode", -1);
            if (found < 0 && given >= 0 && given <= 2 && !string.IsNullOrEmpty(GetUnitBaseInfo("name", ptypeid, given)) && GetUnitRate(ptypeid, given) > 0)
                found = given;
            result["result"] = found >= 0;
            if (found < 0)
                return result;
            result["ptypeid"] = ptypeid;
            result["ucode"] = found;
            result["uname"] = GetUnitBaseInfo("name", ptypeid, found);
            result["urate"] = GetUnitRate(ptypeid, found);
            result["retailprice"] = data.GetValue<decimal>("retailprice", 0);
            result["preprice1"] = data.GetValue<decimal>("preprice1", 0);
            return result;
        }

        /// <summary>
        /// Whether a line's secondary quantity secqty1/secqty2 may be edited: the goods have that
        /// secondary unit (its rate above 0).
        /// </summary>
        public static bool GetSecQtyCanModify(IHashObject row, string field, VchType vchType, string gridName)
        {
            if (row == null || string.IsNullOrEmpty(row.GetValue<string>("ptypeid", string.Empty)))
                return false;
            int ucode = field == "secqty2" ? 2 : 1;
            return GetUnitRate(row.GetValue<string>("ptypeid", string.Empty), ucode) > 0;
        }

        /// <summary>
        /// A change bill's line after its location was chosen: it takes the header's warehouse
        /// when it has none, and is worked out again from its quantity (RowComput) so that its
        /// totals follow.
        /// </summary>
        public static void DealChangeBillQty(IHashObject row, string ptypeid, string ktypeid)
        {
            if (row == null || string.IsNullOrEmpty(ptypeid))
                return;
            if (string.IsNullOrEmpty(row.GetValue<string>("ktypeid", string.Empty)) && !string.IsNullOrEmpty(ktypeid))
                SetKtypeValue(row, ktypeid);
            RowComput(row, "qty");
        }

        /// <summary>
        /// Whether a line is a zero-quantity add-on goods line (PtypeType.Plus with qty 0), as
        /// ItemSalePtypeSelAction sets zeroptypetype.
        /// </summary>
        public static bool IsCalZeroPtypeType(VchType vchType, string ptypeid, decimal qty)
        {
            if (string.IsNullOrEmpty(ptypeid))
                return false;
            return (PtypeType)AppUtilsClient.GetPtypeType(ptypeid) == PtypeType.Plus && qty == 0;
        }

        /// <summary>
        /// Whether the column's line is about to be deleted: its cell of this column holds no
        /// value (RwoWillDelete).
        /// </summary>
        public static bool IsWillDelete(Column column)
        {
            return column != null && RwoWillDelete(column.OwningGrid, column.DataField);
        }

        /// <summary>
        /// Whether the bill of the page (its "vchtype", "vchcode") has passed its approval flow up to
        /// level: the levels that the server keeps for the bill type (GetVchAuditLevel, 2 and more;
        /// one level is no flow) each hold their auditor (GetVchAuditNames "@szname" + level, as
        /// PrintRunner lists them). Level 0 asks for the whole flow; in the order "asc" the levels
        /// 2 up to level (none above the type's levels), in "desc" the levels from the top down to
        /// level. An unsaved bill has no auditor yet.
        /// </summary>
        public static bool CheckAuditFlow(Form form, int level, string orderby = "asc")
        {
            IHashObject pageParams = form == null ? new HashObject() : form.PageParams;
            int vchType = pageParams.GetValue<int>("vchtype", 0), vchCode = pageParams.GetValue<int>("vchcode", 0);
            CarpaServer.Bill.Proxy.PrintRunnerServiceProxy proxy = new CarpaServer.Bill.Proxy.PrintRunnerServiceProxy();
            int levels = proxy.GetVchAuditLevel(vchType.ToString());
            int from = level > 0 && orderby == "desc" ? level : 2, to = level > 0 && orderby != "desc" ? System.Math.Min(level, levels) : levels;
            if (from > to) return true;
            IHashObject names = vchCode == 0 ? null : proxy.GetVchAuditNames(new HashObject(new string[] { "mode", "vchtype", "vchcode" }, new object[] { 2, vchType, vchCode }));
            for (int i = from; i <= to; i++)
            {
                if (names == null || string.IsNullOrEmpty(names.GetValue<string>("@szname" + i, string.Empty)))
                    return false;
            }
            return true;
        }

        /// <summary>
        /// A production-cost line's account (atypeid, ausercode, afullname), as SetAtypeValue
        /// sets the other bills' lines.
        /// </summary>
        public static void SetProdCostAtypeValue(IHashObject row, string atypeid)
        {
            SetAtypeValue(row, atypeid);
        }

        /// <summary>
        /// The print text of a payment with several stored-value cards: one line "card no:amount"
        /// for each card, as LeoGainAction writes the accounts of a payment with several accounts.
        /// </summary>
        public static string GetVipMultPayPrint(IList vipPays)
        {
            string text = string.Empty;
            if (vipPays == null)
                return text;
            foreach (object item in vipPays)
            {
                IHashObject pay = item as IHashObject;
                if (pay != null)
                    text += pay.GetValue<string>("vipcardno", string.Empty) + ":" + pay.GetValue<string>("total", string.Empty) + "\n";
            }
            return text;
        }

        /// <summary>
        /// The server's check of one production-cost line before saving
        /// (BusinessCommService.CheckProdCostBeforeSave): returnvalue below 0 and msg when it fails.
        /// </summary>
        public static IHashObject CheckProdCostBeforeSave(IHashObject args)
        {
            return new CarpaServer.Other.Proxy.BusinessCommServiceProxy().CheckProdCostBeforeSave(args);
        }

        /// <summary>
        /// A new list of the same rows (the rows themselves, not copies): a caller takes rows out
        /// of it by reference (GetSnEditAction's otherSnData).
        /// </summary>
        public static IList Clone(IList list)
        {
            HashObjectList copy = new HashObjectList();
            if (list != null)
            {
                foreach (object item in list)
                    copy.Add(item);
            }
            return copy;
        }

        #endregion
    }
}
