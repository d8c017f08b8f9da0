using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Carpa.Collections;
using Carpa.Silverlight;
using Galbenia.Windows.Gaml;
using CarpaServer.Common.Proxy;
using Galbenia.Windows.Controls;
using CarpaServer.Base.Proxy;
using CarpaServer.Attendance.Proxy;
using System.Reflection;

using System.Windows.Browser;
using System.IO ;
using System.IO.Compression;
using CarpaClient.Plug;

namespace CarpaClient {   
    public static partial class AppUtilsClient{
        /// <summary>
        /// 产品 A8 ,V3 , Qp
        /// </summary>
        public static string produceName {
            get { return MainAction.productName; }
        }
        public static string productType {
            get { return "A8"; }
        }
        public static bool IsA8Version() {
            return produceName == "A8";
        }
        public static bool IsV3Version() {
            return produceName == "V3";
        }
        public static bool IsV1Version() {
            return produceName == "V1";
        }
        public static string QPVer {
            get { return MainAction.QpVer; }
        }
        #region 是否是微企版本
        public static string CruVer {
            get { return MainAction.CruVer;}      }
        #endregion
        public static string V3VersionList {
            // Comma-separated product_edition codes, to be tested with ListContains.
            get { return "V3_Tx,V3_Dn,V3_Jc,V3_Sp,V3_Net"; }
        }
        public static string A8VersionList {
            get { return "A8_Tx,A8_Dn,A8_Jc,A8_Dc,A8_Sp"; }
        }
        //专业版:3S精益版:3S,4S管理版:4S互联网:NET,管理版A8:基础版:TX,网络版:DN,进阶版:JC,微企版C
        //CrmPlus专业版:5S,4S管理版:4S,2S互联网:2S
        public static string QpVersionList {
            get { return "Qp_Pj,Qp_2s,Qp_Mr,Qp_3s,Qp_4s"; }
        }
        
        /// <summary>
        /// The first len characters of the text (all of it when shorter; null reads as empty), for
        /// titles and names shown cut down.
        /// </summary>
        public static string CopyLeft(string str, int len) {
            return AppUtils.Left(str ?? string.Empty, len);
        }

        /// <summary>
        /// 是否包含某版本
        /// </summary>
        /// <param name="list">产品及版本,格式:产品一版本一,产品一版本二</param>
        /// <param name="str"></param>
        /// <returns></returns>
        public static bool ListContains(string list, string str) {
            // A null or empty list never contains anything; matching is exact and case-sensitive
            // per item, so "A8_Tx" is found but "A8" is not.
            if (string.IsNullOrEmpty(list)) return false;
            string[] arr = list.Split(',');
            return System.Array.IndexOf(arr, str) >= 0;
        }

        /// <summary>
        /// 是否符合手机号规则：11 位数字(同 PersonalHomePage/PhoneMessageAction.checkModel)，不提示
        /// </summary>
        public static bool checkPhoneNumberIsValid(string phone) {
            return !string.IsNullOrEmpty(phone) && System.Text.RegularExpressions.Regex.IsMatch(phone, @"^[0-9]{11}$");
        }


        public static bool CheckCanSerial(){
            if(AppUtilsClient.produceName=="V3"){
                // Whether serial numbers may be used depends on edition and OffLine pair; V3 pairs
                // edition "5" with OffLine "4"/"5", other products with "6"/"7".
                return (SysData.Edition == "2" && (SysData1.OffLine == "4" || SysData1.OffLine == "5")) ||
                        (SysData.Edition == "5" && (SysData1.OffLine == "4" || SysData1.OffLine == "5")) ||
                        (SysData.Edition == "8" && (SysData1.OffLine == "10" || SysData1.OffLine == "11"));
            }
            else{
                return (SysData.Edition == "2" && (SysData1.OffLine == "4" || SysData1.OffLine == "5")) ||
                    (SysData.Edition == "5" && (SysData1.OffLine == "6" || SysData1.OffLine == "7")) ||
                    (SysData.Edition == "8" && (SysData1.OffLine == "10" || SysData1.OffLine == "11"));
            }
        }
        #region 客户端登录检测MAC地址
        static private string mClientMAC;
        static private string mClientOSInfo;
        static public string ClientMAC {
            set { mClientMAC = value; }
            get { return mClientMAC; }
        }
        static public string ClientOSInfo {
            set { mClientOSInfo = value; }
            get { return mClientOSInfo; }
        }
        #endregion

