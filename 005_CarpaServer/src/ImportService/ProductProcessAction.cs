/*
 * Checks the product columns of one import row held in SorData, returning null when they pass or
 * the first error message otherwise. Process finds the product in dbo.ptype by user code, adding
 * the full name to the lookup when one is given. It then applies the parent-node, permission, free
 * item, goods number and optional quantity checks in that order, stopping at the first failure.
 * Along the way it writes derived values back into the row: the product ID, the free item value ID
 * and combined flag, a normalised goods number, the floating-unit flag and, when quantities are
 * checked, the floating-unit quantity.
 */
using Galbenia.Web.Script;
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;

namespace CarpaServer.ImportService
{
    /// <summary>
    /// 处理导入商品信息 
    /// </summary>
    public class ProductProcessAction : ProcessActionBase
    {
        /// <summary>
        /// Ctor. 
        /// </summary>
        public ProductProcessAction(ConnectData conn, string userID, IHashObject configData)
        {
            ConfigData = configData;
            ConnectionData = conn;
            UserID = userID;
        }

        /// <summary>
        /// Process
        /// </summary>
        public override string Process()
        {
            // One helper serves every query below, including those in the private checks, and it
            // is disposed when Process returns, early returns included.
            using (var dbHelper = ImportUtils.CreateDbHelper(ConnectionData))
            {
                // 检查商品料号字段值
                string productUserCode = SorData.GetValue(KeyData.ProductUserCodeKey, string.Empty) ?? string.Empty;

                // 检查商品全名字段值
                string productFullName = SorData.GetValue(KeyData.ProductFullNameKey, string.Empty) ?? string.Empty;

                // The message is chosen before the lookup. Without a full name only existence can
                // fail; with one, the code and name pair may also fail to match.
                string productNotFountErrStr = string.IsNullOrEmpty(productFullName)
                    ? "商品不存在!"
                    : "商品编号与名称不匹配或商品不存在!";
                if (string.IsNullOrEmpty(productUserCode)) return "商品编号不能为空!";   //注意return

                var str = new StringBuilder(500);
                str.AppendFormat(" SELECT deleted,stopbuy, typeid, sonnum, customitemid, customitemname, customitemfrom, ifusegoodsnum, assistantunitid,ifserial");
                str.AppendFormat(" FROM dbo.ptype ");
                str.AppendFormat(" WHERE UserCode = @UserCode");
                // 如果选填了商品全名字段不为空
                if (!string.IsNullOrEmpty(productFullName)) str.AppendFormat(" AND FullName = @FullName ");

                // The FullName condition and its parameter are both added only when a full name
                // was given, so the SQL text and the parameters stay in step.
                dbHelper.AddParameter("@UserCode", productUserCode);
                if (!string.IsNullOrEmpty(productFullName)) dbHelper.AddParameter("@FullName", productFullName);

                IHashObject rs = dbHelper.SelectFirstRow(str.ToString());

                // 检查用编码与名称能否匹配出商品
                if (rs == null) return productNotFountErrStr;

                //检查是否是父节点
                if (rs.GetValue<int>("sonnum") != 0) return "商品不能为父节点!";

                //检查是否有自由项
                bool hasFreeItem = (!(
                    !string.IsNullOrEmpty(rs.GetValue("customitemid", string.Empty))
                    && !string.IsNullOrEmpty(rs.GetValue("customitemname", string.Empty))
                    && !string.IsNullOrEmpty(rs.GetValue("customitemfrom", string.Empty)))) ? false : true;
                //自由项是否组合
                bool isCombined = (rs.GetValue("customitemfrom", string.Empty) == "1") ? true : false;
                //自由项ID
                string freeitemid = rs.GetValue("customitemid", string.Empty);

                //typeid
                string typeid = rs.GetValue("typeid", string.Empty);
                // A matched product with an empty typeid is rejected, because the ID is needed for
                // the row and for the later queries.
                if (string.IsNullOrEmpty(typeid)) return "商品信息不合法!";

                //检查商品是否启用批号管理
                bool ifUsegoodsNum = rs.GetValue("ifusegoodsnum", false);

                //检查商品是否存在浮动单位
                string textAssistantUnitid = rs.GetValue("assistantunitid", string.Empty);
                // A floating unit exists only when assistantunitid is neither empty nor "0"; a
                // value of "0" therefore gives false.
                bool hasFloatUnit = (!string.IsNullOrEmpty(textAssistantUnitid) && !textAssistantUnitid.Equals("0"))
                                    ? true
                                    : false;
                // The product ID is stored before the later checks, so it stays in the row even
                // when one of them fails.
                SorData.Add(KeyData.ProductIDKey, typeid);      //! 放入商品ID

                // Empties the builder so PermissionCheck can reuse it for its own query.
                str.Length = 0;

                // The permission check is skipped when UserID equals "00001"; any other operator
                // must pass PermissionCheck.
                string msg = null;

                // 计算商品操作权限
                if (this.UserID != "00001")
                {
                    // 操作员权限 就在此处使用
                    msg = this.PermissionCheck(str, dbHelper, typeid, rs);
                    if (msg != null) return msg;
                }

                // Free items are processed only when the configuration enables them and the
                // product has customitemid, customitemname and customitemfrom all filled.
                // Otherwise any filled free item value is rejected.
                msg = null;

                // 自由项处理
                msg = FreeItemProcessCode(ConfigData.GetValue(ConfigKeyData.IsFreeItemEnable, false) ? hasFreeItem : false,
                    isCombined, freeitemid, dbHelper);

                if (msg != null) return msg;

                // Goods number rules are enforced only when the configuration enables them and the
                // product uses goods numbers; otherwise the value must be blank.
                msg = null;
                // 批号处理 
                msg = GoodsNumberProcess(ConfigData.GetValue(ConfigKeyData.IsGoodsNumberEnabled, false) ? ifUsegoodsNum : false);

                if (msg != null) return msg;

                // 存有浮动单位
                SorData.Add(ConfigKeyData.HasFloatUnit, hasFloatUnit);

                // 数量导入否
                if (!SorData.GetValue<bool>(ConfigKeyData.IfQtyCheckNeed, false)) return null;

                // This point is reached only when the row set IfQtyCheckNeed true. ImportInitLent
                // sets it false, so its rows stop before this point.
                msg = null;
                // 单位与单位数量的检查
                msg = QtyCheck(hasFloatUnit, dbHelper, typeid, hasFloatUnit ? Convert.ToInt32(textAssistantUnitid) : 0);
                if (msg != null) return msg;
            }

            return null;
        }

