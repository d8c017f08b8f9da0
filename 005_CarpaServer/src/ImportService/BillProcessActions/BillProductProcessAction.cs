/*
 * Validates product references on imported bill lines against the product table and returns an
 * error message, or null when the line passes. The main Process looks a product up by user code
 * and optional full name and checks its state. It then runs PermissionCheck and FreeItemProcess
 * with one shared StringBuilder that is emptied between queries, and finally enforces the
 * batch-number rule. Results come back through out parameters, which are set to defaults first, so
 * they keep those defaults on any early error return. A second Process overload resolves a repair
 * product by name or by code, depending on the configuration.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Galbenia.Web.Script;
using CarpaServer.ImportService.BillModel;

namespace CarpaServer.ImportService.BillProcessActions
{
    public static class BillProductProcessAction
    {
        /// <summary>
        /// One free-item value resolved from xw_SelfData: its display name, its user code and the
        /// numeric data type id used to build combined keys.
        /// </summary>
        public class freeItemData
        {
            public string valueName { get; set; }
            public string valueUserCode { get; set; }
            public int BaseItemID { get; set; }
        }

        /// <summary>
        /// Returns null on success, otherwise the message of the first failing check. productID,
        /// freeItemValueID, isCombined and ifSerialNumberControl are filled as the checks proceed.
        /// goodsNumber is trimmed when batch numbers are enabled, so it must then be non-null.
        /// </summary>
        public static string Process(
            string productUserCode,
            string productName,
            string goodsNumber,
            string freeItemValueUserCode,
            out string productID,
            out int freeItemValueID,
            out bool isCombined,
            out bool ifSerialNumberControl,
            DbHelper dbHelper,
            ConfigInfo configInfo,
            bool ifCheckStopBuy)
        {
            freeItemValueID = 0;
            isCombined = false;
            productID = null;
            ifSerialNumberControl = false;
            // When a name is supplied, both code and name must match, and the message says so.
            string notFoundErrorMsg = string.IsNullOrEmpty(productName) ? "商品不存在!" : "商品编号与名称不匹配或商品不存在!";
            if (string.IsNullOrEmpty(productUserCode))
                return "商品编号不能为空!";

            StringBuilder stringBuilder = new StringBuilder(500);
            stringBuilder.AppendFormat(" SELECT deleted, stopbuy, typeid, sonnum, customitemid, customitemname, customitemfrom, ifusegoodsnum, assistantunitid, ifserial");
            stringBuilder.AppendFormat(" FROM dbo.ptype ");
            stringBuilder.AppendFormat(" WHERE UserCode = @UserCode ");
            // The name filter is added only when a name is given; otherwise the code alone
            // decides.
            if (!string.IsNullOrEmpty(productName))
                stringBuilder.AppendFormat(" AND FullName = @FullName ");

            dbHelper.AddParameter("@UserCode", productUserCode);
            if (!string.IsNullOrEmpty(productName))
                dbHelper.AddParameter("@FullName", productName);

            IHashObject row = dbHelper.SelectFirstRow(stringBuilder.ToString());
            if (row == null)
                return notFoundErrorMsg;

            // Products that have children in the product tree cannot be used on a bill line.
            if (row.GetValue<int>("sonnum") != 0)
                return "商品不能为父节点!";

            // A stop on purchasing blocks only when the caller asks for that check; a deleted
            // product always blocks.
            if (row.GetValue<int>("stopbuy") != 0 && ifCheckStopBuy)
                return "商品已经停止采购!";

            if (row.GetValue<int>("deleted") != 0)
                return "商品已经停用!";

            bool ifFreeItemProcess = false;
            // A product uses free items only when the id, name and source are all set; a source of
            // "1" marks a combined free item.
            bool? customitemid = !string.IsNullOrEmpty(row.GetValue<string>("customitemid", string.Empty)) && !string.IsNullOrEmpty(row.GetValue<string>("customitemname", string.Empty)) && !string.IsNullOrEmpty(row.GetValue<string>("customitemfrom", string.Empty)) ? true : false;
            ifFreeItemProcess = customitemid.Value;
            isCombined = row.GetValue<string>("customitemfrom", string.Empty) == "1" ? true : false;
            string freeitemid = row.GetValue<string>("customitemid", string.Empty);

            productID = row.GetValue<string>("typeid", string.Empty);
            if (string.IsNullOrEmpty(productID))
                return "商品信息不合法!";

            ifSerialNumberControl = row.GetValue<bool>("ifserial", false);
            bool ifUseBatchNumberControl = row.GetValue<bool>("ifusegoodsnum", false);
            string assistantunitid = row.GetValue<string>("assistantunitid", string.Empty);
            bool ifHaveAuxUnit = string.IsNullOrEmpty(assistantunitid) || assistantunitid == "0" ? false : true;



            // Empties the shared builder so the permission query starts clean.
            stringBuilder.Length = 0;
            string message = null;
            // User id "00001" skips the permission query entirely.
            if (configInfo.UserID != "00001")
            {
                message = PermissionCheck(stringBuilder, dbHelper, productID, configInfo.UserID);
                if (message != null)
                    return message;
            }
            message = null;
            // Free items are processed only when the configuration enables them and the product
            // has one. Otherwise false is passed, so any supplied free-item code is rejected.
            message = FreeItemProcess(
                    configInfo.isfreeitem ?  ifFreeItemProcess : false,
                stringBuilder, dbHelper, freeItemValueUserCode, isCombined, freeitemid, out freeItemValueID);
            if (message != null) return message;
            // The batch rule applies only when the configuration enables batch numbers. A
            // batch-managed product needs a non-blank number and other products may not have one;
            // this second check does not trim, so a number of only spaces is rejected for them.
            if (configInfo.ifusegoodsnumber)
            {
                if (ifUseBatchNumberControl)
                {//如果商品设置了批号管理
                    if (string.IsNullOrEmpty(goodsNumber.Trim())) return "商品启用了\"批号管理\", 请填写批号!";
                }
                else
                {//如果商品没有设置了批号管理  而且批号不为空
                    if (!string.IsNullOrEmpty(goodsNumber)) return "商品没有启用了\"批号管理\", 不能填写批号!";
                }
            }
            return null;
        }

        /// <summary>
        /// Builds a query that returns re = 0 when the user manages all products (MangerPTypeID
        /// '00000') or holds a flag-1 grant on a type id that prefixes the product's type id. A
        /// grant on a class therefore covers everything under it; e.g. a grant on "00001" covers
        /// "0000100003". Anything else returns re = 1 and the permission error. The query is
        /// appended to the builder, so the caller must empty it first.
        /// </summary>
        private static string PermissionCheck(StringBuilder stringBuilder, DbHelper dbHelper, string productId, string userID)
        {
            stringBuilder.Append(" IF EXISTS( SELECT 1 FROM LoginUser WHERE ETypeId = @UserID AND MangerPTypeID = '00000' ) ");
            stringBuilder.Append(" OR EXISTS( SELECT 1 FROM dbo.ptype_l WHERE etypeid = @UserID AND flag = 1 AND @TypeId LIKE typeid + '%' ) ");
            stringBuilder.Append(" SELECT 0 AS re");
            stringBuilder.Append(" ELSE ");
            stringBuilder.Append(" SELECT 1 AS re");


            dbHelper.AddParameter("@UserID", userID);
            dbHelper.AddParameter("@TypeId", productId);

            IHashObject row = dbHelper.SelectFirstRow(stringBuilder.ToString());
            if (row.GetValue<int>("re") == 1)
                return "当前操作员不具备该商品的权限!";
            return null;
        }

        /// <summary>
        /// Resolves the product's free-item value id into itemId, or 0 when the product has no free
        /// item. A simple free item's code is looked up directly. For a combined one, each part is
        /// resolved and the parts are joined into keys looked up in CustomReferenceValue. Either
        /// way, the item id found must equal the product's own free-item id.
        /// </summary>
        private static string FreeItemProcess(bool ifProcess, StringBuilder stringBuilder, DbHelper dbHelper, string freeItemValueUserCode, bool isCombined, string freeitemid, out int itemId)
        {
            itemId = 0;
            if (ifProcess)
            {
                if (string.IsNullOrEmpty(freeItemValueUserCode))
                    return "商品选择了自由项, 请填写自由项!";
                // '/' is the separator users type, and 'я' is the separator that f_split and the
                // stored combined keys use.
                freeItemValueUserCode = freeItemValueUserCode.Replace('/', 'я');
                stringBuilder.Length = 0;

                if (isCombined)
                {
                    stringBuilder.Append(" SELECT datatypeid, fullname, usercode ");
                    stringBuilder.Append(" FROM xw_SelfData D");
                    stringBuilder.Append(" INNER JOIN f_split(@values, 'я') a ");
                    stringBuilder.Append(" ON a.a = D.UserCode ");

                    dbHelper.AddParameter("@values", freeItemValueUserCode);

                    IHashObjectList list = dbHelper.Select(stringBuilder.ToString());
                    string[] valueUserCodeArray = freeItemValueUserCode.Split(new char[] { 'я' });
                    // The number of matching rows must equal the number of parts typed, or the
                    // value is treated as missing.
                    if (list == null || list.Count != valueUserCodeArray.Length)
                        return "自由项不存在!";

                    Dictionary<string, freeItemData> freeItemValues = new Dictionary<string, freeItemData>();
                    foreach (IHashObject row in list)
                    {
                        string usercode = row.GetValue<string>("usercode", string.Empty);
                        string fullname = row.GetValue<string>("fullname", string.Empty);
                        string datatypeid = row.GetValue<string>("datatypeid", string.Empty);
                        if (string.IsNullOrEmpty(usercode) || string.IsNullOrEmpty(fullname) || string.IsNullOrEmpty(datatypeid))
                            return "自由项不存在!";


                        // Keyed by the lower-cased code, so the typed parts match regardless of
                        // letter case.
                        freeItemValues[usercode.ToLower()] = new freeItemData()
                        {
                            BaseItemID = row.GetValue<int>("datatypeid", 0),
                            valueName = fullname,
                            valueUserCode = usercode
                        };
                    }

                    StringBuilder itemMultIDStringBuilder = new StringBuilder();
                    StringBuilder itemMultValueFullNameStringBuilder = new StringBuilder();
                    // Walks the parts in the order typed, so the built keys keep that order; e.g.
                    // "A/B" with A = (3, Red) and B = (7, Large) gives the ids "3я7" and the names
                    // "RedяLarge".
                    foreach (string value in valueUserCodeArray)
                    {
                        freeItemData rowValue = null;
                        freeItemValues.TryGetValue(value.ToLower(), out rowValue);
                        if (rowValue == null)
                            return "自由项不存在!";

                        if (itemMultIDStringBuilder.Length == 0
                           && itemMultValueFullNameStringBuilder.Length == 0)
                        {
                            itemMultIDStringBuilder.Append(rowValue.BaseItemID);
                            itemMultValueFullNameStringBuilder.Append(rowValue.valueName);
                        }
                        else
                        {
                            itemMultIDStringBuilder.AppendFormat("я{0}", rowValue.BaseItemID);
                            itemMultValueFullNameStringBuilder.AppendFormat("я{0}", rowValue.valueName);
                        }
                    }

                    stringBuilder.Length = 0;
                    stringBuilder.Append(" SELECT id AS valueid, itemsid AS freeitemid ");
                    stringBuilder.Append(" FROM CustomReferenceValue ");
                    stringBuilder.Append(" WHERE Fullname = @itemValueFullNameKey AND ReferenId = @itemIDKey");

                    dbHelper.AddParameter("@itemValueFullNameKey", itemMultValueFullNameStringBuilder.ToString());
                    dbHelper.AddParameter("@itemIDKey", itemMultIDStringBuilder.ToString());
                }
                else
                {
                    // For a simple free item, the value must belong to the product's own free-item
                    // id.
                    stringBuilder.Append(" SELECT _id AS valueid, DataTypeId AS freeitemid ");
                    stringBuilder.Append(" FROM xw_SelfData ");
                    stringBuilder.Append(" WHERE UserCode = @FreeItemValue AND DataTypeId = @FreeItemId");

                    dbHelper.AddParameter("@FreeItemValue", freeItemValueUserCode);
                    dbHelper.AddParameter("@FreeItemId", freeitemid);
                }

                IHashObject freeItemRow = dbHelper.SelectFirstRow(stringBuilder.ToString());
                if (freeItemRow == null || string.IsNullOrEmpty(freeItemRow.GetValue<string>("valueid", string.Empty)))
                    return "自由项不存在!";

                // This also guards the combined path, whose query is not filtered by the product's
                // free item.
                if (freeItemRow.GetValue<string>("freeitemid", string.Empty) != freeitemid)
                    return "所填自由项与商品所选自由项不匹配!";

                itemId = freeItemRow.GetValue<int>("valueid", 0);
            }
            else
            {
                // No free item is expected here, so a supplied code is an error.
                if (!string.IsNullOrEmpty(freeItemValueUserCode))
                    return "该商品没有选择自由项, 不能填写自由项!";

                itemId = 0;
                
            }

            return null;
        }

        /// <summary>
        /// 商品分析[返修]
        /// </summary>
        /// <returns></returns>
        public static string Process(string productNameCode, out string productID, DbHelper dbHelper, ConfigInfo configInfo)
        {
            // Looks up a repair product by full name or by user code, whichever
            // configInfo.BaseInfoKey selects. It returns null with productID set, or an error
            // message. Unlike the main overload, it checks no deleted, stop or permission state.
            productID = null;

            StringBuilder stringBuilder = new StringBuilder(500);
            stringBuilder.AppendFormat(" SELECT typeid, sonnum FROM dbo.ptype");
            switch (configInfo.BaseInfoKey)
            {
                case BaseInfoCheckerKey.ByFullName: stringBuilder.AppendFormat(" WHERE fullname = @value"); break;

                case BaseInfoCheckerKey.ByCode: stringBuilder.AppendFormat(" WHERE UserCode = @value"); break;
            }

            dbHelper.AddParameter("@value", productNameCode);

            IHashObject row = dbHelper.SelectFirstRow(stringBuilder.ToString());
            if (row == null)
                return string.Format("维修商品不存在!");

            // Parent nodes are rejected here as in the main overload.
            if (row.GetValue<int>("sonnum") != 0)
                return string.Format("维修商品不能为父节点!");

            productID = row.GetValue<string>("typeid", string.Empty);
            if (string.IsNullOrEmpty(productID))
                return "维修商品信息不合法!";

            return null;
        }
    }
}
