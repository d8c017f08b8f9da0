using System.Collections;
using Galbenia.Web.Script;
using CarpaServer.Base;

namespace CarpaServer.QP
{
    /// <summary>
    /// 汽修会员卡页的选择列表
    /// </summary>
    public static class QpGridModelUtils
    {
        /// <summary>
        /// 会员卡类型（nVipCardSet，未删除的，同会员卡登记页列出的）：vipcardtypeid、typename，按 vipcardtypeid
        /// </summary>
        public static IHashObjectList GetVipCardTypList(DbHelper dbHelper)
        {
            return dbHelper.Select("SELECT vipcardtypeid, typename FROM nVipCardSet WHERE deleted<>'1' ORDER BY vipcardtypeid");
        }

        /// <summary>
        /// 会员卡类型的优惠方式（nVipCardSet.discounttype），名称同会员卡类型列表的：id、displayname
        /// </summary>
        public static IHashObjectList GetDiscountTypeList()
        {
            string[] names = { "不优惠", "预设折扣1", "预设折扣2", "预设折扣3", "预设折扣4", "会员价" };
            IHashObjectList list = new HashObjectList();
            for (int i = 0; i < names.Length; i++)
                list.Add(new HashObject(new string[] { "id", "displayname" }, new object[] { i, names[i] }));
            return list;
        }

        /// <summary>
        /// 车主类型：车主为往来单位（车辆档案新增车主即新增往来单位，RepairAutoInfoEditService），其类型为往来单位的一级分类：id、displayname
        /// </summary>
        public static IHashObjectList GetAutoOwnerTypeList()
        {
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                // Btype's TypeID, ParID and FullName, as the partner selectors read them
                return dbHelper.Select("SELECT TypeID AS id, FullName AS displayname FROM Btype WHERE ParID = '00000' AND Deleted = 0 ORDER BY TypeID");
            }
        }

        /// <summary>
        /// 会员卡类型 vipCardTypeId（nVipCardSet 的一行：优惠方式、维修项目折扣、洗车价、有效期等）
        /// </summary>
        public static IHashObject GetVipCardTypeDetail(DbHelper dbHelper, string vipCardTypeId)
        {
            dbHelper.AddParameter("@id", vipCardTypeId);
            // nVipCardSet by vipcardtypeid, as the card-type lists read it
            return dbHelper.SelectFirstRow("SELECT * FROM nVipCardSet WHERE vipcardtypeid = @id");
        }

        /// <summary>
        /// 会员卡类型的限次维修项目：typeid、usercode、fullname、vipprice、allowusedtimes
        /// </summary>
        public static IHashObjectList GetVipCardTypeLimitRepairItems(DbHelper dbHelper, string vipCardTypeId)
        {
            return RepairItems(dbHelper, "nVipCardSetLimitRepairItems", "VipCardTypeId", vipCardTypeId, "AllowUsedTimes");
        }

        /// <summary>
        /// 会员卡类型编辑页的 bill：类型本身，servicelimit 为限次维修项目，servicespecial 为特价维修项目（vipprice、discount）
        /// </summary>
        public static IHashObject GetVipCardType(DbHelper dbHelper, string key)
        {
            IHashObject bill = GetVipCardTypeDetail(dbHelper, key) ?? new HashObject();
            bill["keyword"] = key;
            bill["servicelimit"] = GetVipCardTypeLimitRepairItems(dbHelper, key);
            bill["servicespecial"] = RepairItems(dbHelper, "nVipCardSetSpecialRepairItems", "VipCardTypeId", key, "Discount");
            return bill;
        }