        #region 密码简单过滤

        /// <summary>
        /// Returns the alert text when the password is empty, all consecutive characters, made of
        /// at most two distinct characters, or shorter than 6; otherwise an empty string. Throws on
        /// null.
        /// </summary>
        public static string PasswordAlert(string pwd) {
            bool flag1 = true;
            bool flag2 = true;
            bool flag3 = true;
            bool flag4 = true;
            string s3 = string.Empty; string ss1 = string.Empty; string ss2 = string.Empty;
            string Alert = "提醒，您的密码有下列情况之一：\n\n1、密码为空；\n2、密码为连续字符；\n3、密码总共只用了不超过2个符号；\n4、密码位数不到6位；\n\n为了密码安全，请修改您的密码。";
            flag4 = pwd.Length == 0;
            // For length 0 or 1 the flags are still at their true defaults, so the alert is always
            // returned.
            if (pwd.Length <= 1) return flag4 || flag1 || flag2 || flag3 ? Alert : string.Empty;
            //计算有没有连续字符
            for (int i = 0; i < pwd.Length - 1; i++) {
                // Consecutive means each neighbour differs by exactly one code unit either way, so
                // "1234" and "cba" both count; "1235" does not.
                if (pwd[i] + 1 != pwd[i + 1] && pwd[i] - 1 != pwd[i + 1]) {
                    flag1 = false;
                    break;
                }
            }
            //计算只用了几个符号
            for (int i = 0; i < pwd.Length; i++) {
                s3 = pwd.Substring(i, 1);
                if (string.IsNullOrEmpty(ss1)) ss1 = s3;
                if (!string.IsNullOrEmpty(ss1) && string.IsNullOrEmpty(ss2) && ss1 != s3) ss2 = s3;
                // Only a third distinct character clears this flag, so "ababab" or "aaaa" still
                // alerts.
                if (s3 != ss1 && s3 != ss2 && ss1 != string.Empty && ss2 != string.Empty) {
                    flag2 = false;
                    break;
                }
            }
            //判断密码大小是否正确
            flag3 = pwd.Length < 6;
            // One true condition is enough; for example "abc123" passes the first two checks but
            // is shorter than 6? No, it has length 6, so it gives an empty string.
            return flag4 || flag1 || flag2 || flag3 ? Alert : string.Empty;
        }
        #endregion

        #region 注册界面主题
        static private IPlugTheme registerTheme;

        static public IPlugTheme RegisterTheme {
            set { registerTheme = value; }
            get { return registerTheme; }
        }

        #endregion

        #region 初始化注册界面主题
        /// <summary>
        /// Loads a theme assembly from raw bytes and keeps the first type implementing IPlugTheme;
        /// empty input, no such type or failed creation leave the current theme unchanged.
        /// </summary>
        static public void InitRegisterTheme(byte[] buffer) {
            if (buffer == null || buffer.Length == 0)
                return;

            MemoryStream ms = new MemoryStream(buffer);
            AssemblyPart ap = new AssemblyPart();
            Assembly ass = ap.Load(ms);
            Type[] types = ass.GetTypes();
            Type type1 = null;
            string str1 = ""; 
            foreach (Type tp in types) {
                // The interface is matched by full name, ignoring case, so the plugin must
                // implement this exact interface.
                type1 = tp.GetInterface("CarpaClient.Plug.IPlugTheme", true);
                if (type1 != null) {
                    str1 = tp.FullName;
                    break;
                }
            }
            if (string.IsNullOrEmpty(str1))
                return;


            // CreateInstance needs a public parameterless constructor; without one the result is
            // null and nothing is registered.
            IPlugTheme planTheme = ass.CreateInstance(str1) as IPlugTheme;
            if (planTheme == null)
                return;

            AppUtilsClient.RegisterTheme = planTheme;
        }
        #endregion