        /// <summary>
        /// 单位与单位检查
        /// </summary>
        /// <param name="hasFloatUnit">是否有浮动单位</param>
        /// <param name="dbHelper"></param>
        /// <param name="typeID"></param>
        /// <param name="unitID"></param>
        /// <returns></returns>
        private string QtyCheck(bool hasFloatUnit, DbHelper dbHelper, string typeID, int unitID)
        {
            // A missing base quantity and a non-positive one give different messages; either one
            // ends the check.
            if (string.IsNullOrEmpty(SorData.GetValue(KeyData.BaseUnitKey, string.Empty))) return "请填写基本单位数量!";   //注意Return

            decimal baseUnit = SorData.GetValue<decimal>(KeyData.BaseUnitKey, 0); //基本单位
            // 检查基本单位数量是否小于等于零
            if (baseUnit <= 0) return "基本单位数量必须大于零!";           //注意Return

            #region 当选择浮动单位后无浮动单位数,自动从 PType_Units_Ext 中取商品的换算系数算出浮动单位数. 

            // A blank floating quantity is derived as the base quantity divided by the unit rate.
            // For example, base 12 with rate 6 gives 2, and with no rate row the default rate 1
            // gives 12.
            if (hasFloatUnit)
            {
                decimal floatUnit = 0;

                // 如果浮动单位数量为空...
                if (string.IsNullOrEmpty(SorData.GetValue(KeyData.FloatUnitKey, string.Empty)))
                {
                    dbHelper.AddParameter("@PtypeId", typeID);
                    dbHelper.AddParameter("@UnitID", unitID);
                    IHashObject hoUnitInfo = dbHelper.SelectFirstRow("SELECT rate FROM dbo.PType_Units_Ext WHERE PtypeID = @PtypeId AND UnitsId = @UnitID");

                    decimal unitRate = hoUnitInfo != null ? hoUnitInfo.GetValue("rate", 1.0M) : 1.0M;
                    floatUnit = baseUnit / unitRate;

                    // The key is removed before it is added, so it ends up holding the computed
                    // decimal instead of the blank value.
                    SorData.Remove(KeyData.FloatUnitKey);
                    SorData.Add(KeyData.FloatUnitKey, floatUnit);
                }
                else
                {
                    floatUnit = SorData.GetValue<decimal>(KeyData.FloatUnitKey, 0);
                    if (floatUnit < 0) return "浮动单位数量不能小于0!";
                }
            }
            else
            {
                // Without a floating unit, any floating quantity is an error, and a blank one is
                // replaced by 0.
                if (!string.IsNullOrEmpty(SorData.GetValue(KeyData.FloatUnitKey, string.Empty))) return "商品没有浮动单位, 不能填写浮动单位数量!";
                SorData.Remove(KeyData.FloatUnitKey);
                SorData.Add(KeyData.FloatUnitKey, 0M);
            }

            #endregion

            return null;
        }