        /// <summary>
        /// 保存会员卡类型：Gp_nVipInsertCardSet（同 VipCardLxSetEditService.DealLxSet，keyword 为 -1 时新增），其后维修项目折扣、洗车价与两类维修项目；
        /// 返回一行 type（ok 或 error）、message（同会员卡类型页对其返回值所示的）
        /// </summary>
        public static IHashObjectList SaveVipCardType(DbHelper dbHelper, IHashObject bill)
        {
            bool add = bill.GetValue<string>("keyword", "-1") == "-1";
            int ret = 0;
            dbHelper.AddParameter("@Action", add ? "A" : "M");
            dbHelper.AddParameter("@VipCardName", bill.GetValue<string>("typename"));
            dbHelper.AddParameter("@VipCardDType", bill.GetValue<string>("discounttype"));
            dbHelper.AddParameter("@VipCardJF", bill.GetValue<bool>("ifjf") ? "1" : "0");
            dbHelper.AddParameter("@Note", bill.GetValue<string>("comment"));
            dbHelper.AddParameter("@VipCardId", add ? "" : bill.GetValue<string>("keyword"));
            // Gp_nVipInsertCardSet with DealLxSet's parameters and the list page's A/M actions
            dbHelper.ExecuteProcedureAndReturnValue("Gp_nVipInsertCardSet", ref ret);
            if (ret != 0)
                return Result(ret, new int[] { -1, -2, -3, -5 }, new string[] { "会员卡类型名称已经存在！", "保存数据失败,请确认后重试！", "级别一到五的会员卡类型只能存在一个！", "您所设置的折扣低于您权限的最低折扣，请确认！" });
            string id = bill.GetValue<string>("keyword");
            if (add)
            {
                dbHelper.AddParameter("@typename", bill.GetValue<string>("typename"));
                // nVipCardSet's vipcardtypeid, typename and deleted, as GetVipCardTypList reads them
                id = System.Convert.ToString(dbHelper.ExecuteScalerSQL("SELECT MAX(vipcardtypeid) FROM nVipCardSet WHERE typename = @typename AND deleted <> '1'"));
            }
            dbHelper.AddParameter("@id", id);
            dbHelper.AddParameter("@repairitemsdiscount", bill.GetValue<decimal>("repairitemsdiscount"));
            dbHelper.AddParameter("@carwashprice", bill.GetValue<decimal>("carwashprice"));
            // nVipCardSet's RepairItemsDiscount (UnitConvertSetService) and CarWashPrice, as GetVipCardTypeDetail's readers take them
            dbHelper.ExecuteNonQuerySQL("UPDATE nVipCardSet SET RepairItemsDiscount = @repairitemsdiscount, CarWashPrice = @carwashprice WHERE vipcardtypeid = @id");
            SaveRepairItems(dbHelper, "nVipCardSetLimitRepairItems", "VipCardTypeId", id, "AllowUsedTimes", bill["servicelimit"] as IEnumerable);
            SaveRepairItems(dbHelper, "nVipCardSetSpecialRepairItems", "VipCardTypeId", id, "Discount", bill["servicespecial"] as IEnumerable);
            return Result(0, new int[] { 0 }, new string[] { "保存数据成功！" });
        }

        /// <summary>
        /// 会员卡编辑页的 bill：nVipCardSign 的一行与其类型名称、往来单位名称，servicelimit 为其限次维修项目，remindevent 为其提醒事件
        /// </summary>
        public static IHashObject GetVipCardSign(DbHelper dbHelper, string key)
        {
            dbHelper.AddParameter("@vipcardid", key);
            // nVipCardSign, nVipCardSet and btype as BillUtils reads a card with its type and partner
            IHashObject bill = dbHelper.SelectFirstRow("SELECT a.*, b.typename AS vipcardtypename, d.FullName AS bfullname FROM nVipCardSign a "
                + "LEFT JOIN nVipCardSet b ON a.VipCardTypeId = b.VipCardTypeId LEFT JOIN btype d ON d.typeid = a.BTypeID WHERE a.VipCardId = @vipcardid") ?? new HashObject();
            bill["keyword"] = key;
            bill["servicelimit"] = RepairItems(dbHelper, "nVipCardSignLimitRepairItems", "VipCardId", key, "AllowUsedTimes");
            dbHelper.AddParameter("@vipcardid", key);
            // nVipCardSignRemindEvent: sql/tables.sql, with the columns the page's reminder grid reads
            bill["remindevent"] = dbHelper.Select("SELECT RemindContent AS remindcontent, RemindDate AS reminddate FROM nVipCardSignRemindEvent WHERE VipCardId = @vipcardid ORDER BY RemindDate");
            return bill;
        }