		#region 返回bil对应的业务类型
		/// <summary>
		/// Maps a bill type to the index of its approval group as a string; any type not listed
		/// falls into group "2".
		/// </summary>
		public static string getAuditingBillIndexType(BillType BillType) {
			String auditingBillTypeFlag = "2";
			if (BillType == (BillType)301 || BillType == (BillType)300 || BillType == (BillType)313)
				auditingBillTypeFlag = "0";
			else if (BillType == (BillType)71 || BillType == (BillType)72 || BillType == (BillType)87 || BillType == (BillType)88)
				auditingBillTypeFlag = "1";
			else if (BillType == (BillType)204)
				auditingBillTypeFlag = "3";
			else if (BillType == (BillType)311)
				auditingBillTypeFlag = "4";
			else if (BillType == (BillType)404 || BillType == (BillType)405)//费用申请单及加签
				auditingBillTypeFlag = "5";
            else if (BillType == (BillType)412 || BillType == (BillType)413)//出差申请单及加签
                auditingBillTypeFlag = "6";
			else if (BillType == (BillType)418 || BillType == (BillType)419 || BillType == (BillType)420 || BillType == (BillType)421 || BillType == (BillType)422)//加签
				auditingBillTypeFlag = "7";
			else if (BillType == (BillType)423 || BillType == (BillType)424 || BillType == (BillType)425 || BillType == (BillType)426)//业务费用报销
				auditingBillTypeFlag = "8";
			return auditingBillTypeFlag;
		} 
		#endregion

        #region 基本信息缓存
        /// <summary>
        /// The cached row of a base-info kind (ptype, btype, etype, ktype, ...) with that id; an
        /// empty row when none is cached, so its values read as their defaults.
        /// </summary>
        public static IHashObject GetbaseInfoCach(string baseType, string typeid) {
            return Galbenia.Windows.Common.XWClientBaseInfoCache.GetRowData(baseType, typeid) ?? new HashObject();
        }

        /// <summary>
        /// One field of the cached base-info row (e.g. "etype", id, "efullname"); null when the row
        /// is not cached.
        /// </summary>
        public static object GetBaseInfoCacheKeyValue(string baseType, string typeid, string field) {
            IHashObject row = Galbenia.Windows.Common.XWClientBaseInfoCache.GetRowData(baseType, typeid);
            return row == null ? null : row[field];
        }

        /// <summary>
        /// The full name in the cached base-info row, the field the kind's first letter names
        /// ("atype" "afullname", as the pages read "efullname", "kfullname", ...).
        /// </summary>
        public static object GetBaseInfoCacheKeyValue(string baseType, string typeid) {
            return GetBaseInfoCacheKeyValue(baseType, typeid, baseType.Substring(0, 1) + "fullname");
        }

        /// <summary>
        /// The goods state of a line (pstutas) as the number that pstatus stores: "" 0, 赠品 1,
        /// 加值赠 2, 促销价 3, 满额促销 4 (赠品 is 1 as the stock bills store it, 促销 3 as the
        /// retail checks read it; the two other kinds follow the one of their kind).
        /// </summary>
        public static int BillStateToInt(string pstutas) {
            switch (pstutas ?? string.Empty) {
                case "赠品": return 1;
                case "加值赠": return 2;
                case "促销价": return 3;
                case "满额促销": return 4;
            }
            return 0;
        }

        /// <summary>
        /// The costing mode of a product (its cached base-info row's "costmode"); the weighted
        /// average (0) when the row is not cached.
        /// </summary>
        public static CostModel GetCostModel(string ptypeid) {
            return (CostModel)Convert.ToInt32(GetBaseInfoCacheKeyValue("ptype", ptypeid, "costmode"));
        }

        /// <summary>
        /// The kind of a product (its cached base-info row's "ptypetype", PtypeType); 0 when the row
        /// is not cached.
        /// </summary>
        public static int GetPtypeType(string ptypeid) {
            return Convert.ToInt32(GetBaseInfoCacheKeyValue("ptype", ptypeid, "ptypetype"));
        }
        #endregion

