using System;
using System.Collections;
using System.Data;
using Galbenia.Web.Script;
using Galbenia.XiWa.Script;

namespace CarpaServer.Base
{
    /// <summary>
    /// 往来单位页面帮助类
    /// </summary>
    public class BtypePageHelper
    {
        /// <summary>
        /// 往来单位自身的字段：Gp_InsertB 的参数中记录的那些（ShopExchangeLoginService 所列，RepairAutoInfoEditService 新增往来单位时送的）
        /// </summary>
        internal static readonly string[] Fields = { "UserCode", "FullName", "Name", "Area", "TelAndAddress", "PostCode", "Person", "TaxNumber", "bankandacount",
            "Comment", "ARLimit", "ARLimitTime", "PaymentLTime", "Tel1", "Tel2", "Tel3", "WWW", "Email", "Fax", "Bank", "BankName",
            "LinkMan1", "LinkSex1", "LinkBirthDay1", "LinkJob1", "LinkCall1", "LinkTel1", "LinkMobile1", "LinkEMail1", "LinkPost1", "LinkAddress1", "LinkComment1",
            "LinkMan2", "LinkSex2", "LinkBirthDay2", "LinkJob2", "LinkCall2", "LinkTel2", "LinkMobile2", "LinkEMail2", "LinkPost2", "LinkAddress2", "LinkComment2",
            "CreateDate", "SaleZeKou", "BuyZeKou", "PyCode", "Price", "AreaTypeID", "etypeid", "buyprice", "consignee", "consigneetel", "consigneeaddress",
            "valeditprice", "denominatedid", "backlimitday", "backpercent" };

        /// <summary>
        /// 获取往来单位全路径（同 StockPageHelper.GetPath）
        /// </summary>
        public static string GetPath(string typeId)
        {
            return BaseUtils.GetParentPath(typeId, BaseTypeOfDeleteBaseInfo.Btype);
        }

        /// <summary>
        /// 往来单位列表的电话、联系人、价格名称（BaseUtils.FormatData），只做一次：往来单位方式的 SearchBase 已给出时原样返回
        /// </summary>
        public static System.Data.DataTable FormatData(System.Data.DataTable table)
        {
            return table.Columns.Contains("linkman") ? table : BaseUtils.FormatData(table);
        }

        /// <summary>
        /// 保存往来单位（列表页的行内修改，无发货类型明细规则）
        /// </summary>
        public static bool Save(IHashObject obj)
        {
            return Save(obj, null);
        }

        /// <summary>
        /// 保存往来单位：页面送来的字段、自定义属性，list 不为 null 时连同其发货类型明细规则
        /// </summary>
        public static bool Save(IHashObject obj, IList list)
        {
            string typeid = obj.GetValue<string>("typeid", "");
            AppUtils.GetBaseInfo("Btype", typeid, 2);
            using (DbHelper db = AppUtils.CreateDbHelper())
            {
                // Btype's TypeID and the fields of Gp_InsertB (ShopExchangeLoginService)
                BaseRecordHelper.Update(db, "Btype", "TypeID", typeid, Fields, obj);
            }
            CostomFieldServer.UpdateCostomField(obj.GetValue<IHashObject>("costomField"), obj.GetValue<string>("basetype", "btype"));
            Service.SystemConfigPageHelper.SaveBackSetting(typeid, list);
            XWProfileCache.Current.InvalidateBaseInfoCache("btype");
            return true;
        }

        /// <summary>
        /// 新增往来单位（汽修的车辆档案新增车主时，无发货类型明细规则）
        /// </summary>
        public static bool Add(IHashObject obj)
        {
            return Add(obj, null);
        }

        /// <summary>
        /// 新增往来单位：Gp_InsertB 返回 0 为成功，其后写入新记录的自定义属性与发货类型明细规则
        /// </summary>
        public static bool Add(IHashObject obj, IList list)
        {
            AppUtils.GetBaseInfo("Btype", obj.GetValue<string>("parid"), 2);
            obj["dbname"] = "Btype";
            // Gp_InsertB with the parameters ShopExchangeLoginService passes it (DbName 'Btype')
            if (AppUtilsFunction.ExecuteReturnValueProcedure("Gp_InsertB", obj) != 0)
                return false;
            XWProfileCache.Current.InvalidateBaseInfoCache("btype");
            using (DbHelper db = AppUtils.CreateDbHelper())
            {
                db.AddParameter("@usercode", obj.GetValue<string>("usercode", ""));
                // the new record found by its code, as StockPageHelper.Add finds a new stock
                IHashObject row = db.SelectFirstRow("select top 1 typeid from Btype where usercode = @usercode and deleted = 0");
                if (row == null) return true;
                IHashObject costomField = obj.GetValue<IHashObject>("costomField") ?? new HashObject();
                costomField["typeid"] = row.GetValue<string>("typeid");
                if (obj.GetValue<bool>("IsHaveCostom", false))
                    CostomFieldServer.AddCostomField(costomField, obj.GetValue<string>("basetype", "btype"));
                Service.SystemConfigPageHelper.SaveBackSetting(row.GetValue<string>("typeid"), list);
            }
            return true;
        }

        /// <summary>
        /// 往来单位是否已用于单据（其编号、上级等关键字段随之不能再改）
        /// </summary>
        public static bool isUsed(string typeid)
        {
            using (DbHelper db = AppUtils.CreateDbHelper())
            {
                db.AddParameter("@typeid", typeid);
                // DlyNdx's btypeid, as PTypeCheckInAndOutService reads a bill's partner
                return db.ExecuteIntSQL("SELECT 1 WHERE EXISTS(SELECT 1 FROM DlyNdx WHERE btypeid = @typeid)") == 1;
            }
        }
    }
}