        /// <summary>
        /// 保存会员卡（批量时 vipcardarr 的各卡号各存一张）：GP_nInsertVipCardSign（同 VipCardSignEditService.Save），其后往来单位、车辆、积分、洗车次数，
        /// 限次维修项目与提醒事件；返回一行 type、message（同会员卡页对其返回值所示的），遇错即止
        /// </summary>
        public static IHashObjectList SaveVipCardSign(DbHelper dbHelper, IHashObject bill)
        {
            bool add = bill.GetValue<string>("keyword", "-1") == "-1";
            string[] codes = bill.GetValue<bool>("isbatch") ? bill.GetValue<string>("vipcardarr", "").Split(',') : new string[] { bill.GetValue<string>("vipcardcode") };
            foreach (string code in codes)
            {
                int ret = 0;
                dbHelper.AddParameter("@OperatorID", UserInfo.UserID);
                dbHelper.AddParameter("@Action", add ? "Add" : "Modify");
                dbHelper.AddParameter("@VipCardId", add ? "0" : bill.GetValue<string>("keyword"));
                dbHelper.AddParameter("@VipCardCode", code);
                dbHelper.AddParameter("@Bname", bill.GetValue<string>("bname"));
                dbHelper.AddParameter("@CreateDate", bill.GetValue<System.DateTime>("createdate"));
                dbHelper.AddParameter("@EndDate", bill.GetValue<System.DateTime>("enddate"));
                dbHelper.AddParameter("@EName", bill.GetValue<string>("ename"));
                dbHelper.AddParameter("@Cardset", bill.GetValue<string>("vipcardtypeid"));
                dbHelper.AddParameter("@Bsex", bill.GetValue<string>("bsex"));
                dbHelper.AddParameter("@Bbirthday", bill.GetValue<System.DateTime>("bbirthday"));
                dbHelper.AddParameter("@Btel", bill.GetValue<string>("btel"));
                dbHelper.AddParameter("@Baddr", bill.GetValue<string>("baddr"));
                dbHelper.AddParameter("@Bpostcode", bill.GetValue<string>("bpostcode"));
                dbHelper.AddParameter("@Btrade", bill.GetValue<string>("btrade"));
                dbHelper.AddParameter("@BIDcard", bill.GetValue<string>("bidcard"));
                dbHelper.AddParameter("@VipStatus", bill.GetValue<string>("deleted"));
                dbHelper.AddParameter("@Comment", bill.GetValue<string>("comment"));
                dbHelper.AddParameter("@BeginMoney", bill.GetValue<decimal>("beginmoney"));
                dbHelper.AddParameter("@BeginCent", bill.GetValue<decimal>("begincent"));
                dbHelper.AddParameter("@IsCz", bill.GetValue<bool>("iscz") ? 1 : 0);
                dbHelper.AddParameter("@qccz", bill.GetValue<string>("qcczmoney"));
                // GP_nInsertVipCardSign with VipCardSignEditService.Save's parameters
                dbHelper.ExecuteProcedureAndReturnValue("GP_nInsertVipCardSign", ref ret);
                if (ret != 0)
                    return Result(ret, new int[] { -1, -2, -3 }, new string[] { "该会员卡号已经存在", "录入数据失败，请确认后重试", "发卡人无效或不在权限范围内，请确认后重试" });
                dbHelper.AddParameter("@code", code);
                // nVipCardSign's VipCardId by VipCardCode, as the card services read a card
                string id = System.Convert.ToString(dbHelper.ExecuteScalerSQL("SELECT VipCardId FROM nVipCardSign WHERE VipCardCode = @code"));
                // nVipCardSign's BtypeID, RATypeID, IfJf and IsWashTimes, as the card services read them
                BaseRecordHelper.Update(dbHelper, "nVipCardSign", "VipCardId", id, new string[] { "BtypeID", "RATypeID", "IfJf", "IsWashTimes" }, bill);
                SaveRepairItems(dbHelper, "nVipCardSignLimitRepairItems", "VipCardId", id, "AllowUsedTimes", bill["servicelimit"] as IEnumerable);
                dbHelper.AddParameter("@id", id);
                // nVipCardSignRemindEvent: sql/tables.sql
                dbHelper.ExecuteNonQuerySQL("DELETE FROM nVipCardSignRemindEvent WHERE VipCardId = @id");
                foreach (IHashObject row in (bill["remindevent"] as IEnumerable) ?? new object[0])
                {
                    dbHelper.AddParameter("@id", id);
                    dbHelper.AddParameter("@content", row.GetValue<string>("remindcontent"));
                    dbHelper.AddParameter("@date", row.GetValue<string>("reminddate"));
                    // nVipCardSignRemindEvent: sql/tables.sql
                    dbHelper.ExecuteNonQuerySQL("INSERT INTO nVipCardSignRemindEvent (VipCardId, RemindContent, RemindDate) VALUES (@id, @content, @date)");
                }
            }
            return Result(0, new int[] { 0 }, new string[] { "保存数据成功！" });
        }