        /// <summary>
        /// 权限检查
        /// </summary>
        /// <param name="stringBuilder"></param>
        /// <param name="dbHelper"></param>
        /// <param name="typeId"></param>
        private string PermissionCheck(StringBuilder stringBuilder, DbHelper dbHelper, string typeId, IHashObject rs)
        {
            // The query returns re 0 when the user has a LoginUser row with MangerPTypeID '00000',
            // or a ptype_l row with flag 1 whose typeid is a prefix of the product's; otherwise it
            // returns 1. For example, typeid "0001" grants "000100002".
            stringBuilder.Append(" IF EXISTS( SELECT 1 FROM LoginUser WHERE ETypeId = @UserID AND MangerPTypeID = '00000' ) ");
            stringBuilder.Append(" OR EXISTS( SELECT 1 FROM dbo.ptype_l WHERE etypeid = @UserID AND flag = 1 AND @TypeId LIKE typeid + '%' ) ");
            stringBuilder.Append(" SELECT 0 AS re");
            stringBuilder.Append(" ELSE ");
            stringBuilder.Append(" SELECT 1 AS re");

            dbHelper.AddParameter("@UserID", this.UserID);
            dbHelper.AddParameter("@TypeId", typeId);

            // The passed row is not used here. rs only holds this query's result, and both
            // branches of the IF return exactly one row.
            rs = null;

            rs = dbHelper.SelectFirstRow(stringBuilder.ToString());

            if (rs.GetValue<int>("re") == 1)
                return "当前操作员不具备该商品的权限!";

            return null;

        }

        /// <summary>
        /// 批号处理
        /// </summary>
        /// <param name="ifUsegoodsNum">该商品是否启用批号</param>
        private string GoodsNumberProcess(bool ifUsegoodsNum)
        {

            // 检查批号的值是否为空
            string goodsNumber = SorData.GetValue(KeyData.GooodsNumberKey, string.Empty).Trim();

            // 商品启用批号管理 而没有填写批号
            if (ifUsegoodsNum)
            {
                // With goods numbers in use, a blank or whitespace-only value is rejected, since
                // the value was trimmed first.
                if (string.IsNullOrEmpty(goodsNumber)) return "商品启用了\"批号管理\", 请填写批号!";
            }
            else
            {
                if (!string.IsNullOrEmpty(goodsNumber)) return "商品没有启用了\"批号管理\", 不能填写批号!";
                // Otherwise the value must be blank, and it is stored as an empty string so that
                // later readers always find the key.
                SorData.Remove(KeyData.GooodsNumberKey);
                SorData.Add(KeyData.GooodsNumberKey, string.Empty);
            }

            return null;
        }

