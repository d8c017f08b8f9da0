/*
 * Applies the current user's rights to a bill screen. The bill type is mapped to a menu module
 * through WebMenu, the module's actions are read from actionlist, and flags are written into the
 * ServerContext. Grid column definitions stored in the context are also changed: they are made
 * read-only, or their text is masked. Permissive defaults are written first, and only later are
 * they narrowed by each action the user lacks. So a caller must have placed the grid field lists
 * in the context (InfoGridField, InfoGridField2) before SetVchLimit runs for the column rules to
 * take effect. Column matching everywhere wraps a field name in commas and searches a
 * comma-delimited list.
 */
using System;
using Galbenia.Web.Script;
using System.Data;
using Aspose.Excel;
using Galbenia.Web.Ajax;
using Galbenia.Web;

namespace CarpaServer.vch
{
    public static class VchServiceUtils_Limit
    {
        #region 单据字段权限控制

        /// <summary>
        /// Each name is wrapped in commas so that a lookup of ",name," matches whole names only.
        /// </summary>
        private static string _ReadOnlyField = ",colorname,unit1,unitrate,unit2,qtysum2,unitmark,unit2qty,total,retailprice,retailtotal,vipdiscount,taxtotal,taxprice,";

        /// <summary>
        /// 设置只读字段
        /// </summary>
        public static void SetVchReadOnlyField(DbHelper dbHelper,string VchType, IHashObjectList lstGridField, string ReadOnlyField)
        {
            // A null or empty argument falls back to the default list. A caller-supplied list
            // needs a leading and trailing comma, or its first and last names never match.
            string _ReadOnlyFields = string.IsNullOrEmpty(ReadOnlyField) ? _ReadOnlyField : ReadOnlyField;
            if (lstGridField == null || lstGridField.Count == 0)
                return;
            foreach (IHashObject _ihoGridField in lstGridField)
            {
                string _FieldName = _ihoGridField.GetValue<string>("datafield");
                // Example: the field "retailprice" matches ",retailprice," and becomes read-only,
                // while "price" does not, because ",price," is not in the default list.
                if (_ReadOnlyFields.IndexOf("," + _FieldName + ",") < 0)
                    continue;
                _ihoGridField["readonly"] = 1;
            }
        }
        #endregion

