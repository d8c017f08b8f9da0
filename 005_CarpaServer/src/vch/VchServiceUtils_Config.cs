/*
 * Builds the settings the bill page receives for each voucher type, and supplies operator lists
 * and default operators. SetVchConfig is the entry point: it fills ServerContext keys from user
 * config flags, vchcon column checks and the Get*Config readers, then attaches the operator list
 * from GetOperationInfos. Each Get*Config reader maps the voucher type to one of seven groups and
 * a SysCon order number through GetConfigOrder, then reads that row's Stats flag. Each database
 * helper here creates its own DbHelper and disposes it in a finally block, so these methods share
 * no connection. GetOperationDefaultValue and GetSupplyOpID both scan the list that
 * GetOperationInfos returns.
 */
using System;
using System.Linq;
using CarpaServer;
using Galbenia.Web.Script;
using Galbenia.Web.Ajax;
using System.Web;

namespace CarpaServer.vch
{
    public static class VchServiceUtils_Config
    {
        #region 取获得单据日期列
        /// <summary>
        /// Uses the session value stored under "billdate_" plus the voucher type only when the
        /// syscon option checked here reads "1" and that value is non-null and non-empty. In every
        /// other case it falls back to AppUtils.GetCruDate(), including when the option is set but
        /// the session entry is missing. Example: option "1" with an empty "billdate_45" gives the
        /// current date.
        /// </summary>
        public static string GetBillDate(string vchtype)
        {
            if (AppUtils.CheckUserConfig("syscon", "142", "0") == "1")
            {
                if (HttpContext.Current.Session["billdate_" + vchtype]!=null
                    && !string.IsNullOrEmpty(HttpContext.Current.Session["billdate_" + vchtype].ToString()))
                    return HttpContext.Current.Session["billdate_" + vchtype].ToString();
                else
                    return AppUtils.GetCruDate();
            }
            else
                return AppUtils.GetCruDate();       
        }

        #endregion

        #region 获取单据的配置信息