        /// <summary>
        /// Whether a bill row's serial-number menu may open: the row's goods keep serial numbers
        /// ("snmancode" not 0, as RetailHelper.ChangeQty opens the serial window for it); no row, no menu.
        /// </summary>
        public static bool IsEnableSnMenu(IHashObject row) {
            return row != null && row.GetValue<int>("snmancode", 0) != 0;
        }

        /// <summary>
        /// Stops with the message when the condition holds (UIUtils.CheckError under this class's name).
        /// </summary>
        public static void CheckError(bool condition, string message) {
            Galbenia.Windows.Common.UIUtils.CheckError(condition, message);
        }

        /// <summary>
        /// The client's network address, as the server saw it at the start (bill numbers are
        /// reserved per client).
        /// </summary>
        public static string MacAddress {
            get { return ClientMAC; }
        }

        /// <summary>
        /// When the condition holds, puts the focus on the control and stops with the message.
        /// </summary>
        public static void CheckMessageAndForcus(bool condition, string message, System.Windows.Controls.Control control) {
            if (!condition) return;
            if (control != null) control.Focus();
            Galbenia.Windows.Common.UIUtils.CheckError(true, message);
        }

        /// <summary>
        /// Whether the grid has a row holding data at rowIndex (-1: the selected row); when it has
        /// none, a message asks for one unless showMessage is 0 (the page then stops quietly).
        /// </summary>
        public static bool CheckGridRow(this Galbenia.Windows.Controls.DataGrid grid, int rowIndex = -1, int showMessage = 1) {
            int index = rowIndex < 0 ? grid.SelectedRowIndex : rowIndex;
            bool hasRow = index >= 0 && index < grid.RowCount && grid.GetRowData(index) != null;
            if (!hasRow && showMessage != 0) Galbenia.Windows.Common.MessageBox.Show("请先选择一行数据！");
            return hasRow;
        }

        /// <summary>
        /// Stops the page's change with an error while the account set is not activated (the
        /// server's IfValidateAccount, sent in the sysdata cache; unsent, it reads as not activated).
        /// </summary>
        public static void CheckActiveThrowMessage() {
            Galbenia.Windows.Common.UIUtils.CheckError(!SysData.IfValidateAccount, "您的账套没有被激活，不允许保存数据，请确认后重试！");
        }

        /// <summary>
        /// One field of the rows, their values joined by commas (a list of ids for the server).
        /// </summary>
        public static string convertListToString(System.Collections.IList rows, string field) {
            var values = new System.Collections.Generic.List<string>();
            foreach (IHashObject row in rows) values.Add(Convert.ToString(row[field]));
            return string.Join(",", values.ToArray());
        }

        /// <summary>
        /// Whether the two records hold equal values (read as T) under each of the fields.
        /// </summary>
        public static bool CheckValueEqualBetweenHashObject<T>(IHashObject first, IHashObject second, string[] fields) {
            foreach (string field in fields) {
                if (!Equals(first.GetValue<T>(field, default(T)), second.GetValue<T>(field, default(T)))) return false;
            }
            return true;
        }

        /// <summary>
        /// Puts the record typeid into a base information selector: its value, and its text the
        /// record's full name from the base information cache (TypeName "atype" reads "afullname");
        /// an empty typeid clears both.
        /// </summary>
        public static void SetXWSelectorValue(this Galbenia.Windows.Controls.XWSelectorEdit edit, string typeid) {
            string type = edit.TypeName ?? string.Empty;
            string prefix = type.EndsWith("type") ? type.Substring(0, type.Length - 4) : type;
            edit.Value = typeid;
            edit.Text = string.IsNullOrEmpty(typeid) ? string.Empty : Convert.ToString(GetBaseInfoCacheKeyValue(type, typeid, prefix + "fullname"));
        }

        /// <summary>
        /// Whether the text begins with a digit (the account pages' check of a database name), as
        /// the account tray's TrayAppUtilsClient.IsNumber answers.
        /// </summary>
        public static bool IsNumber(string text) {
            return CarpaClient.Tray.TrayAppUtilsClient.IsNumber(text);
        }

        /// <summary>
        /// Whether the name holds a character that a database or account name may not hold, as the
        /// account tray's TrayAppUtilsClient.DCheckInputName answers.
        /// </summary>
        public static bool CheckInputName(string name) {
            return CarpaClient.Tray.TrayAppUtilsClient.DCheckInputName(name);
        }