        /// <summary>
        /// 自由项处理
        /// </summary>
        private string FreeItemProcess(bool ifProcess, bool isCombined, string freeitemid, DbHelper dbHelper)
        {
            // Applies the same free item rules as FreeItemProcessCode, but writes the output keys
            // inside each branch. Its combined branch builds the map with Dictionary.Add, so two
            // rows with the same lowercased user code throw instead of the later row replacing the
            // earlier one.
            var str = new StringBuilder();

            SorData.Remove(KeyData.FreeItemValueIDKey);
            SorData.Remove(KeyData.FreeItemIsCombinedKey);

            string freeItemValue = SorData.GetValue<string>(KeyData.FreeItemValueFullNameKey, string.Empty) ?? string.Empty;

            // 有自由项
            if (ifProcess)
            {
                // 自由项没填写
                if (string.IsNullOrEmpty(freeItemValue)) return "商品选择了自由项, 请填写自由项!";

                freeItemValue = freeItemValue.Replace('/', (char)0x044F);
                {
                    str.Length = 0;

                    if (isCombined)
                    {
                        str.Append(" SELECT datatypeid, fullname, usercode ");
                        str.Append(" FROM xw_SelfData D");
                        str.Append(" INNER JOIN f_split(@values, 'я') a ");
                        str.Append(" ON a.a = D.UserCode ");
                        dbHelper.AddParameter("@values", freeItemValue);

                        IHashObjectList bundle = dbHelper.Select(str.ToString());
                        string[] values = freeItemValue.Split((char)0x044F);

                        if (bundle == null || bundle.Count != values.Length) return "自由项不存在!";

                        var itemMap = new Dictionary<string, freeItemData>(); //保存当前用户选的自由项
                        foreach (IHashObject item in bundle)
                        {
                            var vuserCode = item.GetValue("usercode", string.Empty);
                            var vname = item.GetValue("fullname", string.Empty);
                            var vid = item.GetValue("datatypeid", string.Empty);
                            if (string.IsNullOrEmpty(vuserCode) || string.IsNullOrEmpty(vname) || string.IsNullOrEmpty(vid))
                                return "自由项不存在!";

                            itemMap.Add(vuserCode.ToLower(), new freeItemData { BaseItemID = item.GetValue("datatypeid", 0), valueName = vname, valueUserCode = vuserCode });
                        }

                        var itemId1 = new StringBuilder();
                        var itemValueFullName1 = new StringBuilder();

                        foreach (string vuserCode2 in values)
                        {
                            freeItemData itemData;
                            itemMap.TryGetValue(vuserCode2.ToLower(), out itemData);

                            if (itemData == null) return "自由项不存在!";

                            if (itemId1.Length == 0 && itemValueFullName1.Length == 0)
                            {
                                itemId1.Append(itemData.BaseItemID);
                                itemValueFullName1.Append(itemData.valueName);
                            }
                            else
                            {
                                itemId1.AppendFormat("я{0}", itemData.BaseItemID);
                                itemValueFullName1.AppendFormat("я{0}", itemData.valueName);
                            }
                        }

                        str.Length = 0;
                        str.Append(" SELECT id AS valueid, itemsid AS freeitemid ");
                        str.Append(" FROM CustomReferenceValue ");
                        str.Append(" WHERE Fullname = @itemValueFullNameKey AND ReferenId = @itemIDKey");

                        dbHelper.AddParameter("@itemValueFullNameKey", itemValueFullName1.ToString());
                        dbHelper.AddParameter("@itemIDKey", itemId1.ToString());
                    }
                    else
                    {
                        str.Append(" SELECT _id AS valueid, DataTypeId AS freeitemid ");
                        str.Append(" FROM xw_SelfData ");
                        str.Append(" WHERE UserCode = @FreeItemValue AND DataTypeId = @FreeItemId");

                        dbHelper.AddParameter("@FreeItemValue", freeItemValue);
                        dbHelper.AddParameter("@FreeItemId", freeitemid);
                    }

                    IHashObject rs = dbHelper.SelectFirstRow(str.ToString());

                    if (rs == null || string.IsNullOrEmpty(rs.GetValue<string>("valueid", string.Empty))) return "自由项不存在!";
                    if (rs.GetValue<string>("freeitemid", string.Empty) != freeitemid) return "所填自由项与商品所选自由项不匹配!";

                    SorData.Add(KeyData.FreeItemValueIDKey, rs.GetValue<int>("valueid", 0)); // 存放 自由项value 的自由项Id
                    SorData.Add(KeyData.FreeItemIsCombinedKey, isCombined ? 1 : 0);
                }
            }
            else
            {
                if (!string.IsNullOrEmpty(freeItemValue)) return "该商品没有选择自由项, 不能填写自由项!";

                // Without a free item, both keys are written as 0 here, whatever isCombined is.
                SorData.Add(KeyData.FreeItemValueIDKey, 0);
                SorData.Add(KeyData.FreeItemIsCombinedKey, 0);
            }

            return null;
        }
        /// <summary>
        /// 自由项处理
        /// </summary>
        private string FreeItemProcessCode(bool ifProcess, bool isCombined, string freeitemid, DbHelper dbHelper)
        {

            // Old values are removed first, so the Add calls at the end do not meet existing keys.
            SorData.Remove(KeyData.FreeItemValueIDKey);
            SorData.Remove(KeyData.FreeItemIsCombinedKey);

            var freeItemValue = SorData.GetValue<string>(KeyData.FreeItemValueFullNameKey, string.Empty) ?? string.Empty;
            int freeitemvalueid = 0;
            // 有自由项
            if (ifProcess)
            {
                // 自由项没填写
                if (string.IsNullOrEmpty(freeItemValue)) return "商品选择了自由项, 请填写自由项!";

                // Slashes in the input become the separator that f_split uses in the query, so
                // "A/B" is sent as two codes.
                freeItemValue = freeItemValue.Replace('/', (char)0x044F);
                {
                    var str = new StringBuilder();
                    if (isCombined)
                    {
                        str.Append(" SELECT datatypeid, fullname, usercode ");
                        str.Append(" FROM xw_SelfData D");
                        str.Append(" INNER JOIN f_split(@values, 'я') a ");
                        str.Append(" ON a.a = D.UserCode ");
                        dbHelper.AddParameter("@values", freeItemValue);

                        IHashObjectList bundle = dbHelper.Select(str.ToString());
                        string[] values = freeItemValue.Split((char)0x044F);

                        // Every entered code must match exactly one xw_SelfData row; if the counts
                        // differ, for example because one of two codes is unknown, the value is
                        // rejected.
                        if (bundle == null || bundle.Count != values.Length) return "自由项不存在!";

                        var itemMap = new Dictionary<string, freeItemData>(); //保存当前用户选的自由项
                        foreach (IHashObject item in bundle)
                        {
                            var vuserCode = item.GetValue("usercode", string.Empty);
                            var vname = item.GetValue("fullname", string.Empty);
                            var vid = item.GetValue("datatypeid", string.Empty);
                            if (string.IsNullOrEmpty(vuserCode) || string.IsNullOrEmpty(vname) || string.IsNullOrEmpty(vid))
                                return "自由项不存在!";

                            // Keys are lowercased so that user codes match regardless of case; a
                            // repeated code keeps the last row.
                            itemMap[vuserCode.ToLower()] = new freeItemData { BaseItemID = item.GetValue("datatypeid", 0), valueName = vname, valueUserCode = vuserCode };
                        }

                        var itemId1 = new StringBuilder();
                        var itemValueFullName1 = new StringBuilder();

                        // Rebuilds the IDs and names in the order the user typed the codes. For
                        // example, codes A and B mapping to IDs 3 and 5 and names Red and Large
                        // give "3я5" and "RedяLarge", which must then match one
                        // CustomReferenceValue row.
                        foreach (string vuserCode2 in values)
                        {
                            freeItemData itemData;
                            itemMap.TryGetValue(vuserCode2.ToLower(), out itemData);

                            if (itemData == null) return "自由项不存在!";

                            if (itemId1.Length == 0 && itemValueFullName1.Length == 0)
                            {
                                itemId1.Append(itemData.BaseItemID);
                                itemValueFullName1.Append(itemData.valueName);
                            }
                            else
                            {
                                itemId1.AppendFormat("я{0}", itemData.BaseItemID);
                                itemValueFullName1.AppendFormat("я{0}", itemData.valueName);
                            }
                        }

                        str.Length = 0;
                        str.Append(" SELECT id AS valueid, itemsid AS freeitemid ");
                        str.Append(" FROM CustomReferenceValue ");
                        str.Append(" WHERE Fullname = @itemValueFullNameKey AND ReferenId = @itemIDKey");

                        dbHelper.AddParameter("@itemValueFullNameKey", itemValueFullName1.ToString());
                        dbHelper.AddParameter("@itemIDKey", itemId1.ToString());
                    }
                    else
                    {
                        // A single free item value is looked up by its user code within the
                        // product's own free item ID.
                        str.Append(" SELECT _id AS valueid, DataTypeId AS freeitemid ");
                        str.Append(" FROM xw_SelfData ");
                        str.Append(" WHERE UserCode = @FreeItemValue AND DataTypeId = @FreeItemId");

                        dbHelper.AddParameter("@FreeItemValue", freeItemValue);
                        dbHelper.AddParameter("@FreeItemId", freeitemid);
                    }

                    IHashObject rs = dbHelper.SelectFirstRow(str.ToString());

                    // The found row must carry a value ID and belong to the product's free item
                    // ID; otherwise the row is rejected.
                    if (rs == null || string.IsNullOrEmpty(rs.GetValue<string>("valueid", string.Empty))) return "自由项不存在!";
                    if (rs.GetValue<string>("freeitemid", string.Empty) != freeitemid) return "所填自由项与商品所选自由项不匹配!";

                    freeitemvalueid = rs.GetValue<int>("valueid", 0);
                }
            }
            else
            {
                if (!string.IsNullOrEmpty(freeItemValue)) return "该商品没有选择自由项, 不能填写自由项!";
               freeitemvalueid = 0;
            }

            // Both keys are written on every successful path, and the combined flag follows the
            // product even when free items were not processed.
            SorData.Add(KeyData.FreeItemValueIDKey, freeitemvalueid); // 存放 自由项value 的自由项Id
            SorData.Add(KeyData.FreeItemIsCombinedKey, isCombined ? 1 : 0);

            return null;
        }

        /// <summary>
        /// store free item data
        /// </summary>
        public class freeItemData
        {
            /// <summary>
            /// 自由项value名称
            /// </summary>
            public string valueName { get; set; }

            /// <summary>
            /// 自由项value料号
            /// </summary>
            public string valueUserCode { get; set; }

            /// <summary>
            /// 自由项所在组的ID
            /// </summary>
            public int BaseItemID { get; set; }
        }
    }
}