        /// <summary>
        /// 取向前端单据设置的配置参数
        /// </summary>
        /// <returns></returns>
        public static void SetVchConfig(DbHelper dbHelper, string VchType, ServerContext Context)
        {
            // Writes one key per setting into Context. The print and size readers below each
            // create and dispose their own DbHelper, so one call makes several separate queries.
            Context["EntryQtyAfterCode"] = (AppUtils.CheckUserConfig("syscon", "240", "0")== "1");
            Context["ShowBarCode"] = (AppUtils.CheckUserConfig("syscon", "250", "0") == "1");
            Context["ConPrintAfterSave"] = GetPrintAfterPostConfig(VchType);
            Context["AllowPrintAfterSave"] = GetCanPrintAfterPostConfig(VchType);
            Context["AllowPrintAfterSaveDraft"] = GetCanPrintAfterSaveConfig(VchType);
            // The unique-code check runs once and is reused for two keys. It sets UseUniqueCode,
            // and it gates UseUniqueTracePrice, which is written only for types 45 and 234. For
            // other types that key is left unset rather than set to false.
            bool IsUniqueSetting = VchServiceUtils.CheckIsUniqueSetting(VchType);
            Context["UseUniqueCode"] = IsUniqueSetting;
            if (IsUniqueSetting && (VchType == "45" || VchType == "234"))
                Context["UseUniqueTracePrice"] = VchServiceUtils.UseUniqueTracePrice;
            Context["SizePrintConfig"] = GetSizePrintConfig(VchType); //外层判断配色配码是否打印
            Context["EmptySizeConfig"] = GetNullSizePrintConfig(VchType);  //配码选择页是否可添加无尺寸组
            // The sysdata goodsInputStyle option decides which alternative column layout is
            // probed: "0" checks pack columns and any other value checks double-unit columns. When
            // the probe answers false the layout is DefaultColumn.
            if (AppUtils.CheckUserConfig("sysdata", "goodsInputStyle", "0") == "0")
            {
                Context["goodsInputStyle"] = GetVchCon_UsePackColumn(VchType) ? VchServiceUtils_OperateBill.VchUseColumn.PackColumn : VchServiceUtils_OperateBill.VchUseColumn.DefaultColumn;
            }
            else
            { Context["goodsInputStyle"] = GetVchCon_UseDBUnitColumn(VchType) ? VchServiceUtils_OperateBill.VchUseColumn.DBUnitColumn : VchServiceUtils_OperateBill.VchUseColumn.DefaultColumn; }
            // Type "24" is passed as -1, which GetOperationInfos maps to the OpType=3 list instead
            // of its own case for 24 (OpType=1). A branch ID is passed only for a JM operator on
            // types other than 221, 223 and 234. Otherwise the empty string makes
            // GetOperationInfos return null, so OpTypeItems is null.
            Context["OpTypeItems"] = GetOperationInfos(VchType == "24" ? -1 : int.Parse(VchType), (AppUtils.UserInfo.IsJmOperator && VchType != "221" && VchType!="223" && VchType!="234") ? AppUtils.UserInfo.BranchID: "");
            Context["OpTypeItems2"] =null;
        }
        /// <summary>
        /// Returns true only when the voucher type needs a double unit and vchcon has at least one
        /// row for that type in columns 12 to 15 with display=1 and [self]=1. The SQL answers 1 or
        /// 0, so a single scalar can be compared as text.
        /// </summary>
        private static bool GetVchCon_UseDBUnitColumn(string VchType)
        {
            if (!VchServiceUtils_VchSet.CheckVch_IsNeedDoubleUnit(int.Parse(VchType))) return false;
            DbHelper dbHelper = AppUtils.CreateDbHelper();
            try
            {
                var result = dbHelper.ExecuteScalerSQL(string.Format("if exists (select 1 from vchcon where vchtype={0} and columnno in (12,13,14,15) and display=1 and [self]=1) select 1 else select 0", VchType));
                return result.ToString() == "1";
            }
            finally
            {
                if (dbHelper != null)
                {
                    dbHelper.Dispose();
                }
            }
        }
        /// <summary>
        /// Follows the same pattern as the double-unit probe, gated by CheckVch_IsNeedPack and
        /// testing columns 6 to 8. The type check runs first, so the database is queried only when
        /// packing applies.
        /// </summary>
        private static bool GetVchCon_UsePackColumn(string VchType)
        {
            if (!VchServiceUtils_VchSet.CheckVch_IsNeedPack(int.Parse(VchType))) return false;
            DbHelper dbHelper = AppUtils.CreateDbHelper();
            try
            {
                var result = dbHelper.ExecuteScalerSQL(string.Format("if exists (select 1 from vchcon where vchtype={0} and columnno in (6,7,8) and display=1 and [self]=1) select 1 else select 0", VchType));
                return result.ToString() == "1";
            }
            finally
            {
                if (dbHelper != null)
                {
                    dbHelper.Dispose();
                }
            }
        }
        //配色配码外层判断
        public static bool GetSizePrintConfig(string vchType)
        {
            // Every Get*Config reader has this shape. GetConfigOrder gives the SysCon order for
            // this voucher type and control, and "-1" returns false without a query. Otherwise the
            // row's Stats is read. A missing row is replaced by an empty HashObject, so GetValue
            // falls back to true and an absent row reads as enabled. Example: type "12" is group
            // 5, giving rdoList order "139".
            bool isSet = true;
            string strOrder = "-1";
            strOrder = GetConfigOrder(vchType, "rdoList"); ;
            if (strOrder.Equals("-1"))
                return false;
            // Disposal sits in finally, so the helper is released even when the query or the Stats
            // conversion throws.
            DbHelper dbHelper = AppUtils.CreateDbHelper();
            try
            {
                IHashObject objRecord = dbHelper.SelectFirstRow(string.Format("SELECT [Stats] FROM SysCon WHERE [Order] = {0}", strOrder));
                if (objRecord == null)
                {
                    objRecord = new HashObject();
                }
                isSet = objRecord.GetValue<bool>("stats", true);
            }
            finally
            {
                if (dbHelper != null)
                {
                    dbHelper.Dispose();
                }
            }

            return isSet;
        }
        //312快速打印设置内部配置
        public static bool GetQuickPrintConfig(string vchType)
        {
            // Every group from 1 to 7 defines cboQuickPrint, so only types outside
            // GetConfigOrder's switch return false early. Example: type "4" is group 7, order
            // "230".
            bool isSet = true;
            string strOrder = "-1";
            strOrder = GetConfigOrder(vchType, "cboQuickPrint"); ;
            if (strOrder.Equals("-1"))
                return false;
            DbHelper dbHelper = AppUtils.CreateDbHelper();
            try
            {
                IHashObject objRecord = dbHelper.SelectFirstRow(string.Format("SELECT [Stats] FROM SysCon WHERE [Order] = {0}", strOrder));
                if (objRecord == null)
                {
                    objRecord = new HashObject();
                }
                isSet = objRecord.GetValue<bool>("stats", true);
            }
            finally
            {
                if (dbHelper != null)
                {
                    dbHelper.Dispose();
                }
            }
            return isSet;
        }
        //229打印设置内部配置
        public static bool GetPrintAfterPostConfig(string vchType)
        {
            // Group 5 (types 12 and 100) has no cboPrintAfterPost entry, so those types always get
            // false here and SetVchConfig sends ConPrintAfterSave as false for them. Example: type
            // "6" is group 1, order "206".
            bool isSet = true;
            string strOrder = "-1";
            strOrder = GetConfigOrder(vchType, "cboPrintAfterPost"); ;
            if (strOrder.Equals("-1"))
                return false;
            DbHelper dbHelper = AppUtils.CreateDbHelper();
            try
            {
                IHashObject objRecord = dbHelper.SelectFirstRow(string.Format("SELECT [Stats] FROM SysCon WHERE [Order] = {0}", strOrder));
                if (objRecord == null)
                {
                    objRecord = new HashObject();
                }
                isSet = objRecord.GetValue<bool>("stats", true);
            }
            finally
            {
                if (dbHelper != null)
                {
                    dbHelper.Dispose();
                }
            }
            return isSet;
        }
        //313成本黑名单外显设置内部配置
        public static bool GetPriceTrackConfig(string vchType)
        {
            // Only groups 1, 2 and 4 define cboPriceTrack, so types in groups 3, 5, 6 and 7 return
            // false. Example: type "211" is group 4, order "214".
            bool isSet = true;
            string strOrder = "-1";
            strOrder = GetConfigOrder(vchType, "cboPriceTrack"); ;
            if (strOrder.Equals("-1"))
                return false;
            DbHelper dbHelper = AppUtils.CreateDbHelper();
            try
            {
                IHashObject objRecord = dbHelper.SelectFirstRow(string.Format("SELECT [Stats] FROM SysCon WHERE [Order] = {0}", strOrder));
                if (objRecord == null)
                {
                    objRecord = new HashObject();
                }
                isSet = objRecord.GetValue<bool>("stats", true);
            }
            finally
            {
                if (dbHelper != null)
                {
                    dbHelper.Dispose();
                }
            }
            return isSet;
        }
        //318换单受单据日期影响设置内部配置
        public static bool GetGZSDJRQBXYDQRQXTConfig(string vchType)
        {
            // This setting is defined for all seven groups. Example: type "9" is group 3, order
            // "218".
            bool isSet = true;
            string strOrder = "-1";
            strOrder = GetConfigOrder(vchType, "cboGZSDJRQBXYDQRQXT"); ;
            if (strOrder.Equals("-1"))
                return false;
            DbHelper dbHelper = AppUtils.CreateDbHelper();
            try
            {
                IHashObject objRecord = dbHelper.SelectFirstRow(string.Format("SELECT [Stats] FROM SysCon WHERE [Order] = {0}", strOrder));
                if (objRecord == null)
                {
                    objRecord = new HashObject();
                }
                isSet = objRecord.GetValue<bool>("stats", true);
            }
            finally
            {
                if (dbHelper != null)
                {
                    dbHelper.Dispose();
                }
            }
            return isSet;
        }
        //319过审单据可打印设置内部配置
        public static bool GetCanPrintAfterPostConfig(string vchType)
        {
            // Feeds AllowPrintAfterSave in SetVchConfig. Example: type "125" is group 6, order
            // "228".
            bool isSet = true;
            string strOrder = "-1";
            strOrder = GetConfigOrder(vchType, "cboCanPrintAfterPost"); ;
            if (strOrder.Equals("-1"))
                return false;
            DbHelper dbHelper = AppUtils.CreateDbHelper();
            try
            {
                IHashObject objRecord = dbHelper.SelectFirstRow(string.Format("SELECT [Stats] FROM SysCon WHERE [Order] = {0}", strOrder));
                if (objRecord == null)
                {
                    objRecord = new HashObject();
                }
                isSet = objRecord.GetValue<bool>("stats", true);
            }
            finally
            {
                if (dbHelper != null)
                {
                    dbHelper.Dispose();
                }
            }
            return isSet;
        }
        //单据保存后是否能打印设置内部配置
        public static bool GetCanPrintAfterSaveConfig(string vchType)
        {
            // Feeds AllowPrintAfterSaveDraft in SetVchConfig. Example: type "8" is group 2, order
            // "243", the last cell of that table row.
            bool isSet = true;
            string strOrder = "-1";
            strOrder = GetConfigOrder(vchType, "cboCanPrintAfterSave");
            if (strOrder.Equals("-1"))
                return false;
            DbHelper dbHelper = AppUtils.CreateDbHelper();
            try
            {
                IHashObject objRecord = dbHelper.SelectFirstRow(string.Format("SELECT [Stats] FROM SysCon WHERE [Order] = {0}", strOrder));
                if (objRecord == null)
                {
                    objRecord = new HashObject();
                }
                isSet = objRecord.GetValue<bool>("stats", true);
            }
            finally
            {
                if (dbHelper != null)
                {
                    dbHelper.Dispose();
                }
            }
            return isSet;
        }
        //309允许配码入库设置取值
        public static bool GetNullSizePrintConfig(string vchType)
        {
            // Feeds EmptySizeConfig. Groups 6 and 7 have no cboNullSizePrint entry, so their types
            // return false. Example: type "34" is group 1, order "130".
            bool isSet = true;
            string strOrder = "-1";
            strOrder = GetConfigOrder(vchType, "cboNullSizePrint"); ;
            if (strOrder.Equals("-1"))
                return false;
            DbHelper dbHelper = AppUtils.CreateDbHelper();
            try
            {
                IHashObject objRecord = dbHelper.SelectFirstRow(string.Format("SELECT [Stats] FROM SysCon WHERE [Order] = {0}", strOrder));
                if (objRecord == null)
                {
                    objRecord = new HashObject();
                }
                isSet = objRecord.GetValue<bool>("stats", true);
            }
            finally
            {
                if (dbHelper != null)
                {
                    dbHelper.Dispose();
                }
            }
            return isSet;

        }
        //根据单据确定取值
        private static string GetConfigOrder(string vchType, string controlName)
        {
            // Maps the voucher type string to a group number from 1 to 7, and types not listed
            // keep 0. Matching is on the exact string, so a value such as " 6" falls to the
            // default.
            int nSetOrder = 0;
            switch (vchType)
            {
                case "6":
                case "7":
                case "34":
                    nSetOrder = 1;
                    break;
                case "8":
                case "11":
                case "24":
                case "45":
                    nSetOrder = 2;
                    break;
                case "12":
                case "100":
                    nSetOrder = 5;
                    break;
                case "9":
                case "14":
                case "16":
                case "17":
                case "21":
                case "57":
                case "126":
                case "139":
                case "150":
                case "251":
                case "252":
                case "70":
                    nSetOrder = 3;
                    break;
                case "211":
                case "212":
                case "218":
                case "221":
                case "222":
                case "223":
                case "224":
                case "232":
                case "234":
                case "230":
                    nSetOrder = 4;
                    break;
                case "125":
                case "35":
                case "36":
                case "93":
                case "77":
                case "78":
                case "84":
                case "85":
                    nSetOrder = 6;
                    break;
                case "4":
                case "66":
                case "253":
                case "115":
                case "116":
                case "128":
                case "129":
                    nSetOrder = 7;
                    break;
                default:
                    break;
            }
            // Group 0 (an unmapped type) returns "-1", which every caller reads as no setting and
            // answers with false.
            if (nSetOrder < 1 || nSetOrder > 7)
                return "-1";
            // The table has seven rows, one per group in order, and each row maps the eight
            // control names to a SysCon order string. A "-1" cell marks a control with no setting
            // for that group. Row nSetOrder-1 is read, so the rows must stay in group order. The
            // table is rebuilt on every call.
            IHashObjectList obj = new HashObjectList
            { //rdoList cboQuickPrint cboPrintAfterPost cboPriceTrack  cboGZSDJRQBXYDQRQXT cboCanPrintAfterPost cboNullSizePrint 
                new HashObject(new[] {"rdoList", "cboQuickPrint", "cboPrintAfterPost", "cboPriceTrack", "cboGZSDJRQBXYDQRQXT", 
                    "cboCanPrintAfterPost", "cboNullSizePrint","cboCanPrintAfterSave"}, 
                 new object[]{"135","201","206","211","216","221","130","242"}),
                new HashObject(new[] {"rdoList", "cboQuickPrint", "cboPrintAfterPost", "cboPriceTrack", "cboGZSDJRQBXYDQRQXT", 
                    "cboCanPrintAfterPost", "cboNullSizePrint","cboCanPrintAfterSave"}, 
                 new object[]{"136","202","207","212","217","222","131","243"}),
                new HashObject(new[] {"rdoList", "cboQuickPrint", "cboPrintAfterPost", "cboPriceTrack", "cboGZSDJRQBXYDQRQXT", 
                    "cboCanPrintAfterPost", "cboNullSizePrint","cboCanPrintAfterSave"}, 
                 new object[]{"137","203","208","-1","218","223","132","245"}),
                new HashObject(new[] {"rdoList", "cboQuickPrint", "cboPrintAfterPost", "cboPriceTrack", "cboGZSDJRQBXYDQRQXT", 
                    "cboCanPrintAfterPost", "cboNullSizePrint","cboCanPrintAfterSave"}, 
                 new object[]{"138","204","209","214","219","224","133","248"}),
                new HashObject(new[] {"rdoList", "cboQuickPrint", "cboPrintAfterPost", "cboPriceTrack", "cboGZSDJRQBXYDQRQXT", 
                    "cboCanPrintAfterPost", "cboNullSizePrint","cboCanPrintAfterSave"}, 
                 new object[]{"139","205","-1","-1","220","225","134","244"}),
                new HashObject(new[] {"rdoList", "cboQuickPrint", "cboPrintAfterPost", "cboPriceTrack", "cboGZSDJRQBXYDQRQXT", 
                    "cboCanPrintAfterPost", "cboNullSizePrint","cboCanPrintAfterSave"}, 
                 new object[]{"-1","226","227","-1","229","228","-1","247"}),
                 new HashObject(new[] {"rdoList", "cboQuickPrint", "cboPrintAfterPost", "cboPriceTrack", "cboGZSDJRQBXYDQRQXT", 
                    "cboCanPrintAfterPost", "cboNullSizePrint","cboCanPrintAfterSave"}, 
                 new object[]{"-1","230","231","-1","232","233","-1","246"}),
                
            };
            // An unknown controlName also yields "-1" through the GetValue default. Example: type
            // "45" with "cboPrintAfterPost" gives group 2, row index 1, result "207".
            return obj[nSetOrder - 1].GetValue<string>(controlName, "-1");
        }
        #endregion