        /// <summary>
        /// Whether a page is open besides the main page (the check that month-end closing makes
        /// on PageManager.MDIForms before it runs).
        /// </summary>
        public static bool IsCloseAllForm() {
            return PageManager.MDIForms.Length > 1;
        }

        /// <summary>
        /// The account set's current date (the server's CruDate), not the computer's.
        /// </summary>
        public static DateTime GetCruDate() {
            return Convert.ToDateTime(SysData.CruDate);
        }

        /// <summary>
        /// Whether the warehouse keeps its goods by location (1) or not (0), as the server's
        /// BusinessCommService answers.
        /// </summary>
        public static int IsKtypeUseSL(string ktypeid) {
            return new CarpaServer.Other.Proxy.BusinessCommServiceProxy().IsKtypeUseSL(ktypeid);
        }

        /// <summary>
        /// The same answer as a flag: the warehouse keeps its goods by location.
        /// </summary>
        public static bool KTypeUseSL(string ktypeid) {
            return IsKtypeUseSL(ktypeid) == 1;
        }

        /// <summary>
        /// The part of text from start, length characters long, cut at its end: empty past the
        /// end or for null (a scale barcode's fields, a title cut to its room).
        /// </summary>
        public static string Substring(string text, int start, int length)
        {
            if (string.IsNullOrEmpty(text) || start < 0 || start >= text.Length || length <= 0) return string.Empty;
            return text.Substring(start, System.Math.Min(length, text.Length - start));
        }

        /// <summary>
        /// The part of text from start, count characters long, as Substring cuts it.
        /// </summary>
        public static string CopyStr(string text, int start, int count)
        {
            return Substring(text, start, count);
        }

        /// <summary>
        /// Whether the name holds a space (the account pages' third name check).
        /// </summary>
        public static bool IsSpace(string text) {
            return text != null && text.Contains(" ");
        }

        /// <summary>
        /// Whether a code holds digits only (a subject's user code may hold nothing else).
        /// </summary>
        public static bool IsNumOnly(string code)
        {
            foreach (char c in code)
            {
                if (c < '0' || c > '9') return false;
            }
            return true;
        }

        /// <summary>
        /// The text of a base-info delete/check result code, as the server's shared delete
        /// (BaseUtils.DeleteBase, its general branch) states it; codes whose text there depends on
        /// the table or its name, and codes no file gives a text for, give an empty text.
        /// </summary>
        public static string DeleteMessage(int code) {
            switch (code) {
                case -201: return "该基本信息已被删除";
                case -1: return "该记录已经被使用，不能删除";
                case -3: return "父亲ID号不存在";
                case -4: return "系统行不允许删除";
                case -5: return "此记录已使用，不能删除";
                case -7: return "该记录有下级记录，故不能删除";
                case -8: return "此记录已经被使用，不能删除";
                case -9: return "此机构有下级仓库，不能删除";
                case -10: return "此机构有往来单位被使用过，不能删除";
                case -11: return "系统记录，不能删除";
                case -111: return "该类型的科目不能全部删除";
                case -112: return "此记录有对应的科目辅助核算项目的期初数据，不能删除";
                case -118: return "此往来单位作为代销机构对应该的代销单位，不能删除";
                case -130: return "会计凭证中应收/应付款合计使用过的往来单位，不能删除";
                case -133: return "该基本信息在促销处使用过不能删除";
                case -160:
                case -161: return "店账通中使用过该会计科目，不能删除";
                case -162: return "店账通中使用过该商品，不能删除";
                case -163: return "店账通中使用过该往来单位，不能删除";
                case -164: return "店账通中使用过该职员，不能删除";
                case -165: return "店账通中使用过该仓库，不能删除";
                case -170: return "零售计划中使用过该信息，不能删除";
                case -171: return "VIP卡中使用过该信息，不能删除";
                case -172: return "店账通中使用过该信息，不能删除";
                case -173: return "POS店铺分组管理中使用过该信息，不能删除";
                case -174: return "POS收款方式中使用过该信息，不能删除";
                case -175: return "职员信息已在前台POS中使用，不能删除";
                case -181: return "机构付款科目中使用过该会计科目，不能删除";
                default: return string.Empty;
            }
        }