        #region 权限控制
        /// <summary>
        /// 设置单据是否控制权限，是否可打印等
        /// </summary>
        /// <param name="dbHelper"></param>
        /// <param name="VchType"></param>
        /// <param name="Context"></param>
        public static void SetVchLimit(DbHelper dbHelper, string VchType, ServerContext Context)
        {
            string ModuleId = GetModuleIdFromVchType(dbHelper, VchType);
            IHashObjectList lstModuleAction = GetModuleActionList(dbHelper, ModuleId);

            // These defaults are written before the limit check, so bill types that skip checking
            // keep all of them.
            Context["CanPrint"] = true;
            Context["QuickPrint"] = VchServiceUtils_Config.GetQuickPrintConfig(VchType);
            Context["CanExportExcel"] = UserLimit.QJQX_DCDEXCEL;
            Context["CanEdit"] = true;
            Context["CanAccount"] = true;
            Context["CanSaveDraft"] = true;
            Context["CanAccountSubject"] = true;
            //是否可打印条码
            Context["CanPrintBarCode"] = UserLimit.QJQX_DJTMDYQX;
            //是否显示进货成本列
            Context["CanCostPrice"] = true;
            //修改成交流水记录
            Context["LSSJLimit"] = AppUtils.UserInfo.CheckLimit("1201", "LSSJ1");
            //刷新价格
            Context["CanRefreshPrice"] = UserLimit.QJQX_DJSJ;
            // Convert.ToInt32 throws on a non-numeric VchType. CheckVch_IsCheckLimit returns false
            // only for types 224, 230 and 232, which leave with the defaults above.
            if (!VchServiceUtils_VchSet.CheckVch_IsCheckLimit(Convert.ToInt32(VchType)))
                return;
            // Lacking the "000" view right raises a plain Exception, not a BillCheckException.
            if (!AppUtils.UserInfo.CheckLimit(ModuleId, "000")) //查看
                throw new Exception("当前单据没有权限，不能继续操作！");
            // Actions are handled in the order the query returns them. Codes 013, 067 and 081 all
            // write CanSaveDraft, so the last of them in that order decides the flag.
            foreach (IHashObject _ihoAction in lstModuleAction)
            {
                string ActionId = _ihoAction.GetValue<string>("actionid");
                switch (ActionId)
                {
                    case "005"://打印预览权限
                        Context["CanPrint"] = AppUtils.UserInfo.CheckLimit(ModuleId, ActionId);
                        break;
                    case "006"://修改权限
                        Context["CanEdit"] = AppUtils.UserInfo.CheckLimit(ModuleId, ActionId);
                        break;
                    case "007":
                        Context["CanAccount"] = AppUtils.UserInfo.CheckLimit(ModuleId, ActionId);
                        break;
                    case "008":
                        Context["CanAccountSubject"] = AppUtils.UserInfo.CheckLimit(ModuleId, ActionId);
                        break;
                    case "013":
                        Context["CanSaveDraft"] = AppUtils.UserInfo.CheckLimit(ModuleId, ActionId);
                        break;
                    case "065": //可修改成交价
                        break;
                    case "067":
                    case "081":
                        Context["CanSaveDraft"] = AppUtils.UserInfo.CheckLimit(ModuleId, ActionId);
                        break;
                    case "009"://修改采购价格
                    case "053"://产品进货单
                        // A denied price right makes the price columns of the main grid read-only;
                        // the gift grid InfoGridField2 is handled the same way under 051 and 052.
                        if (!AppUtils.UserInfo.CheckLimit(ModuleId, ActionId))  
                            SetPriceDiscountField(Context, "InfoGridField", _PrictField);
                        break;

                    case "010"://修改采购折扣
                    case "054"://产品进货单

                        if (!AppUtils.UserInfo.CheckLimit(ModuleId, ActionId)) 
                            SetPriceDiscountField(Context, "InfoGridField", _DiscountField);
                        break;
                    case "157": // 单价修改
                    case "159":
                        // CanSelectPrice and CanSelectDiscount are only set when the module lists
                        // one of these actions; otherwise they never appear in the context.
                        Context["CanSelectPrice"] = AppUtils.UserInfo.CheckLimit(ModuleId, ActionId);
                        break;
                    case "158": // 折扣修改
                    case "160":
                        Context["CanSelectDiscount"] = AppUtils.UserInfo.CheckLimit(ModuleId, ActionId);
                        break;
                    case "011"://修改产品总金额
                    case "073"://销售代销单
                        if (!AppUtils.UserInfo.CheckLimit(ModuleId, ActionId))
                        {
                            // A denied amount right both clears CanCostPrice and masks the cost
                            // columns of the main grid.
                            Context["CanCostPrice"] = false;
                            SetCostField(Context);
                        }
                        break;
                    case "051"://修改赠品采购价格
                        if (!AppUtils.UserInfo.CheckLimit(ModuleId, ActionId))
                            SetPriceDiscountField(Context, "InfoGridField2", _PrictField);
                        break;
                    case "052"://修改赠品采购折扣
                        if (!AppUtils.UserInfo.CheckLimit(ModuleId, ActionId))
                            SetPriceDiscountField(Context, "InfoGridField2", _DiscountField);
                        break;
                    case "064"://修改验货数量
                        if (!AppUtils.UserInfo.CheckLimit(ModuleId, ActionId))
                            SetAcceptField(Context, "InfoGridField", _AcceptField);
                        break;
                    default:
                        break;
                }
            }


        }