        #region 获取操作员

        /// <summary>
        /// 获取默认操作员
        /// </summary>
        /// <param name="dbHelper"></param>
        /// <param name="vchtype">单据类型</param>
        /// <param name="branchid"></param>
        /// <returns></returns>
        public static int GetOperationDefaultValue(DbHelper dbHelper, int vchtype, string branchid)
        {

            // Returns the opid of the first operator flagged isdefault, in the opid order the
            // query sorts by. It returns 0 when there is no list or no flagged row.
            int opid = 0;  //默认为0
            IHashObjectList objOper = GetOperationInfos(vchtype, branchid);
            if (objOper != null)
            {
                foreach (HashObject dr in objOper)
                {
                    if (dr.GetValue<bool>("isdefault"))
                    {
                        opid = dr.GetValue<int>("opid");
                        break;
                    }
                }
            }
            return opid;
        }

        /// <summary>
        /// 使采购类单据能带出供应商上一次的操作员
        /// </summary>
        public static int GetSupplyOpID(DbHelper dbHelper, int vchtype, string branchid)
        {
            // Only types 11, 24, 34, 222 and 232 continue; every other type returns 0 before any
            // query.
            switch (vchtype)
            {
                case 11:
                case 24:
                case 34:
                case 222:
                case 232:
                    break;
                default:
                    return 0;
            }
            IHashObjectList objOper = GetOperationInfos(vchtype, branchid);
            if (objOper == null) return 0;
            int opid = 0;
            // Picks the first operator whose syscode is "BH" in opid order, or 0 when none
            // matches. Here type 24 arrives as 24, so it queries the OpType=1 list, unlike
            // SetVchConfig, which passes -1 for "24".
            foreach (HashObject dr in objOper)
            {
                if (dr.GetValue<string>("syscode") == "BH")
                {
                    opid = dr.GetValue<int>("opid");
                    break;
                }
            }
            return opid;

        }