        /// <summary>
        /// The discount a new bill row takes: the bill's default discount (整单折扣) where one is
        /// set (not 0), as ModDefDis puts it on the rows; otherwise the discount given (the tracked
        /// discount, or 1).
        /// </summary>
        public static decimal CheckDefDiscount(VchType vchType, decimal defDiscount, decimal discount) {
            if (defDiscount == 0 || VchTypeHelper.NoDiscountVchTypes(vchType)) return discount;
            return FormatData.FormatDiscount(defDiscount);
        }

        /// <summary>
        /// The production date or expiry (the date list's value) that a scanned barcode of the product
        /// brings into a bill row (GoodsPage.AutoInsQty, BarCodeApplyMode 3; inout 1 inbound, 2 outbound),
        /// asked of the server: found, it is handed to setDate and true is returned.
        /// </summary>
        public static bool AutoInsQty(string ltype, string gtype, string ptypeid, string barcode, Action<DateTime> setDate, int inout) {
            object date = new CarpaServer.Other.Proxy.BusinessCommServiceProxy().AutoInsQty(ltype, gtype, ptypeid, barcode, inout);
            DateTime dt;
            if (date == null || !DateTime.TryParse(date.ToString(), out dt)) return false;
            setDate(dt);
            return true;
        }

        /// <summary>
        /// A number (an audit level, ...) in Chinese numerals: 1 一, 10 十, 12 十二, 25 二十五.
        /// </summary>
        public static string NumberToChinese(int number) {
            const string digits = "零一二三四五六七八九";
            if (number < 0) return "负" + NumberToChinese(-number);
            if (number < 10) return digits[number].ToString();
            if (number < 100) {
                string tens = number / 10 == 1 ? string.Empty : digits[number / 10].ToString();
                return tens + "十" + (number % 10 == 0 ? string.Empty : digits[number % 10].ToString());
            }
            return number.ToString();
        }

        /// <summary>
        /// The value with the binary rounding noise of a double cut off (33.329999999997 reads
        /// 33.33), so that the callers' Math.Floor to DitTotal decimals cuts the real digits.
        /// </summary>
        public static double GettuncDit(double value) {
            return System.Math.Round(value, 10);
        }

        /// <summary>
        /// A single key pressed on the page clicks the panel's visible, enabled button whose text
        /// names that key, as "关闭(C)" names C.
        /// </summary>
        public static void SetSingleShortKey(PanelBase panel, char key) {
            if (panel == null) return;
            string mark = "(" + char.ToUpperInvariant(key) + ")";
            foreach (object item in panel.Items) {
                var button = item as Galbenia.Windows.Controls.Primitives.ButtonBase;
                if (button == null || !button.IsVisible || !button.IsEnabled || button.Text == null) continue;
                if (button.Text.ToUpperInvariant().EndsWith(mark)) {
                    button.DoClick();
                    return;
                }
            }
        }

        /// <summary>
        /// Whether an amount passes what a bill's amount columns allow (1,000,000,000 either way,
        /// the limit the bill pages check their results against).
        /// </summary>
        public static bool CheckInputOverFlow(decimal value) {
            return System.Math.Abs(value) > 1000000000M;
        }

        /// <summary>
        /// The value of field in the cached rows of baseType with the given ids, by id (ids whose
        /// row is not cached are left out).
        /// </summary>
        public static IHashObject GetBaseInfoCacheRecord(string baseType, string typeid, string field) {
            return Galbenia.Windows.Common.XWClientBaseInfoCache.GetRecord(baseType, field, typeid);
        }

        /// <summary>
        /// One field of the cached base-info row as text; empty when the row is not cached.
        /// </summary>
        public static string GetBaseInfoCacheKeyStringValue(string baseType, string typeid, string field) {
            return Convert.ToString(GetBaseInfoCacheKeyValue(baseType, typeid, field)) ?? string.Empty;
        }

