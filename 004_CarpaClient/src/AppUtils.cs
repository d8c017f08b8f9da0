/*
 * Static helpers shared by the client's pages: session values read from UserInfo and from the main
 * page's server context, number formatting, string and list tests, a merge of two hash objects,
 * member-card reader access, SMS sending, and rights lookups keyed by numeric bill type codes. The
 * static digit fields (Pub_Qty and the others) are shared state: bill pages write them, and
 * FormatNumberZero and FormatNumberZeroString read them, so formatting before any page has set
 * them rounds to 0 places. The batch-post counters are shared the same way between the bill center
 * and the bill pages. The getters that go through PageManager.MainForm return a default until the
 * main page exists, and IsVipICCard asks the server on every read.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using CarpaClient.Common;
using CarpaServer.Common.Proxy;
using Carpa.Collections;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
namespace CarpaClient
{
    public partial class AppUtils
    {
        /// <summary>
        /// Decimal places of quantities, prices, totals, discounts, tax and unit rates: a bill page
        /// sets them from its server context (dig_qty, dig_price, ...) when it opens.
        /// </summary>
        public static int Pub_Qty, Pub_Price, Pub_Total, Pub_Discount, Pub_Tax, Pub_UnitRate;

        /// <summary>
        /// The account set's digit and rounding settings (the client cache's DataDigits).
        /// </summary>
        public static DalreMex.SysUtils.DataDigits DataDigits
        {
            // Delegates on every read; this class keeps no copy, so a change in the client cache
            // shows at once.
            get { return DalreMex.AppUtils.DataDigits; }
        }

        /// <summary>
        /// The logged-in operator's id.
        /// </summary>
        public static string UserID
        {
            get { return UserInfo.UserID; }
        }

        public static string UserName
        {
            get { return UserInfo.UserName; }
        }

        /// <summary>
        /// The connection string the OA pages are opened with: the main page's server context
        /// (MainService's "OaConnstr"); empty before the main page has loaded.
        /// </summary>
        public static string OaConnstr
        {
            // The null test on MainForm keeps this getter from failing while the client is still
            // starting; after that each read looks the key up in the main page's ServerContext
            // again.
            get { return PageManager.MainForm == null ? string.Empty : PageManager.MainForm.ServerContext.GetValue<string>("OaConnstr", string.Empty); }
        }

        /// <summary>
        /// Decimal places of totals in foreign currency: the main page's server context
        /// (MainService's "Pub_Ftotal", the numberformat of the total column); 0 before the main
        /// page has loaded.
        /// </summary>
        public static int Pub_Ftotal
        {
            // Same null guard as OaConnstr; until the main page has loaded, foreign totals format
            // with 0 decimal places.
            get { return PageManager.MainForm == null ? 0 : PageManager.MainForm.ServerContext.GetValue<int>("Pub_Ftotal", 0); }
        }

        /// <summary>
        /// The main page's server context "PUBLIC_MEN" (MainService passes the server's
        /// AppUtils.PUBLIC_MEN); 0 before the main page has loaded.
        /// </summary>
        public static int PUBLIC_MEN
        {
            // Read from the main page's context on each access, with the same null guard as the
            // getters above.
            get { return PageManager.MainForm == null ? 0 : PageManager.MainForm.ServerContext.GetValue<int>("PUBLIC_MEN", 0); }
        }

        /// <summary>
        /// Whether member cards are IC cards read by a card machine (the system setting chkVipIC),
        /// as the server holds it now: a page shows its read-card button only then.
        /// </summary>
        public static bool IsVipICCard
        {
            // Each read builds a new MainServiceProxy and calls GetVipICInfo, so every access is a
            // server round trip; code that needs the flag several times should read it once into a
            // local.
            get { return new CarpaServer.Proxy.MainServiceProxy().GetVipICInfo().GetValue<bool>("IsVipICCard", false); }
        }

        /// <summary>
        /// Bills posted by a batch post from the bill center: the bill center sets these to 0 before
        /// it starts, each bill page counts a bill that posted in PassOkNum, and the bill center
        /// reports the count when the batch ends.
        /// </summary>
        public static int PassOkNum, PassAuditNum, PassErrorNum;

        /// <summary>
        /// The length of a text in the database's encoding (a non-ASCII character takes two), as a
        /// card number's prefix is held to it.
        /// </summary>
        public static int GetStringLen(string text)
        {
            // The count is in bytes rather than characters: "ab中" counts 4, not 3.
            return TextEditBase.GetByteLength(text);
        }

        /// <summary>
        /// A value escaped to stand as one parameter of a page address.
        /// </summary>
        public static string SimpleUrlEncode(string value)
        {
            // A null value becomes an empty parameter rather than an exception; reserved
            // characters are percent-encoded, so "a b&c" becomes "a%20b%26c".
            return Uri.EscapeDataString(value ?? string.Empty);
        }

        /// <summary>
        /// An entry code typed with full-width characters (DBC case): the ideographic space
        /// becomes a space, the full-width forms U+FF01..U+FF5E their ASCII characters.
        /// </summary>
        public static string ConvertToDBCCase(string value)
        {
            // A null stays null rather than becoming an empty string, so callers must still test
            // for null.
            if (value == null) return null;
            char[] chars = value.ToCharArray();
            for (int i = 0; i < chars.Length; i++)
            {
                // The full-width block sits exactly 0xFEE0 above ASCII: 'Ａ' (U+FF21) minus 0xFEE0
                // gives 'A' (U+0041), and '１' (U+FF11) gives '1'; characters outside
                // U+FF01..U+FF5E and U+3000 are kept as they are.
                if (chars[i] == '\u3000') chars[i] = ' ';
                else if (chars[i] >= '\uFF01' && chars[i] <= '\uFF5E') chars[i] = (char)(chars[i] - 0xFEE0);
            }
            return new string(chars);
        }

        /// <summary>
        /// The operator's branch and its name.
        /// </summary>
        public static string branchid
        {
            get { return UserInfo.BranchID; }
        }

        public static string branchname
        {
            get { return UserInfo.BranchName; }
        }

        /// <summary>
        /// The operator's organisation code: the code of the branch, whose first five characters
        /// name the company the member-card types belong to.
        /// </summary>
        public static string corpOrgCode
        {
            get { return branchid; }
        }

        /// <summary>
        /// The card number on the member card in the card reader; empty when there is no reader.
        /// </summary>
        public static string GetVipCardCode()
        {
            // CreateInstance yields null when no reader is available, and the method then returns
            // an empty string instead of failing.
            CardOcx card = CardOcx.CreateInstance();
            return card == null ? string.Empty : card.ReadCard();
        }

        /// <summary>
        /// Writes the card number to the member card in the card reader; nothing without a reader.
        /// The second value is the one the card page passes with it (empty).
        /// </summary>
        public static void SetVipCardCode(string cardNo, string other)
        {
            CardOcx card = CardOcx.CreateInstance();
            // With no reader the call does nothing and raises no error, so a caller cannot tell
            // from this method whether the card was written.
            if (card != null) card.WriteCard(cardNo);
        }

        /// <summary>
        /// Whether the operator belongs to a franchise branch (one under 00004), as the server's
        /// LoginUserInfo.IsJmOperator decides it: such an operator is held to the own branch.
        /// </summary>
        public static bool IsJmOperator
        {
            // Compares the first five characters of the branch id: "0000400012" gives "00004" and
            // counts as a franchise operator, and a branch id shorter than five characters is
            // compared whole, so it never matches.
            get { return Left(branchid, 5) == "00004"; }
        }

        /// <summary>
        /// Whether the text is made of digits and Latin letters only, as a member card's password must
        /// be ("新密码只能为数字或字母"); an empty or missing text is not.
        /// </summary>
        public static bool IsNumberOrChar(string text)
        {
            // Only ASCII digits and letters pass: "ab12" is accepted, while "ab_1", "ab 1" and
            // full-width letters are rejected, as are null and "".
            return !string.IsNullOrEmpty(text) && text.All(c => (c >= '0' && c <= '9') || (c >= 'a' && c <= 'z') || (c >= 'A' && c <= 'Z'));
        }

        /// <summary>
        /// 复制到带有Key值的IHashObject中
        /// </summary>
        public static void _copyTo(IHashObject from,ref IHashObject to)
        {
            // Either side null makes the call a no-op; the ref parameter is never reassigned, only
            // the entries of the target change.
            if (from == null || to == null) return;

            IList dDetails, fromDetails;
            foreach (var kh in from)
            {
                // The "details" key is merged, not overwritten: its rows are appended to whatever
                // rows the target already holds.
                if (kh.Key == "details")
                {
                    dDetails = to.GetValue<IList>("details");
                    if (dDetails == null)
                    {
                        // A target without a details list gets a new HashObjectList, so the source
                        // rows still land somewhere.
                        dDetails = new HashObjectList();
                    }

                    fromDetails = from.GetValue<IList>("details");
                    if (fromDetails != null)
                    {
                        // Each row must be a HashObject or the cast throws; the same row objects
                        // are added, not copies, so later edits to a row show in both hash
                        // objects.
                        foreach (HashObject hash in fromDetails)
                        {
                            dDetails.Add(hash);
                        }   
                    }

                    // Written back because a newly created list is not yet stored in the target;
                    // for an existing list this reassigns the same object.
                    to["details"] = dDetails;

                    continue;
                }

                // The source only fills blanks: a key that is missing, null or empty in the target
                // is copied, and a non-empty target value wins. Keys containing "sysdiy" in any
                // case are overwritten regardless. Example: target {a:"1", b:""} and source
                // {a:"2", b:"3"} give a = "1", b = "3".
                if (!to.ContainsKey(kh.Key) || to[kh.Key] == null || string.IsNullOrEmpty(Convert.ToString(to[kh.Key])) || kh.Key.ToLower().Contains("sysdiy"))
                {
                    to[kh.Key] = from[kh.Key];
                }

            }

        }
        /// <summary>
        /// 在一系列的object中，找出第一个非空值，如果系列object的值全为空，则返回null
        /// </summary>
        public static object GetFirstNotNull(object[] arr)
        {
            // Returns the first non-null element in array order; an empty array gives null, and a
            // null array throws.
            for (int i = 0; i < arr.Length; i++)
            {
                if (arr[i] != null) return arr[i];
            }
            return null;
        }
        //判断list中是否包含str
        public static bool ListContains(string list, string str)
        {
            // A null or empty list contains nothing.
            if (string.IsNullOrEmpty(list)) return false;
            // The match is exact and case-sensitive with no trimming: "a, b" splits into "a" and "
            // b", so it does not contain "b".
            var arrList = list.Split(',');

            return Array.IndexOf(arrList, str) >= 0 ? true : false;
        }
        /// <summary>
        /// 在一系列的decimal中，找出第一个非空,不为0的值，如果系列decimal的值全为空，则返回null
        /// </summary>
        public static Decimal? getFirstNotNull(Decimal?[] arr)
        {

            // Unlike GetFirstNotNull, zero is skipped as well as null: {null, 0, 5, 7} gives 5,
            // negative values count as found, and an array of only nulls and zeros gives null.
            for (int i = 0; i < arr.Length; i++)
            {
                if (arr[i] != null&&arr[i]!=0)
                    return arr[i];
            }
            return null;
        }
        /// <summary>
        /// 找出字符串数组中重复的字符串
        /// </summary>
        /// <param name="varray">要检索的字符数组</param>
        /// <returns>重复返回string/不重复返回null</returns>
        public static string FindDup(string[] varray)
        {
            // Comparison is case-insensitive through an upper-cased copy, so the duplicate
            // returned is the upper-cased form; a null element throws here.
            string[] ar = new string[varray.Length];
            for (int i = 0; i < varray.Length; i++)
            {
                ar[i] = varray[i].ToUpper();
            }
            // Used only as a set of keys; the stored values stay null.
            IHashObject h1 = new HashObject();

            for (int i = 0; i < ar.Length; i++)
            {
                // Stops at the first repeat: {"ab", "cd", "AB"} returns "AB", and an empty array
                // or one without repeats returns null.
                if (h1.ContainsKey(ar[i])) return ar[i];
                h1.Add(ar[i], null);
            }
            return null;
        }
        /// <summary>
        /// 返回一个值，参数不存在或者值为null，返回null,否则返回值
        /// </summary>
        public static object ValueOrNull(IHashObject rparams, string p)
        {

            // Returns null both when the key is absent and when it is stored with a null value, so
            // callers cannot tell these apart; a null rparams throws.
            return rparams.ContainsKey(p) ? rparams[p] : null;
        }

        /// <summary>
        /// True for null and for zero in any scale (0 and 0.00 compare equal); every other value,
        /// negative included, gives false.
        /// </summary>
        public static bool IsNullOrZero(Nullable<Decimal> value)
        {
            Nullable<Decimal> current = value;
            if (((current == 0 && current.HasValue) || !value.HasValue))
            {

                return true;
            }
            else return false;
        }
        /// <summary>
        /// Tests the ToString text with Decimal.TryParse under the current culture, so the boxed
        /// type does not matter: "12.5" and 7 are numbers, "abc" and null are not.
        /// </summary>
        public static bool IsNumber(object p)
        {
            decimal d = 0;
            if (p == null) return false;
            return Decimal.TryParse(p.ToString(), out d);
        }

        /// <summary>
        /// Returns at most len leading characters: Left("abcdef", 3) is "abc", and a string shorter
        /// than len comes back whole. A null str throws, and a negative len with a non-empty string
        /// makes Substring throw.
        /// </summary>
        public static String Left(String str, int len)
        {
            if (str.Length == 0)
            {
                return "";
            }
            if (str.Length > len)
            {
                return str.Substring(0, len);
            }
            return str;
        }
        /// <summary>
        /// The last len characters: Right("abcdef", 2) is "ef". len must lie between 0 and the
        /// string's length, otherwise Substring throws ArgumentOutOfRangeException.
        /// </summary>
        public static String Right(String str, int len)
        {
            return (str.Substring(str.Length - len, len));
        }
        /// <summary>
        /// Row-hover handler for a grid: it sets the row hint only for rows that carry a real
        /// source bill.
        /// </summary>
        public static void SetGatherTip(object sender, DataGridRowMouseEnterEventArgs e)
        {
            IHashObject item = ((DataGridRowEventArgsBase)e).RowData as IHashObject;
            string retMessage = "";
            // A row counts as having a source bill when billnumberid is non-empty and not "-1";
            // for any other row the hint is left as it was, not cleared.
            if (!string.IsNullOrEmpty(item.GetValue<string>("billnumberid")) &&
                item.GetValue<string>("billnumberid") != "-1")
            {
                retMessage = "鼠标双击查看原始单据";
            }
            if (retMessage != "")
                e.Hint = retMessage;
        }

        /// <summary>
        /// Maps a bill type to the query-type key a query page works with; the key groups related
        /// bill types together.
        /// </summary>
        public static string GetQueyType(BillType billtype)
        {
            // Types not named in the switch fall back to "bank", the same key gathering and
            // payment bills get.
            string retSysBill = "bank";

            switch (billtype)
            {
                case BillType.GATHERING_VCHTYPE:
                case BillType.PAYMENT_VCHTYPE:
                    retSysBill = "bank";
                    break;
                case BillType.EXPENSE_ALLOCATE_VCHTYPE:
                case BillType.EXPENSE_VCHTYPE:
                case BillType.CASH_EXPENSE_VCHTYPE:
                    retSysBill = "expense";
                    break;
                case BillType.OTHER_INCOME_VCHTYPE:
                    retSysBill = "income";
                    break;
                case BillType.FIXED_DEPRECIATION_VCHTYPE:
                case BillType.FIXED_BUY_VCHTYPE:
                case BillType.FIXED_SALE_VCHTYPE:
                case BillType.FIXED_ADD_VCHTYPE:
                    retSysBill = "capital";
                    break;
                case BillType.MONEY_CHANGE_VCHTYPE:
                    retSysBill = "zhuan_bank";
                    break;
                // The get-money and put-money groups map to the numeric strings "1" and "2" rather
                // than to names like the other groups.
                case BillType.GETMONEY_REDUCE_VCHTYPE:
                case BillType.GETMONEY_ADD_VCHTYPE:
                    retSysBill = "1";
                    break;
                case BillType.PUTMONEY_ADD_VCHTYPE:
                case BillType.PUTMONEY_REDUCE_VCHTYPE:
                case BillType.PutMoneyAdjustBill:
                    retSysBill = "2";
                    break;
                case BillType.ACCOUNT_CREDENCE_VCHTYPE:
                    retSysBill = "credence";
                    break;
                case BillType.OTHEROUTBILL_VCHTYPE:
                    retSysBill = "otherout";
                    break;
                case BillType.OTHERINBILLL_VCHTYPE:
                    retSysBill = "otherin";
                    break;
            }

            return retSysBill;
        }
        /// <summary>
        /// True for null and for any value whose ToString is empty; whitespace and 0 are not empty,
        /// so " " and 0 give false.
        /// </summary>
        public static bool ObjIsNullOrEmpty(object value)
        {

            if (value == null) return true;
            return string.IsNullOrEmpty(value.ToString());
        }
        /// <summary>
        /// Splits arrStr on commas and tests each part for exact, case-sensitive equality with no
        /// trimming. A null arrStr throws, and "" splits into one empty part, so an empty chkStr
        /// matches it.
        /// </summary>
        public static bool CheckExists(string chkStr, string arrStr)
        {
            string[] arrlist = arrStr.Split(',');
            foreach (string str in arrlist)
            {
                if (str == chkStr)
                    return true;
            }
            return false;
        }
        /// <summary>
        /// 打开的页面中有这个名称的控件
        /// </summary>
        public static bool CheckIfControlExist(string controlName)
        {
            // Scans every MDI form the page manager holds and returns at the first form whose
            // FindControl finds the name; null entries are skipped.
            foreach (Form form in PageManager.MDIForms)
            {
                if (form != null && form.FindControl(controlName) != null)
                    return true;
            }
            return false;
        }
        /// <summary>
        /// params form: CheckExists(t, A, B) is true when t equals A or B; a call with no further
        /// types gives false.
        /// </summary>
        public static bool CheckExists(BillType chkBillType, params BillType[] arrBillType)
        {
            foreach (BillType str in arrBillType)
            {
                if (str == chkBillType)
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Any digit count other than 2 is treated as 4, so 3 formats like 4.
        /// </summary>
        public static string FormatNumberZeroQty(object number, int zero)
        {
            // The '#' places drop trailing zeros and the group separator: 12.50 with 2 gives
            // "12.5", 3.14159 with 4 gives "3.1416", 0 gives "0". A null number converts to 0, and
            // DBNull or a non-numeric string throws.
            if (zero != 2 && zero != 4) zero = 4;
            if (zero == 2)
                return Convert.ToDecimal(number).ToString("##############0.##");
            else
                return Convert.ToDecimal(number).ToString("##############0.####");
        }

        /// <summary>
        /// A number rounded to the decimal places of its kind (qty, price, total, discount, tax,
        /// unitrate; any other kind takes zero places), without thousands separators or trailing
        /// zeros.
        /// </summary>
        public static string FormatNumberZeroString(object number, string numberType, int zero = 0)
        {
            // Null, DBNull and blank input give "0" before conversion. The format keeps the
            // rounded value's digits without trailing zeros or separators: with Pub_Total = 2,
            // 1234.567 becomes "1234.57" and 2.50 becomes "2.5".
            if (number == null || number == DBNull.Value || number.ToString().Trim() == "") return "0";
            return FormatNumberZero(number, numberType, zero).ToString("0.############################");
        }

        /// <summary>
        /// The number rounded to the decimal places of its kind, as FormatNumberZeroString shows it.
        /// </summary>
        public static decimal FormatNumberZero(object number, string numberType, int zero)
        {
            int digits;
            // The kind is matched case-insensitively, and a null kind is treated as unknown; an
            // unknown kind rounds to the zero argument, not to a Pub_ field.
            switch ((numberType ?? "").ToLower())
            {
                case "qty": digits = Pub_Qty; break;
                case "price": digits = Pub_Price; break;
                case "total": digits = Pub_Total; break;
                case "discount": digits = Pub_Discount; break;
                case "tax": digits = Pub_Tax; break;
                case "unitrate": digits = Pub_UnitRate; break;
                default: digits = zero; break;
            }
            // Midpoints round away from zero: 2.345 to 2 places gives 2.35 and -2.345 gives -2.35,
            // where banker's rounding would give 2.34. The digits must be within 0..28 or
            // Math.Round throws, and a non-numeric string makes Convert.ToDecimal throw.
            return System.Math.Round(Convert.ToDecimal(number), digits, MidpointRounding.AwayFromZero);
        }

        /// <summary>
        /// Formats for display with group separators, as opposed to FormatNumberZeroQty, which
        /// drops them.
        /// </summary>
        public static string FormatNumberZero(object number, int zero)
        {
            // Same normalisation as FormatNumberZeroQty: any digit count other than 2 or 4 becomes
            // 4.
            if (zero != 2 && zero != 4) zero = 4;

            // DBNull short-circuits to "0"; a null reaches Convert.ToDecimal as 0 and ends up as
            // "0" through the zero test below.
            if (number == DBNull.Value) return "0";
            // A value that formats as zero at the chosen places is shown as a bare "0": 0.004 with
            // 2 formats as "0.00" and returns "0", while 0.005 rounds to "0.01" and is kept.
            if (!((zero == 2 && Convert.ToDecimal(number).ToString("N") != "0.00") ||
                (zero == 4 && Convert.ToDecimal(number).ToString("N4") != "0.0000")))
                return "0";

            // "N" uses the culture's default decimals and "N4" uses four, both with group
            // separators: under a culture with comma groups and two default decimals, 1234.5 gives
            // "1,234.50" with 2 and "1,234.5000" with 4.
            if (zero == 2)
                return Convert.ToDecimal(number).ToString("N");
            else
                return Convert.ToDecimal(number).ToString("N4");
        }

        public static string GetSerialFilterChars()
        {
            // Returns the three characters as one string.
            return "'[]";
        }

        public static void sendMessage(string btel, string Content)
        {
            // An empty result from SendMessage.sendMessage means the message went out; any other
            // text is the error.
            string errmessage = SendMessage.sendMessage(btel, Content);
            // CheckError is called with true in both cases, so the operator sees either the sent
            // notice or the returned error text.
            UIUtils.CheckError(true, errmessage == "" ? "短信已发出" : errmessage);
        }
        /// <summary>
        /// 发送多条短信
        /// 需要配置【手机短信账号,手机短信密码】
        /// data[btelCaption]是联系方式
        /// data[fullnameCaption]是联系人
        /// </summary>
        /// <param name="data">数据集</param>
        /// <param name="btelCaption">联系方式列名</param>
        /// <param name="fullnameCaption">联系人列名</param>
        public static bool sendMultiMessage(IList data, string btelCaption, string fullnameCaption)
        {
            // Passes a new empty HashObject so the four-argument overload never receives a null
            // otherparams.
            return sendMultiMessage(data, btelCaption, fullnameCaption, new HashObject());

        }
        public static bool sendMultiMessage(IList data, string btelCaption, string fullnameCaption, IHashObject otherparams)
        {
            try
            {
                IHashObjectList smslist = new HashObjectList();
                // Each row must be an IHashObject; only the two named columns are copied, into the
                // fixed keys "btel" and "fullname".
                foreach (IHashObject dr in data)
                {
                    HashObject sms = new HashObject();
                    sms["btel"] = dr[btelCaption];
                    sms["fullname"] = dr[fullnameCaption];
                    smslist.Add(sms);
                }
                // The list and the extra parameters go to a new sendNoteAction page under the keys
                // "ilist" and "otherparams", and ExecuteModal opens it modally.
                PageAction action = ObjFty.New<sendNoteAction>();
                action.PageParams["ilist"] = smslist;
                action.PageParams["otherparams"] = otherparams;
                action.ExecuteModal();
            }
            catch (Exception)
            {
                // Every exception, whether from building the list or from the action, leads to the
                // same alert about the SMS account settings and a false result.
                UIUtils.CheckAlert(true, "请检查【系统配置】手机短信账号,密码配置是否正确!");
                return false;
            }
            return true;
        }

        /// <summary>
        /// 打印按钮是否可见
        /// </summary>
        public static bool PrintButtonVisible(XWPrintButton btn)
        {
            // A null button, or one without a Tag, is shown.
            if (btn == null)
                return true;
            var category = (btn.Tag == null ? "" : btn.Tag.ToString());
            if (category.Equals(""))
                return true;
            try
            {
                // The Tag names a static property of CarpaClient.Limit, for example
                // "LIMIT_SALE_DEL", whose value GetValue(null, null) reads. A namespace-qualified
                // name passed to Type.GetType is looked up in the calling assembly and the core
                // library.
                System.Type myType = System.Type.GetType("CarpaClient.Limit");
                System.Reflection.PropertyInfo pi = myType.GetProperty(category);
                return Convert.ToBoolean(pi.GetValue(null, null));
            }
            catch
            {
                // Any failure here (type not found, no such property, a value that does not
                // convert to bool) leaves the button visible.
                return true;
            }
        }

        /// <summary>
        /// 检查错误提示，传入两个值
        /// 一个是字典
        /// Key为：提示消息
        /// Value‘true’则提示，为false则检查下一个
        /// 如果有错误，则弹出一个提示，并返回ture
        /// </summary>
        public static bool CheckErrorTip(Dictionary<string, bool> errItems)
        {
            // Entries are tested in the dictionary's enumeration order; the first one whose value
            // is true has its key shown through CheckAlert, and the method returns CheckAlert's
            // result. Later entries are not shown, and an empty or all-false dictionary gives
            // false.
            foreach (KeyValuePair<string, bool> error in errItems)
            {
                if (!error.Value) continue;
                return UIUtils.CheckAlert(error.Value, error.Key);
            }
            return false;
        }

        /// <summary>
        /// 下载单据功能权限
        /// </summary>
        public static bool GetLoadBillLimit(int billtype)
        {
            // Codes not named in the switch keep true, so they are allowed to load.
            bool retLimit = true;
            switch (billtype)
            {
                // Cases are numeric bill type codes, the same codes that
                // GetAllBilltypeByDeleteLimit lists.
                case 4:
                    retLimit = Limit.LIMIT_LOAD_AUDITBILL_GATHERING_VCHTYPE;
                    break;
                case 5:
                    retLimit = Limit.LIMIT_LOAD_AUDITBILL_EXPENSE_HAPPEN_VCHTYPE;
                    break;
                case 6:
                    retLimit = Limit.LIMIT_LOAD_AUDITBILL_BUYBACK_VCHTYPE;
                    break;
                case 10:
                    retLimit = Limit.LIMIT_LOAD_AUDITBILL_EXPENSE_ALLOCATE_VCHTYPE;
                    break;
                case 11:
                    retLimit = Limit.LIMIT_LOAD_AUDITBILL_SALE_VCHTYPE;
                    break;
                case 12:
                    // Not every code maps to a load right: 12, 46, 126, 215, 450 and the 400..405
                    // group use search or query rights instead.
                    retLimit = Limit.LIMIT_COMBSET_OUTORDERBILL_SEARCH;
                    break;
                case 16:
                    retLimit = Limit.LIMIT_LOAD_AUDITBILL_PRODUCE_VCHTYPE;
                    break;
                case 17:
                    retLimit = Limit.LIMIT_LOAD_AUDITBILL_ALLOT_VCHTYPE;
                    break;
                case 21:
                    retLimit = Limit.LIMIT_LOAD_AUDITBILL_PRICE_ALLOT_VCHTYPE;
                    break;
                case 34:
                    retLimit = Limit.LIMIT_LOAD_AUDITBILL_BUY_VCHTYPE;
                    break;
                case 36:
                    retLimit = Limit.LIMIT_LOAD_AUDITBILL_EXPENSE_VCHTYPE;
                    break;
                case 45:
                    retLimit = Limit.LIMIT_LOAD_AUDITBILL_SALEBACK_VCHTYPE;
                    break;
                case 84:
                    retLimit = Limit.LIMIT_LOAD_AUDITBILL_FIXED_BUY_VCHTYPE;
                    break;
                case 85:
                    retLimit = Limit.LIMIT_LOAD_AUDITBILL_FIXED_SALE_VCHTYPE;
                    break;
                case 57:
                    retLimit = Limit.LIMIT_LOAD_AUDITBILL_CHANGE_PRICE_VCHTYPE;
                    break;
                case 93:
                    retLimit = Limit.LIMIT_LOAD_AUDITBILL_OTHER_INCOME_VCHTYPE;
                    break;
                case 46:
                    retLimit = Limit.LIMIT_COMBSET_RETURNORDERBILL_SEARCH;
                    break;
                case 66:
                    retLimit = Limit.LIMIT_LOAD_AUDITBILL_PAYMENT_VCHTYPE;
                    break;
                case 78:
                    retLimit = Limit.LIMIT_LOAD_AUDITBILL_FIXED_DEPRECIATION_VCHTYPE;
                    break;
                case 128:
                    retLimit = Limit.LIMIT_LOAD_AUDITBILL_PUTMONEY_ADD_VCHTYPE;
                    break;
                case 129:
                    retLimit = Limit.LIMIT_LOAD_AUDITBILL_PUTMONEY_REDUCE_VCHTYPE;
                    break;
                case 158:
                    retLimit = Limit.LIMIT_LOAD_AUDITBILL_CASH_EXPENSE_VCHTYPE;
                    break;
                case 77:
                    retLimit = Limit.LIMIT_LOAD_AUDITBILL_MONEY_CHANGE_VCHTYPE;
                    break;
                case 115:
                    retLimit = Limit.LIMIT_LOAD_AUDITBILL_GETMONEY_REDUCE_VCHTYPE;
                    break;
                case 116:
                    retLimit = Limit.LIMIT_LOAD_AUDITBILL_GETMONEY_ADD_VCHTYPE;
                    break;
                case 305:
                    retLimit = Limit.LIMIT_LOAD_AUDITBILL_RETAILSALE_VCHTYPE;
                    break;
                case 215:
                    retLimit = Limit.LIMIT_RETAILSALEBACK_SEARCH;
                    break;
                case 9:
                    retLimit = Limit.LIMIT_LOAD_AUDITBILL_LOSE_VCHTYPE;
                    break;
                case 14:
                    retLimit = Limit.LIMIT_LOAD_AUDITBILL_GET_VCHTYPE;
                    break;
                case 126:
                    retLimit = Limit.LIMIT_GIVEME_QUERY;
                    break;
                case 139:
                    retLimit = Limit.LIMIT_LOAD_AUDITBILL_GIVE_VCHTYPE;
                    break;
                case 140:
                    retLimit = Limit.LIMIT_LOAD_AUDITBILL_COMMISSION_SALE_SEND_VCHTYPE;
                    break;
                case 141:
                    retLimit = Limit.LIMIT_LOAD_AUDITBILL_COMMISSION_SALE_GATHERING_VCHTYPE;
                    break;
                case 142:
                    retLimit = Limit.LIMIT_LOAD_AUDITBILL_COMMISSION_SALE_BACK_VCHTYPE;
                    break;
                case 143:
                    retLimit = Limit.LIMIT_LOAD_AUDITBILL_COMMISSION_SALE_CHANGE_PRICE_VCHTYPE;
                    break;
                case 144:
                    retLimit = Limit.LIMIT_LOAD_AUDITBILL_COMMISSION_BUY_SEND_VCHTYPE;
                    break;
                case 145:
                    retLimit = Limit.LIMIT_LOAD_AUDITBILL_COMMISSION_BUY_GATHERING_VCHTYPE;
                    break;
                case 146:
                    retLimit = Limit.LIMIT_LOAD_AUDITBILL_COMMISSION_BUY_BACK_VCHTYPE;
                    break;
                case 147:
                    retLimit = Limit.LIMIT_LOAD_AUDITBILL_COMMISSION_BUY_CHANGE_PRICE_VCHTYPE;
                    break;
                case 160:
                    retLimit = Limit.LIMIT_SALE_GOODSEXCHANGE_VIEW;
                    break;
                case 161:
                    retLimit = Limit.LIMIT_BUY_GOODSEXCHANGE_VIEW;
                    break;
                case 181:
                    retLimit = Limit.LIMIT_QP_VIPCZ_LOAD;
                    break;
                case 187:
                    retLimit = Limit.STYPE_ALLOTOUT_VCHTYPE_LOAD;
                    break;
                case 188:
                    retLimit = Limit.STYPE_ALLOTIN_VCHTYPE_LOAD;
                    break;
                case 189:
                    retLimit = Limit.PREGATHER_VCHTYPE_LOAD;
                    break;
                case 190:
                    retLimit = Limit.PREPAY_VCHTYPE_LOAD;
                    break;
                case 148:
                    retLimit = Limit.LIMIT_LOAD_AUDITBILL_ADVANTAGE_VCHTYPE;
                    break;
                case 150:
                    retLimit = Limit.LIMIT_LOAD_AUDITBILL_ADVANTAGE_GET_VCHTYPE;
                    break;
                case 149:
                    retLimit = Limit.LIMIT_LOAD_AUDITBILL_PRICEPROTECT_VCHTYPE;
                    break;
                case 151:
                    retLimit = Limit.LIMIT_LOAD_AUDITBILL_GET_PRICEPROTECT_VCHTYPE;
                    break;
                case 159:
                    retLimit = Limit.LIMIT_LOAD_AUDITBILL_ACCOUNT_CREDENCE_VCHTYPE;
                    break;
                case 174:
                    retLimit = Limit.LIMIT_WX_OUT_BILL_LOAD;
                    break;
                case 173:
                    retLimit = Limit.LIMIT_WX_IN_BILL_LOAD;
                    break;
                case 165:
                    retLimit = Limit.LIMIT_WX_ENGAGE_BILL_LOAD;
                    break;
                case 169:
                    retLimit = Limit.LIMIT_WX_SEND_BILL_LOAD;
                    break;
                case 170:
                    retLimit = Limit.LIMIT_WX_SENDBACK_BILL_LOAD;
                    break;
                case 166:
                    retLimit = Limit.LIMIT_WX_SELF_BILL_LOAD;
                    break;
                case 168:
                    retLimit = Limit.LIMIT_WX_REPLACE_BILL_LOAD;
                    break;
                case 167:
                    retLimit = Limit.LIMIT_WX_GETBACK_BILL_LOAD;
                    break;
                case 171:
                    retLimit = Limit.LIMIT_WX_CALL_BILL_LOAD;
                    break;
                case 172:
                    retLimit = Limit.LIMIT_WX_GOTO_BILL_LOAD;
                    break;
                case 183:
                    retLimit = Limit.LIMIT_QP_CENTCHANGE_LOAD;
                    break;
                case 175:
                    retLimit = Limit.LIMIT_WX_MOVE_BILL_LOAD;
                    break;
                case 205:
                    retLimit = Limit.LIMIT_BUYSHAREFEEBILL_VCHTYPE_LOAD;
                    break;
                case 206:
                    retLimit = Limit.LIMIT_SALESHAREFEEBILL_VCHTYPE_LOAD;
                    break;
                case 450:
                    retLimit = Limit.LIMIT_AUDITEDSALEBILL_SEARCH;
                    break;
                case 400:
                    retLimit = Limit.LIMIT_BUYBILL_TEMPESSTORAGEBILL_SEARCH;
                    break;
                case 401:
                    retLimit = Limit.LIMIT_BUYBILL_TEMPESBACKBILL_SEARCH;
                    break;
                case 402:
                    retLimit = Limit.LIMIT_SALEBILL_SENDPTYPEOUTBILL_SEARCH;
                    break;
                case 403:
                    retLimit = Limit.LIMIT_SALEBILL_SENDPTYPEBACKBILL_SEARCH;
                    break;
                case 404:
                    retLimit = Limit.LIMIT_BTYPEBILL_BUYTEMPESINVOICEBILL_SEARCH;
                    break;
                case 405:
                    retLimit = Limit.LIMIT_BTYPEBILL_SALESENDPTYPEINVOICEBILL_SEARCH;
                    break;
                case 201:
                    retLimit = Limit.LIMIT_OTHERINBILLL_VCHTYPE_LOAD;
                    break;
                case 202:
                    retLimit = Limit.LIMIT_OTHEROUTBILL_VCHTYPE_LOAD;
                    break;
                case 203:
                    retLimit = Limit.LIMIT_SERIALEDIVILL_VCHTYPE_LOAD;
                    break;
                case 412:
                    retLimit = Limit.LIMIT_STOCK_UPSHELVES_LOAD;
                    break;
                case 413:
                    retLimit = Limit.LIMIT_STOCK_PICKING_LOAD;
                    break;
                case 414:
                    retLimit = Limit.LIMIT_STOCK_DISTRIBUTION_LOAD;
                    break;
                case 418:
                    retLimit = Limit.LIMIT_STORAGE_STOCKINBILL_LOAD;
                    break;
                case 419:
                    retLimit = Limit.LIMIT_STORAGE_STOCKOUTBILL_LOAD;
                    break;
                case 420:
                    retLimit = Limit.LIMIT_STORAGE_ALLOTBILL_LOAD;
                    break;
                case 415:
                    retLimit = Limit.LIMIT_YFFYSHAREFEEBILL_VCHTYPE_LOAD;
                    break;
                case 87:
                    retLimit = Limit.LIMIT_STOCKBILL_LEND_LOAD;
                    break;
                case 88:
                    retLimit = Limit.LIMIT_STOCKBILL_LENDBACK_LOAD;
                    break;
                case 71:
                    retLimit = Limit.LIMIT_STOCKBILL_BORROW_LOAD;
                    break;
                case 72:
                    retLimit = Limit.LIMIT_STOCKBILL_BORROWBACK_LOAD;
                    break;
                case 212:
                    retLimit = Limit.LIMIT_FIXED_ADDBILL_SEARCHE;
                    break;
                case 213:
                    retLimit = Limit.LIMIT_FIXED_REDUCEBILL_SEARCHE;
                    break;
                case 214:
                    retLimit = Limit.LIMIT_FIXED_DEPRECIATIONBILL_SEARCHE;
                    break;
                case 312:
                    retLimit = Limit.LIMIT_MEMBERSHIP_BATCHSTOREDBILL_ACCESS;
                    break;
                case 310:
                    retLimit = Limit.LIMIT_TELLER_FUNDSMOVEBILL_SEARCH;
                    break;
            }
            return retLimit;
        }
        /// <summary>
        /// Builds a comma-joined string of the bill type codes whose delete right the operator
        /// holds, reading each Limit flag in a fixed order. With only the retail-sale and sale
        /// rights it gives "305,11".
        /// </summary>
        public static string GetAllBilltypeByDeleteLimit()
        {
            string sb = string.Empty;
            if (Limit.LIMIT_RETAILSALE_DEL)
                sb += "305";
            if (Limit.LIMIT_SALE_DEL)
                sb += ",11";
            if (Limit.LIMIT_SALE_BACK_DEL)
                sb += ",45";
            if (Limit.LIMIT_SALE_GOODSEXCHANGE_DEL)
                sb += ",160";
            if (Limit.LIMIT_GIVE_DEL)
                sb += ",139";
            if (Limit.LIMIT_COMMISSION_SALE_SEND_DEL)
                sb += ",140";
            if (Limit.LIMIT_COMMISSION_SALE_BACK_DEL)
                sb += ",142";
            if (Limit.LIMIT_COMMISSION_SALE_CHANGE_PRICE_DEL)
                sb += ",143";
            if (Limit.LIMIT_COMMISSION_SALE_GATHERING_DEL)
                sb += ",141";
            if (Limit.LIMIT_RETAILSALEBACK_DEL)
                sb += ",215";
            if (Limit.LIMIT_SALEBILL_SENDPTYPEOUTBILL_DEL)
                sb += ",402";
            if (Limit.LIMIT_SALEBILL_SENDPTYPEBACKBILL_DEL)
                sb += ",403";
            if (Limit.LIMIT_COMBSET_OUTORDERBILL_DEL)
                sb += ",12";
            if (Limit.LIMIT_COMBSET_RETURNORDERBILL_DEL)
                sb += ",46";
            if (Limit.LIMIT_BUY_VCHTYPE_DEL)
                sb += ",34";
            if (Limit.LIMIT_BUY_BACK_DEL)
                sb += ",6";
            if (Limit.LIMIT_BUY_GOODSEXCHANGE_DEL)
                sb += ",161";
            if (Limit.LIMIT_GIVEME_DEL)
                sb += ",126";
            if (Limit.LIMIT_COMMISSION_BUY_SEND_DEL)
                sb += ",144";
            if (Limit.LIMIT_COMMISSION_BUY_BACK_DEL)
                sb += ",146";
            if (Limit.LIMIT_COMMISSION_BUY_CHANGE_PRICE_DEL)
                sb += ",147";
            if (Limit.LIMIT_COMMISSION_BUY_GATHERING_DEL)
                sb += ",145";
            if (Limit.LIMIT_BUYBILL_TEMPESSTORAGEBILL_DEL)
                sb += ",400";
            if (Limit.LIMIT_BUYBILL_TEMPESBACKBILL_DEL)
                sb += ",401";
            if (Limit.LIMIT_ALLOT_DEL)
                sb += ",17";
            if (Limit.LIMIT_PRICE_ALLOT_DEL)
                sb += ",21";
            if (Limit.LIMIT_STYPE_ALLOTIN_DEL)
                sb += ",188";
            if (Limit.LIMIT_STYPE_ALLOTOUT_DEL)
                sb += ",187";
            if (Limit.LIMIT_LOSE_DEL)
                sb += ",9";
            if (Limit.LIMIT_GET_DEL)
                sb += ",14";
            if (Limit.LIMIT_PRODUCT_DEL)
                sb += ",16";
            if (Limit.LIMIT_SERIALEDIVILL_VCHTYPE_DEL)
                sb += ",203";
            if (Limit.LIMIT_OTHERINBILLL_VCHTYPE_DEL)
                sb += ",201";
            if (Limit.LIMIT_OTHEROUTBILL_VCHTYPE_DEL)
                sb += ",202";
            if (Limit.LLIMIT_STORAGE_STOCKINBILL_DEL)
                sb += ",418";
            if (Limit.LLIMIT_STORAGE_STOCKOUTBILL_DEL)
                sb += ",419";
            if (Limit.LLIMIT_STORAGE_ALLOTBILL_DEL)
                sb += ",420";
            if (Limit.LLIMIT_STOCK_UPSHELVES_DEL)
                sb += ",412";
            if (Limit.LLIMIT_STOCK_PICKING_DEL)
                sb += ",413";
            if (Limit.LIMIT_STOCK_DISTRIBUTION_DEL)
                sb += ",414";
            if (Limit.LIMIT_GATHERING_ADD_DEL)
                sb += ",116";
            if (Limit.LIMIT_GATHERING_REDUCE_DEL)
                sb += ",115";
            if (Limit.LIMIT_PAY_ADD_DEL)
                sb += ",128";
            if (Limit.LIMIT_PAY_REDUCE_DEL)
                sb += ",129";
            if (Limit.LIMIT_GATHERING_DEL)
                sb += ",4";
            if (Limit.LIMIT_PREGATHER_DEL)
                sb += ",189";
            if (Limit.LIMIT_PAY_DEL)
                sb += ",66";
            if (Limit.LIMIT_PREPAY_DEL)
                sb += ",190";
            if (Limit.LIMIT_ADVANTAGE_DEL)
                sb += ",148";
            if (Limit.LIMIT_ADVANTAGE_GET_VCH_DEL)
                sb += ",150";
            if (Limit.LIMIT_PRICEPROTECT_DEL)
                sb += ",149";
            if (Limit.LIMIT_PRICEPROTECT_GET_DEL)
                sb += ",151";
            if (Limit.IMIT_AUDITEDSALEBILL_DEL)
                sb += ",450";
            if (Limit.LIMIT_EXPENSE_DEL)
                sb += ",36";
            if (Limit.LIMIT_CASH_EXPENSE_DEL)
                sb += ",158";
            if (Limit.LIMIT_MONEY_CHANGE_DEL)
                sb += ",77";
            if (Limit.LIMIT_OTHER_INCOME_DEL)
                sb += ",93";
            if (Limit.LIMIT_EXPENSE_HAPPEN_VCHTYPE_DEL)
                sb += ",5";
            if (Limit.LIMIT_EXPENSE_ALLOCATE_VCHTYPE_DEL)
                sb += ",10";
            if (Limit.LIMIT_FIXED_BUY_VCHTYPE_DEL)
                sb += ",84";
            if (Limit.LIMIT_FIXED_SALE_VCHTYPE_DEL)
                sb += ",85";
            if (Limit.LIMIT_FIXED_DEPRECIATION_VCHTYPE_DEL)
                sb += ",78";
            if (Limit.LIMIT_CHANGE_PRICE_VCHTYPE_DEL)
                sb += ",57";
            if (Limit.LIMIT_ACCOUNT_CREDENCE_DEL)
                sb += ",159";
            if (Limit.LIMIT_BUYSHAREFEEBILL_VCHTYPE_DEL)
                sb += ",205";
            if (Limit.LIMIT_SALESHAREFEEBILL_VCHTYPE_DEL)
                sb += ",206";
            if (Limit.LIMIT_YFFYSHAREFEEBILL_VCHTYPE_DEL)
                sb += ",415";
            if (Limit.LIMIT_FIXED_ADDBILL_DEL)
                sb += ",212";
            if (Limit.LIMIT_FIXED_REDUCEBILL_DEL)
                sb += ",213";
            if (Limit.LIMIT_FIXED_DEPRECIATIONBILL_DEL)
                sb += ",214";
            if (Limit.LIMIT_WX_ENGAGE_BILL_DEL)
                sb += ",165";
            if (Limit.LIMIT_WX_SELF_BILL_DEL)
                sb += ",166";
            if (Limit.LIMIT_WX_GETBACK_BILL_DEL)
                sb += ",167";
            if (Limit.LIMIT_WX_REPLACE_BILL_DEL)
                sb += ",168";
            if (Limit.LIMIT_WX_SEND_BILL_DEL)
                sb += ",169";
            if (Limit.LIMIT_WX_SENDBACK_BILL_DEL)
                sb += ",170";
            if (Limit.LIMIT_WX_CALL_BILL_DEL)
                sb += ",171";
            if (Limit.LIMIT_WX_GOTO_BILL_DEL)
                sb += ",172";
            if (Limit.LIMIT_WX_IN_BILL_DEL)
                sb += ",173";
            if (Limit.LIMIT_WX_OUT_BILL_DEL)
                sb += ",174";
            if (Limit.LIMIT_WX_MOVE_BILL_DEL)
                sb += ",175";
            if (Limit.LIMIT_QP_CENTCHANGE_BILL_DEL)
                sb += ",183";
            if (Limit.LIMIT_QP_VIPCZ_BILL_DEL)
                sb += ",181";
            if (Limit.LIMIT_MEMBERSHIP_BATCHSTOREDBILL_DEL)
                sb += ",312";
            if (Limit.LIMIT_FIXED_ADDBILL_DEL)
                sb += ",212";
            if (Limit.LIMIT_FIXED_REDUCEBILL_DEL)
                sb += ",213";
            if (Limit.LIMIT_FIXED_DEPRECIATIONBILL_DEL)
                sb += ",214";
            if (Limit.LIMIT_TELLER_FUNDSMOVEBILL_DEL)
                sb += ",310";
            // With no delete rights held, the result is an empty string.
            return sb;
        }
    }
}
