/*
 * Validates and merges serial numbers entered on bill detail rows, where every row keeps its
 * serials as one string joined by the splitter character. The Combine methods build a bill-wide
 * string that CheckSerials and CheckStockSerials split, cap and test for duplicates. The SameCheck
 * methods test one new serial against a row or a whole grid. The ExitPtype methods append an
 * incoming serial to a matching grid row and recount its quantity. Each check has two forms: one
 * that returns the raw result, and one that also shows a message. Stocktake code uses the
 * stockcheckserial field, and the other code uses serial.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using Carpa.Collections;
using CarpaClient.Utils;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Common;

namespace CarpaClient.Vch
{
    public static class Serials
    {
        /// <summary>
        /// Separator placed between serials inside a single field value. Every split and join in
        /// this class uses it, so a serial that contains this character would be cut into two.
        /// </summary>
        private const char splitter = 'я';
        /// <summary>
        /// Column names that CheckRelevantData requires on rows that hold serials. It currently
        /// lists only goodsnumber.
        /// </summary>
        private static System.Collections.ArrayList serailRevalantColumns =
            new System.Collections.ArrayList()
            {
                    "goodsnumber"
            };

        /// <summary>
        /// Typed view of the row fields that SerialCheckExitPtype compares and merges. It is filled
        /// from a row hash with FromHash and written back with FillHash.
        /// </summary>
        public class serialParam : CarpaServer.Common.ObjectHashMapper
        {
            public string serial;
            public string typeid;
            public int isunittwo;
            public string wxproperty;
            public decimal qty;
            public string ktypeid;
        }

        /// <summary>
        /// Stocktake version of serialParam. It adds the stocktake serial and the batch, item,
        /// price and date fields that the serialRelation branch compares.
        /// </summary>
        public class serialStockCheckParam : CarpaServer.Common.ObjectHashMapper
        {
            public string serial;
            public string stockcheckserial;
            public string typeid;
            public int isunittwo;
            public string wxproperty;
            public decimal qty;
            public string ktypeid;
            public string goodsnumber;
            public string itemid;
            public decimal goodsnumberprice;
            public string validdate;
            public string producedate;
        }

        /// <summary>
        /// 检查所录入的单个序列号中是否有相同的序列号
        /// </summary>
        public static bool CheckDuplicateSerial(string serial)
        {
            // Polarity is the reverse of CheckSerials: this method returns true when a duplicate
            // is found.
            string[] serials = serial.Split(splitter);

            // 检查录入的序列号
            String dup = AppUtils.FindDup(serials);
            // The duplicate that FindDup reports is shown between the brackets of the alert.
            if (UIUtils.CheckAlert(!String.IsNullOrEmpty(dup), String.Format("系统不允许出入库输入相同序列号！\n重复序列号：【{0}】", dup))) return true;
            return false;
        }

        /// <summary>
        /// 检查序列号总数
        /// </summary>
        /// <param name="details">records of the grid</param>
        /// <param name="stockName">出库 or 入库</param>
        /// <returns>true / false</returns>
        public static bool CheckSerials(IList<BillDetail> details,string stockName="出库")
        {
            //检查现在录入的序列号总数
            string warning = string.Format("此单据{0}的序列号总数超过5000个！\n\n为了系统的稳定运行，请重新整理在5000个以内。", stockName);
            // Joins the serials of every row so that duplicates across rows are caught, not only
            // duplicates within one row.
            string allSerials = CombineSerials(details);
            // Splitting an empty string still gives one empty element, so a bill with no serials
            // counts as 1 against the limit.
            string[] serials = allSerials.Split(splitter);
            // The count limit is checked before the duplicate scan, so an oversized bill is
            // rejected without the scan. Returns false when a check fails.
            if (UIUtils.CheckAlert(serials.Length > 5000,warning)) return false;

            // 检查录入的序列号
            String dup = AppUtils.FindDup(serials);
            if (UIUtils.CheckAlert(!String.IsNullOrEmpty(dup), String.Format("系统不允许出入库输入相同序列号！\n重复序列号：【{0}】", dup))) return false;
            return true;
        }

        /// <summary>
        /// 盘点 检查序列号总数
        /// </summary>
        /// <param name="details">records of the grid</param>
        /// <param name="stockName">盘点</param>
        /// <returns>true / false</returns>
        public static bool CheckStockSerials(IList<BillDetail> details, string stockName = "盘点")
        {
            //检查现在录入的序列号总数
            string warning = string.Format("此单据{0}的序列号总数超过50000个！\n\n为了系统的稳定运行，请重新整理在50000个以内。", stockName);
            // Same flow as CheckSerials, but it uses the stocktake serial field and a limit ten
            // times larger, 50000.
            string allStockSerials = CombineStockCheckSerials(details);
            string[] serials = allStockSerials.Split(splitter);
            if (UIUtils.CheckAlert(serials.Length > 50000, warning)) return false;

            // 检查录入的序列号
            String dup = AppUtils.FindDup(serials);
            if (UIUtils.CheckAlert(!String.IsNullOrEmpty(dup), String.Format("系统不允许盘点相同序列号！\n重复序列号：【{0}】", dup))) return false;
            return true;
        }


        /// <summary>
        /// 组合序列号串
        /// </summary>
        public static string CombineSerials(string s1, string s2)
        {
            // Either side may be null and is treated as empty, so the join can leave a splitter at
            // the start or the end.
            string serial = string.Format("{0}{1}{2}", s1 ?? "", splitter, s2 ?? "");
            // Trims the stray splitter. For example, s1 null and s2 "B" gives "яB" and then "B",
            // while "A" and "B" gives "AяB".
            return serial.TrimStart(splitter).TrimEnd(splitter);
        }

        /// <summary>
        /// 组合序列号串
        /// </summary>
        public static string CombineSerials(IList<BillDetail> details)
        {
            // A null list gives an empty string rather than null, so callers can split the result
            // directly.
            if (details == null) return "";
            string result = String.Empty;
            StringBuilder builder = new StringBuilder();
            for (int j = 0, count = details.Count; j < count; j++)
            {
                if (details[j] != null && !String.IsNullOrEmpty(details[j].serial))
                {
                    builder.Append(details[j].serial);
                    // A splitter follows every non-empty serial except the last row's. Null or
                    // empty rows add nothing, so none are doubled: "A", "", "B" gives "AяB".
                    if (j < details.Count - 1) builder.Append(splitter);
                }
                // Recomputed on every pass, so a splitter left behind by trailing empty rows is
                // trimmed. For example, "A", "B", "" builds "AяBя", which becomes "AяB".
                result = builder.ToString().TrimEnd(splitter);
            }
            return result;
        }

        /// <summary>
        /// 盘点 组合序列号串
        /// </summary>
        public static string CombineStockCheckSerials(IList<BillDetail> details)
        {
            // Same joining rules as CombineSerials(IList), applied to stockcheckserial.
            if (details == null) return "";
            string result = String.Empty;
            StringBuilder builder = new StringBuilder();
            for (int j = 0, count = details.Count; j < count; j++)
            {
                if (details[j] != null && !String.IsNullOrEmpty(details[j].stockcheckserial))
                {
                    builder.Append(details[j].stockcheckserial);
                    if (j < details.Count - 1) builder.Append(splitter);
                }
                result = builder.ToString().TrimEnd(splitter);
            }
            return result;
        }

        /// <summary>
        /// Wrapper that collects the match into a fresh builder and shows a message box naming the
        /// repeated serial. It returns true when a repeat is found.
        /// </summary>
        public static bool SerialSameCheck(IHashObject data, string inputserial)
        {
            StringBuilder errors = new StringBuilder();
            bool hasError = SerialSameCheck(data, inputserial, errors);
            
            if (hasError)
            {
                MessageBox.Show(string.Format("{0}{1}{2}", "您录入的序列号【", errors.ToString(), "】与本行商品已录入的序列号有重复！"));
            }
            return hasError;
        }

        /// <summary>
        /// The caller's builder lets several calls gather their matches into one message. It
        /// returns true on the first match within the row.
        /// </summary>
        public static bool SerialSameCheck(IHashObject data, string inputserial, StringBuilder errors)
        {
            // A row with no stored serial cannot hold a repeat, so it returns false without
            // splitting.
            if (String.IsNullOrEmpty(data.GetValue<string>("serial")))
                return false;
            string[] oldSerial = data["serial"].ToString().Split(splitter);
            for (int i = 0, count = oldSerial.Length; i < count; i++)
            {
                // Matching is an exact ordinal comparison, so case and surrounding spaces count.
                if (inputserial == oldSerial[i])
                {
                    // The first entry goes in bare, and later entries are prefixed with "、". A
                    // builder holding "A" becomes "A、B".
                    if (errors.Length <= 0)
                    {
                        errors.Append(inputserial);
                    }
                    else
                    {
                        errors.Append(string.Format("{0}{1}", "、", inputserial));
                    }
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// 盘点输入单个序列号验证
        /// </summary>
        public static bool StockCheckSerialSameCheck(IHashObject data, string inputserial)
        {
            // Stocktake counterpart of SerialSameCheck(data, inputserial). It reads
            // stockcheckserial and shows the same message.
            StringBuilder errors = new StringBuilder();
            bool hasError = StockCheckSerialSameCheck(data, inputserial, errors);

            if (hasError)
            {
                MessageBox.Show(string.Format("{0}{1}{2}", "您录入的序列号【", errors.ToString(), "】与本行商品已录入的序列号有重复！"));
            }
            return hasError;
        }

        /// <summary>
        /// Same matching and error-appending rules as SerialSameCheck, applied to the stocktake
        /// serial field.
        /// </summary>
        public static bool StockCheckSerialSameCheck(IHashObject data, string inputserial, StringBuilder errors)
        {
            if (String.IsNullOrEmpty(data.GetValue<string>("stockcheckserial")))
                return false;
            string[] oldSerial = data["stockcheckserial"].ToString().Split(splitter);
            for (int i = 0, count = oldSerial.Length; i < count; i++)
            {
                if (inputserial == oldSerial[i])
                {
                    if (errors.Length <= 0)
                    {
                        errors.Append(inputserial);
                    }
                    else
                    {
                        errors.Append(string.Format("{0}{1}", "、", inputserial));
                    }
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Grid-wide check that shows one message naming the serial and the row that already holds
        /// it.
        /// </summary>
        public static bool SerialSameGridCheck(DataGrid grid, string inputserial)
        {
            StringBuilder errors = new StringBuilder();
            bool hasError = SerialSameGridCheck(grid, inputserial, errors);

            if (hasError)
            {
                MessageBox.Show(string.Format("{0}{1}{2}", "您录入的序列号", errors.ToString(), "的商品已录入的序列号有重复！"));
            }
            return hasError;
        }

        /// <summary>
        /// 录入序列号时 Grid列中是否包含
        /// </summary>
        public static bool SerialSameGridCheck(DataGrid grid, string inputserial, StringBuilder errors)
        {
            // Scans every grid row, including the row being edited. It stops at the first row
            // whose serials contain the input.
            for (int i = 0, count = grid.RecordCount; i < count; i++)
            {
                // Rows are cast to the concrete HashObject type, and null rows are skipped.
                HashObject data = (HashObject)grid.GetRowData(i);
                if (data == null || String.IsNullOrEmpty(data.GetValue<string>("serial")))
                    continue;

                string[] serial = data["serial"].ToString().Split(splitter);
                for (int j = 0, length = serial.Length; j < length; j++)
                {
                    if (inputserial == serial[j])
                    {
                        if (errors.Length <= 0)
                        {
                            // The row is reported 1-based, so a match in row index 2 reads as row
                            // 3 in the message.
                            errors.Append(string.Format("{0}{1}{2}{3}{4}{5}", "【", inputserial, "】", "与第", i + 1, "行"));
                        }
                        else
                        {
                            errors.Append(string.Format("{0}{1}{2}{3}{4}{5}{6}", "、", "【", inputserial, "】", "与第", i + 1, "行"));
                        }
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// 盘点 录入序列号时 Grid列中是否包含
        /// </summary>
        public static bool StockCheckSerialSameGridCheck(DataGrid grid, string inputserial)
        {
            // Stocktake version of SerialSameGridCheck(grid, inputserial). It reads
            // stockcheckserial.
            StringBuilder errors = new StringBuilder();
            bool hasError = StockCheckSerialSameGridCheck(grid, inputserial, errors);

            if (hasError)
            {
                MessageBox.Show(string.Format("{0}{1}{2}", "您录入的序列号", errors.ToString(), "的商品已录入的序列号有重复！"));
            }
            return hasError;
        }
        /// <summary>
        /// Same scan and row-numbering rules as SerialSameGridCheck, applied to the stocktake
        /// serial field.
        /// </summary>
        public static bool StockCheckSerialSameGridCheck(DataGrid grid, string inputserial, StringBuilder errors)
        {
            for (int i = 0, count = grid.RecordCount; i < count; i++)
            {
                HashObject data = (HashObject)grid.GetRowData(i);
                if (data == null || String.IsNullOrEmpty(data.GetValue<string>("stockcheckserial")))
                    continue;

                string[] serial = data["stockcheckserial"].ToString().Split(splitter);
                for (int j = 0, length = serial.Length; j < length; j++)
                {
                    if (inputserial == serial[j])
                    {
                        if (errors.Length <= 0)
                        {
                            errors.Append(string.Format("{0}{1}{2}{3}{4}{5}", "【", inputserial, "】", "与第", i + 1, "行"));
                        }
                        else
                        {
                            errors.Append(string.Format("{0}{1}{2}{3}{4}{5}{6}", "、", "【", inputserial, "】", "与第", i + 1, "行"));
                        }
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// 录入订单类型商品时，如果 id 相同 ，只操作 serial、qty 不操作goods、goodsclass
        /// 用于录入订单类型商品时 grid中存在相同项情况
        /// </summary>
        public static bool SerialCheckExitPtype(GoodsBillUI pack, DataGrid grid, IHashObject _result)
        {
            // Looks for an existing row that can absorb the incoming entry. On the first row that
            // matches it merges and returns true. When it returns false, no row matched.
            for (int j = 0; j < grid.RecordCount; j++)
            {
                IHashObject data = grid.GetRowData(j);
                if (data == null)
                {
                    continue;
                }
                // sp holds the grid row and spr holds the incoming entry, both parsed the same way
                // so their fields can be compared.
                serialParam sp = new serialParam();
                serialParam spr = new serialParam();
                sp.FromHash(data);
                spr.FromHash(_result);
                // A row matches when it is not flagged isunittwo and has the same typeid. Its
                // wxproperty must equal the incoming one or be empty. Its ktypeid must be empty or
                // equal. A row with an empty ktypeid accepts any incoming location.
                if (sp != null 
                    && sp.isunittwo == 0 
                    && sp.typeid == spr.typeid 
                    && (spr.wxproperty == sp.wxproperty || String.IsNullOrEmpty(sp.wxproperty))
                    && !(!String.IsNullOrEmpty(sp.ktypeid) && spr.ktypeid != sp.ktypeid)
                    )
                {
                    //录入出库时增加考虑货位属性
                    sp.serial = (sp.serial ?? "") != "" ? sp.serial + splitter + spr.serial : spr.serial;
                    // Outside audit mode, qty becomes the number of serials after the merge. For
                    // example, "AяB" plus "C" gives qty 3. The hash is filled before QtyChange so
                    // that the recalculation sees the new qty.
                    if(!pack._auditFlag){
                        sp.qty = sp.serial.Split(splitter).Length;
                        sp.FillHash(data);
                        new GridCalcRunnerNew(pack).QtyChange(data);
                    }
                    // Writes the merged serial into the row even in audit mode, where qty is left
                    // unchanged. It then refreshes the grid row at the same index.
                    sp.FillHash(data);
                    grid.ModifyRowData(j, data, true);
                    
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// 盘点 录入订单类型商品时，如果 id 相同 ，只操作 serial、qty 不操作goods、goodsclass
        /// 用于录入订单类型商品时 grid中存在相同项情况
        /// </summary>
        public static bool SerialStockCheckExitPtype(GoodsBillUI pack, DataGrid grid, IHashObject _result)
        {
            // Stocktake version of SerialCheckExitPtype. It has the same matching rules and merges
            // stockcheckserial instead of serial.
            for (int j = 0; j < grid.RecordCount; j++)
            {
                IHashObject data = grid.GetRowData(j);
                if (data == null)
                {
                    continue;
                }
                serialStockCheckParam sp = new serialStockCheckParam();
                serialStockCheckParam spr = new serialStockCheckParam();
                sp.FromHash(data);
                spr.FromHash(_result);
                if (sp != null
                    && sp.isunittwo == 0
                    && sp.typeid == spr.typeid
                    && (spr.wxproperty == sp.wxproperty || String.IsNullOrEmpty(sp.wxproperty))
                    && !(!String.IsNullOrEmpty(sp.ktypeid) && spr.ktypeid != sp.ktypeid)
                    )
                {
                    //录入出库时增加考虑货位属性
                    sp.stockcheckserial = (sp.stockcheckserial ?? "") != "" ? sp.stockcheckserial + splitter + spr.stockcheckserial : spr.stockcheckserial;
                    if (!pack._auditFlag)
                    {
                        // Quantity is the count of stocktake serials after the merge, recomputed
                        // only outside audit mode.
                        sp.qty = sp.stockcheckserial.Split(splitter).Length;
                        sp.FillHash(data);
                        new GridCalcRunnerNew(pack).QtyChange(data);
                    }
                    sp.FillHash(data);
                    grid.ModifyRowData(j, data, true);

                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// 盘点 录入订单类型商品时，如果 id 相同 ，只操作 serial、qty 不操作goods、goodsclass
        /// 用于录入订单类型商品时 grid中存在相同项情况
        /// </summary>
        public static bool SerialStockCheckExitPtype(GoodsBillUI pack, DataGrid grid, IHashObject _result, ref bool isneedFocusNextRow)
        {
            // Overload that, when serialRelation is configured, also requires the batch fields to
            // agree. It clears isneedFocusNextRow after merging, and leaves the flag untouched
            // when it returns false.
            for (int j = 0; j < grid.RecordCount; j++)
            {
                IHashObject data = grid.GetRowData(j);
                if (data == null)
                {
                    continue;
                }
                serialStockCheckParam sp = new serialStockCheckParam();
                serialStockCheckParam spr = new serialStockCheckParam();
                sp.FromHash(data);
                spr.FromHash(_result);
                if (sp != null
                    && sp.isunittwo == 0
                    && sp.typeid == spr.typeid
                    && (spr.wxproperty == sp.wxproperty || String.IsNullOrEmpty(sp.wxproperty))
                    && !(!String.IsNullOrEmpty(sp.ktypeid) && spr.ktypeid != sp.ktypeid)
                    )
                {
                    // With serialRelation on, a row that matches by goods but differs in a batch
                    // field is skipped. The loop then goes on to the next row instead of merging.
                    if (UserConfig.serialRelation)
                    {
                        // Each text field blocks the merge only when the row has a value that
                        // differs from the incoming one. goodsnumberprice uses -1 as its empty
                        // marker, so a row price of 5 against an incoming 6 blocks the merge,
                        // while -1 accepts any price.
                        if (!((!String.IsNullOrEmpty(sp.goodsnumber) && spr.goodsnumber != sp.goodsnumber)
                            || (!String.IsNullOrEmpty(sp.producedate) && spr.producedate != sp.producedate)
                            || (!String.IsNullOrEmpty(sp.validdate) && spr.validdate != sp.validdate)
                            || (!String.IsNullOrEmpty(sp.itemid) && spr.itemid != sp.itemid)
                            || (sp.goodsnumberprice != -1 && spr.goodsnumberprice != sp.goodsnumberprice)))
                        {
                            sp.stockcheckserial = (sp.stockcheckserial ?? "") != "" ? sp.stockcheckserial + splitter + spr.stockcheckserial : spr.stockcheckserial;
                            if (!pack._auditFlag)
                            {
                                sp.qty = sp.stockcheckserial.Split(splitter).Length;
                                sp.FillHash(data);
                                new GridCalcRunnerNew(pack).QtyChange(data);
                            }
                            sp.FillHash(data);
                            grid.ModifyRowData(j, data, true);
                            // Tells the caller that the entry went into an existing row, so the
                            // focus stays where it is.
                            isneedFocusNextRow = false;
                            return true;
                        }
                    }
                    else
                    {
                        // Without serialRelation, the goods match alone is enough to merge,
                        // exactly as in the overload without the flag.
                        sp.stockcheckserial = (sp.stockcheckserial ?? "") != "" ? sp.stockcheckserial + splitter + spr.stockcheckserial : spr.stockcheckserial;
                        if (!pack._auditFlag)
                        {
                            sp.qty = sp.stockcheckserial.Split(splitter).Length;
                            sp.FillHash(data);
                            new GridCalcRunnerNew(pack).QtyChange(data);
                        }
                        sp.FillHash(data);
                        grid.ModifyRowData(j, data, true);
                        isneedFocusNextRow = false;
                        return true;
                    }
                }
            }

            return false;
        }

        //检查一行的序列号是否达到1000个
        public static bool SerialCountCheck(IHashObject data)
        {
            // The count is of pieces already stored, so at 1000 a further entry is refused. A row
            // without a serial key passes.
            if (UIUtils.CheckAlert((data.ContainsKey("serial") && Convert.ToString(data["serial"]).Split(splitter).Length >= 1000),"每行最多只能录入1000个序列号！"))
            {
                return true;
            }

            return false;
        }

        //检查序列号长度
        public static bool SerialLengthCheck(IHashObject data,string s)
        {
            // Runs the system-wide length limit before the per-goods rule, so an overlong serial
            // gets the system message first.
            if (UIUtils.CheckAlert(SysSerialLengthCheck(s), "系统要求序列号长度不超过50！"))
                return true;

            // Applies only when ifserial is "1" and serialcount is nonzero. It compares plain
            // character length, so with serialcount 12 the serial "ABC123" of length 6 is
            // rejected.
            if (UIUtils.CheckAlert(data.GetValue<string>("ifserial")=="1" && s.Length != data.GetValue<int>("serialcount") && data.GetValue<int>("serialcount") != 0, "商品【" + data["fullname"] + "】的序列号长度要求是" + data.GetValue<int>("serialcount") + "！"))
            {
                return true;
            }
            return false;
        }

        //系统序列号限制 每个序列号长度为50
        public static bool SysSerialLengthCheck(string s)
        {
            // Weighted length: characters with a code above 255 count 2 and others count 1. Twenty
            // Chinese characters plus 11 digits weigh 51.
            int count = 0;
            for (int i = 0; i < s.ToCharArray().Length; i++)
            {
                int letter = (int)s.ToCharArray()[i];
                count += letter > 255 ? 2 : 1;
            }
            // Returns true when the weight is over 50, meaning the serial is too long. A weight of
            // exactly 50 passes.
            if (count > 50)
                return true;

            return false;
        }

        //获取状态字符串
        public static string getstate(int str)
        {
            // Maps a numeric serial status code to its display text. The dictionary is rebuilt on
            // every call.
            string STR = "";
            Dictionary<int, string> dic = new Dictionary<int, string>();              
                dic.Add(1 ,"■库存中");
                dic.Add(2 ,"★已销售");
                dic.Add(3 ,"◎ 已退货");
                dic.Add(4 ,"● 已报损");
                dic.Add(5 ,"○ 已赠送");
                dic.Add(6 ,"已返修");
                dic.Add(7 ,"受托代销库存中");
                dic.Add(8 ,"受托代销已退货");
                dic.Add(9 ,"受托代销已销售");
                dic.Add(10,"受托代销已报损");
                dic.Add(11,"受托代销已赠送");
                dic.Add(13,"库存委托已发货");
                dic.Add(14,"受托委托已结算");
                dic.Add(15,"已拆装出库");
                dic.Add(16,"受托代销已拆装出库");
                dic.Add(21,"已换货出库");
                dic.Add(22,"受托代销已换货出库");
                dic.Add(25,"维修库存中");
                dic.Add(26,"维修出库");
                dic.Add(27,"已取件"   );
                dic.Add(28,"换机出库" );
                dic.Add(29,"送修出库");
		        dic.Add(30 ,"分支机构调拨出库");
		        dic.Add(31 ,"已其他出库");
		        dic.Add(32,"受托委托已发货");

                // TryGetValue sets STR to null when the code is missing, so codes without an
                // entry, such as 12 or 17, return null rather than an empty string.
                dic.TryGetValue(str, out STR);
                return STR;  
         }

        /// <summary>
        /// 输入了【序列号】时，判断 货位、批次批号是否维护，并验证非空：
        /// </summary>
        private static IDictionary<string, bool> RelevantColumns(DataGrid grid)
        {
            // Maps each required column that exists in the grid to its visibility. Names that the
            // grid lacks are left out and not checked.
            IDictionary<string, bool> columns = new Dictionary<string, bool>();

            Galbenia.Windows.Controls.Column column = null;
            for (int i = 0; i < serailRevalantColumns.Count; i++)
            {
                string _columnName = (String)serailRevalantColumns[i];
                column = grid.FindColumn(_columnName);
                if (column != null)
                {
                    columns.Add(_columnName, column.IsVisible);
                }
            }

            return columns;
        }

        public static bool CheckRelevantData(DataGrid grid)
        {
            // Validates the grid's saved rows. It returns false on the first row that lacks a
            // required value, after alerting with that row's 1-based number and the column
            // caption.
            IList data = grid.SaveData();
            IDictionary<string, bool> columns = RelevantColumns(grid);

            string warn = "序列号关联货位、自由项、批次批号";
            for (int i = 0; i < data.Count; i++)
            {
                IHashObject _row = (IHashObject)data[i];
                // Only rows that carry a serial need the related columns filled.
                if (String.IsNullOrEmpty(_row.GetValue<string>("serial", ""))) continue;

                for (int j = 0; j < serailRevalantColumns.Count; j++)
                {
                    string _columnName = (String)serailRevalantColumns[j];
                    if (columns.ContainsKey(_columnName))
                    {
                        // Other columns are required when visible. goodsnumber ignores visibility
                        // and is required only on rows whose ifusegoodsnum is 1.
                        if ((columns[_columnName] && _columnName != "goodsnumber") || 
                            (_row.GetValue<int>("ifusegoodsnum") == 1 && _columnName == "goodsnumber"))
                        {
                            if (UIUtils.CheckAlert(String.IsNullOrEmpty(_row.GetValue<string>(_columnName, ""))
                                , string.Format("{0}，第{1}行请填写【{2}】", warn, i + 1,
                                                grid.FindColumn(_columnName).Caption)))
                                return false;
                        }
                    }
                }
            }
            return true;
        }


    }
}