        /// <summary>
        /// The cached row of baseType with that id (its key, ptypeid for ptype); null when none is
        /// cached.
        /// </summary>
        public static IHashObject GetBaseInfoCacheByPkey(string baseType, string typeid) {
            return Galbenia.Windows.Common.XWClientBaseInfoCache.GetRowData(baseType, typeid);
        }

        /// <summary>
        /// Puts the rows the server sent into the cache of baseType, each under its key (the
        /// kind's id field, ptypeid for ptype), so that the lookups that follow read them.
        /// </summary>
        public static void InsertLocalData(string baseType, System.Collections.IEnumerable rows) {
            if (rows == null) return;
            string keyField = baseType + "id";
            foreach (IHashObject row in rows) {
                Galbenia.Windows.Common.XWClientBaseInfoCache.UpdateCache(baseType, keyField, row[keyField], row);
            }
        }

        /// <summary>
        /// 设置基础报表表格的Option: written after Common/ReportCommon.SetGridOptions, which the
        /// reports of the same kind call. isHas switches distributing, grouping and collapsing; an
        /// operator without export right (426) or expression right (441) loses those menus.
        /// </summary>
        public static void IniGridOptions(Galbenia.Windows.Controls.XWGrid grid, bool isHas) {
            grid.AllowDistributing = isHas;
            grid.AllowGrouping = isHas;
            grid.AllowCollapse = isHas;
            //导出权限控制
            if (!CarpaClient.Common.LimitUtils.Limit(426, CarpaServer.Common.Proxy.OperatorLimit.Has)) {
                grid.AllowExport = false;
            }
            //表达式权限
            if (!CarpaClient.Common.LimitUtils.Limit(441, CarpaServer.Common.Proxy.OperatorLimit.Has)) {
                grid.AllowExpression = false;
            }
        }

        /// <summary>
        /// Shows why the server refused a step of a promotion's flow (its result code): the text
        /// the server sent with it (@szstring); no file gives the codes' own texts.
        /// </summary>
        public static void ShowFlowMessage(int code, string message) {
            if (!string.IsNullOrEmpty(message)) Galbenia.Windows.Common.MessageBox.Show(message);
        }

        /// <summary>
        /// Moves the grid's selected row one place up (the row above takes its place); the moved
        /// row stays selected. The first row stays where it is.
        /// </summary>
        public static void RowMoveUp(Galbenia.Windows.Controls.DataGrid grid) {
            SwapRows(grid, grid.SelectedRowIndex, grid.SelectedRowIndex - 1);
        }

        /// <summary>
        /// Moves the grid's selected row one place down; the last row stays where it is.
        /// </summary>
        public static void RowMoveDown(Galbenia.Windows.Controls.DataGrid grid) {
            SwapRows(grid, grid.SelectedRowIndex, grid.SelectedRowIndex + 1);
        }

        static void SwapRows(Galbenia.Windows.Controls.DataGrid grid, int from, int to) {
            if (from < 0 || to < 0 || to >= grid.RecordCount) return;
            IHashObject moved = grid.GetRowData(from);
            IHashObject other = grid.GetRowData(to);
            if (moved == null || other == null) return;
            grid.ModifyRowData(to, moved, true);
            grid.ModifyRowData(from, other, true);
            grid.SelectedRowIndex = to;
        }

        /// <summary>
        /// The rows of a list as a list of records.
        /// </summary>
        public static IHashObjectList IListToIHashObjectList(System.Collections.IList rows) {
            var list = new HashObjectList();
            if (rows == null) return list;
            foreach (object row in rows) list.Add((IHashObject)row);
            return list;
        }