        /// <summary>
        /// These are the cost and amount columns that SetCostField masks.
        /// </summary>
        private static string _CostField = ",price,total,discountprice,discount,discounttotal,bargaintotal,taxtotal,taxprice,tax_total,";

        public static void SetCostField(ServerContext Context)
        {
            IHashObjectList lstGridField = (IHashObjectList)Context["InfoGridField"];
            if (lstGridField == null || lstGridField.Count == 0)
                return;
            foreach (IHashObject _ihoGridField in lstGridField)
            {
                if (_CostField.IndexOf("," + _ihoGridField.GetValue<string>("datafield") + ",") < 0)
                    continue;
                // The column keeps its value and editability; only its displayed text is replaced
                // by "****".
                _ihoGridField["replacetext"] = "****";
            }
        }
        private static string _PrictField = ",price,discountprice,discounttotal,";
        private static string _DiscountField = ",discount,discountprice,discounttotal,";
        private static string _AcceptField = ",acceptqty,";
        /// <summary>
        /// Marks as read-only each column of the named grid whose datafield, wrapped in commas,
        /// appears in strSetField; a missing or empty grid list is left alone.
        /// </summary>
        private static void SetPriceDiscountField(ServerContext Context, string strGridFieldKey, string strSetField)
        {
            IHashObjectList lstGridField = (IHashObjectList)Context[strGridFieldKey];
            if (lstGridField == null || lstGridField.Count == 0)
                return;
            foreach (IHashObject _ihoGridField in lstGridField)
            {
                if (strSetField.IndexOf("," + _ihoGridField.GetValue<string>("datafield") + ",") < 0)
                    continue;
                _ihoGridField["readonly"] = 1;
            }
        }

        /// <summary>
        /// Same matching as SetPriceDiscountField; it is used with _AcceptField to lock the
        /// acceptqty column.
        /// </summary>
        private static void SetAcceptField(ServerContext Context, string strGridFieldKey, string strSetField)
        {
            IHashObjectList lstGridField = (IHashObjectList)Context[strGridFieldKey];
            if (lstGridField == null || lstGridField.Count == 0)
                return;
            foreach (IHashObject _ihoGridField in lstGridField)
            {
                if (strSetField.IndexOf("," + _ihoGridField.GetValue<string>("datafield") + ",") < 0)
                    continue;
                _ihoGridField["readonly"] = 1;
            }
        }

        /// <summary>
        /// 验证权限
        /// </summary> 
        public static bool CheckVchLimit(DbHelper dbHelper, string VchType, string ActionId)
        {
            // A bill type with no menu module, or a non-numeric one, is reported as not allowed
            // without asking the user rights.
            string ModuleId = GetModuleIdFromVchType(dbHelper, VchType);
            if (string.IsNullOrEmpty(ModuleId))
                return false;
            return AppUtils.UserInfo.CheckLimit(ModuleId, ActionId);
        }
        private static IHashObjectList GetModuleActionList(DbHelper dbHelper, string ModuleListId)
        {
            string _Sql = @"select * from actionlist where moduleid='{0}'";
            // Single quotes in the id are doubled so it stays inside the SQL string literal; a
            // null id becomes ''.
            return dbHelper.Select(string.Format(_Sql, (ModuleListId ?? "").Replace("'", "''")));
        }
        public static string GetModuleIdFromVchType(DbHelper dbHelper, string VchType)
        {
            int _VchType;
            // Only a value that parses as an int is put into the SQL text; anything else returns
            // "" without a query.
            if (!int.TryParse(VchType, out _VchType))
                return "";
            string _Sql = "Select ModuleId From WebMenu Where VchType = " + _VchType + " ";
            System.Data.DataTable dt = dbHelper.ExecuteSQL(_Sql);

            if (dt.Rows.Count == 0)
                return "";
            // Only the first row's first column is used, so if several menu rows share a bill
            // type, the first one returned wins; no row gives "".
            return dt.Rows[0][0].ToString();
        }
        #endregion
    }
}