        /// <summary>
        /// 一类维修项目（table 为 sql/tables.sql 的表之一）：typeid、usercode、fullname、vipprice 与 valueColumn
        /// </summary>
        private static IHashObjectList RepairItems(DbHelper dbHelper, string table, string keyColumn, string key, string valueColumn)
        {
            dbHelper.AddParameter("@key", key);
            // the repair-item tables of sql/tables.sql, names from QP_RepairItems as the repair pages read them
            return dbHelper.Select("SELECT a.RepairItemsTypeID AS typeid, r.UserCode AS usercode, r.FullName AS fullname, a.VipPrice AS vipprice, a." + valueColumn + " AS " + valueColumn.ToLower()
                + " FROM " + table + " a LEFT JOIN QP_RepairItems r ON r.TypeID = a.RepairItemsTypeID WHERE a." + keyColumn + " = @key ORDER BY a.RowIndex");
        }

        /// <summary>
        /// 以 rows 替换 key 的一类维修项目；rows 为 null 时不改
        /// </summary>
        private static void SaveRepairItems(DbHelper dbHelper, string table, string keyColumn, string key, string valueColumn, IEnumerable rows)
        {
            if (rows == null) return;
            dbHelper.AddParameter("@key", key);
            // the repair-item tables of sql/tables.sql
            dbHelper.ExecuteNonQuerySQL("DELETE FROM " + table + " WHERE " + keyColumn + " = @key");
            int index = 0;
            foreach (IHashObject row in rows)
            {
                dbHelper.AddParameter("@key", key);
                dbHelper.AddParameter("@typeid", row.GetValue<string>("typeid"));
                dbHelper.AddParameter("@vipprice", row.GetValue<decimal?>("vipprice"));
                dbHelper.AddParameter("@value", row.GetValue<decimal>(valueColumn.ToLower()));
                dbHelper.AddParameter("@index", index++);
                // the repair-item tables of sql/tables.sql
                dbHelper.ExecuteNonQuerySQL("INSERT INTO " + table + " (" + keyColumn + ", RepairItemsTypeID, VipPrice, " + valueColumn + ", RowIndex) VALUES (@key, @typeid, @vipprice, @value, @index)");
            }
        }

        /// <summary>
        /// 保存的结果：返回值 ret 为 codes 中的第几个即示 messages 中的第几个（同会员卡页的 ShowAlertMessage），0 为 ok
        /// </summary>
        private static IHashObjectList Result(int ret, int[] codes, string[] messages)
        {
            int i = System.Array.IndexOf(codes, ret);
            IHashObjectList list = new HashObjectList();
            list.Add(new HashObject(new string[] { "type", "message" }, new object[] { ret == 0 ? "ok" : "error", messages[i < 0 ? messages.Length - 1 : i] }));
            return list;
        }
    }
}