        /// <summary>
        /// One row as the barcode printer takes it, as GoodsBillRunner.GetBarcodePrintInfo builds
        /// it: each shown column's value followed by '$' (a blank for an empty value, the first of
        /// several barcodes, a ptypeid_x or ktypeid_x column from the cached goods or warehouse),
        /// then the copies when they are printed, then all of it again joined by '&amp;'.
        /// </summary>
        static string BarcodePrintRow(Galbenia.Windows.Controls.DataGrid grid, IHashObject row, int? copies) {
            string printTemplate = string.Empty;
            foreach (Column col in grid.Columns) {
                if (!col.IsVisible) continue;
                if (col.DataField == "ubarcode") {
                    string barcode = row.GetValue<string>(col.DataField, " ");
                    printTemplate += (Galbenia.Windows.Common.CustomString.Empty(barcode) ? " " : barcode.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries)[0]) + "$";
                    continue;
                }
                if (col.ConfigVisible == true) {
                    if (col.DataField.Contains("ptypeid_"))
                        row[col.DataField] = GetbaseInfoCach("ptype", row.GetValue<string>("ptypeid")).GetValue<string>(col.DataField.Replace("ptypeid_", ""), " ");
                    if (col.DataField.Contains("ktypeid_"))
                        row[col.DataField] = GetbaseInfoCach("ktype", row.GetValue<string>("ktypeid")).GetValue<string>(col.DataField.Replace("ktypeid_", ""), " ");
                }
                string value = row.GetValue<string>(col.DataField, " ");
                printTemplate += (Galbenia.Windows.Common.CustomString.Empty(value) ? " " : value) + "$";
            }
            if (copies.HasValue) printTemplate += copies.Value.ToString() + "$";
            return printTemplate + printTemplate.Replace('$', '&') + "$";
        }

        /// <summary>
        /// The selected row as the barcode printer takes it; with nPrintBarCount above 0 its
        /// quantity rounded up is the number of labels (2.3 prints 3).
        /// </summary>
        public static string GetBarcodePrintStr(Galbenia.Windows.Controls.DataGrid grid, IHashObject row, int nPrintBarCount) {
            if (row == null) return string.Empty;
            int? copies = nPrintBarCount > 0 ? Convert.ToInt32(System.Math.Ceiling(row.GetValue<double>("qty", 0))) : (int?)null;
            return BarcodePrintRow(grid, row, copies);
        }

        /// <summary>
        /// The ticked rows (flag "1", as the barcode page marks its choice) as the barcode printer
        /// takes them, each printed printNum times.
        /// </summary>
        public static string GetBarcodePrintInfo(Galbenia.Windows.Controls.DataGrid grid, int printNum) {
            string printTemplate = string.Empty;
            if (grid.DataSource == null) return printTemplate;
            foreach (IHashObject row in grid.DataSource) {
                if (row != null && row.GetValue<string>("flag", "0") == "1") printTemplate += BarcodePrintRow(grid, row, printNum > 0 ? printNum : (int?)null);
            }
            return printTemplate;
        }

        /// <summary>
        /// The printer's fields for the rows above ("colTitles") and their widths ("colWidths", 255
        /// each as the other barcode pages give them): the shown columns' captions, the copies
        /// under the quantity column's caption when they are printed, then the captions joined by
        /// '&amp;' for the joined value.
        /// </summary>
        public static IHashObject GetBarcodePrintTitles(Galbenia.Windows.Controls.DataGrid grid, int nPrintBarCount) {
            var titles = new System.Collections.Generic.List<string>();
            foreach (Column col in grid.Columns) {
                if (col.IsVisible) titles.Add(col.Caption);
            }
            if (nPrintBarCount > 0) {
                Column qty = grid.Columns["qty"];
                titles.Add(qty == null ? "qty" : qty.Caption);
            }
            titles.Add(string.Join("&", titles.ToArray()) + "&");
            string[] widths = new string[titles.Count];
            for (int i = 0; i < widths.Length; i++) widths[i] = "255";
            IHashObject result = new HashObject();
            result["colTitles"] = titles.ToArray();
            result["colWidths"] = widths;
            return result;
        }

        /// <summary>
        /// Shows why a data operation was refused for a table (the server's @tablename code): no
        /// file names the tables by these codes, so the caller's own text is shown.
        /// </summary>
        public static void ShowReturnMessage(int tablename, string message) {
            Galbenia.Windows.Common.MessageBox.Show(message);
        }
    }

    /// <summary>
    /// The kinds of the client's base-info cache, by the names that AppUtilsClient's cache
    /// lookups take ("ptype", as GetbaseInfoCach's callers name it).
    /// </summary>
    public static class BaseInfoTableType {
        public const string Ptype = "ptype";
    }
}