        /// <summary>
        /// 获取操作员的列表
        /// </summary>
        /// <param name="vchtype">单据类型</param>
        /// <param name="branchid"></param>
        /// <returns></returns>
        public static IHashObjectList GetOperationInfos(int vchtype, string branchid)
        {
            string sql = "";
            // Without a branch ID no list is built, and callers get null just as for an empty
            // result.
            if (string.IsNullOrEmpty(branchid)) return null;  //如果没有branchid


            // Each supported voucher type selects one OpType from 1 to 5, and every query excludes
            // deleted rows. -1 is the value SetVchConfig passes for type 24. Any other type leaves
            // sql empty and returns null.
            switch (vchtype)
            {
                case 8:
                case 11:
                case 24:
                case 211:
                case 212:
                case 218:
                case 221:
                case 222:
                case 232:
                    sql = "select * from OperationInfo where OpType=1 and IsDel=0 ";  //1采购员
                    break;
                case 7:
                case 34:
                    sql = "select * from OperationInfo where OpType=2 and IsDel=0";  //2进货员
                    break;
                case -1:
                case 6:
                case 45:
                case 223:
                case 224:
                case 234:
                    sql = "select * from OperationInfo where OpType=3 and IsDel=0";  //3销售员
                    break;
                case 251:
                    sql = "select * from OperationInfo where OpType=4 and IsDel=0";
                    break;
                case 252:
                    sql = "select * from OperationInfo where OpType=5 and IsDel=0";
                    break;
                default:
                    break;
            }

            if (string.IsNullOrEmpty(sql)) return null;

            // Types 223, 224 and 234, and any branch whose first five characters are not "00004",
            // get operators whose branchid starts with "00001". Otherwise the list holds operators
            // with an empty branch plus those of exactly this branch, with quotes doubled before
            // the ID is embedded. Example: branch "0000400012" for type 6 appends "(branchid='' or
            // branchid='0000400012')".
            if (vchtype == 234 || 
                vchtype == 224 ||
                vchtype == 223 ||
                branchid.Substring(0, 5) != "00004")
                sql += " and branchid like '00001%' order by opid";
            else
                sql += string.Format(" and (branchid='' or branchid='{0}') order by opid", branchid.Replace("'", "''"));
            DbHelper dbHelper = AppUtils.CreateDbHelper();
            try
            {
                IHashObjectList objOper = dbHelper.Select(sql);
                // An empty result is turned into null, so callers need only a null check.
                if (objOper.Count == 0) return null;
                return objOper;
            }
            finally
            {
                if (dbHelper != null)
                {
                    dbHelper.Dispose();
                }

            }
        }



        #endregion
    }
}
