using Galbenia.Web.Script;

namespace CarpaServer.Base
{
    /// <summary>
    /// 分支机构（Stype）页面帮助类
    /// </summary>
    internal class StypePageHelper
    {
        /// <summary>
        /// 分支机构的字段：其他文件的 SQL 所读的 SType 列（UserCode、FullName、PriceType、IsSelfVerify、VerifyID）与编辑页的名称、拼音、联系人、电话、邮编、备注
        /// </summary>
        private static readonly string[] Fields = { "UserCode", "FullName", "Name", "NamePy", "PyCode", "PriceType", "LinkMan", "Tel", "PostCode", "Comment", "IsSelfVerify", "VerifyID" };

        /// <summary>
        /// 获取分支机构全路径（同 BtypePageHelper.GetPath）
        /// </summary>
        public static string GetPath(string typeId)
        {
            return BaseUtils.GetParentPath(typeId, BaseTypeOfDeleteBaseInfo.Stype);
        }

        /// <summary>
        /// 编辑页的数据（同 AreaPageHelper.GetEditData）：typeid 的记录，无 typeid 时为新记录；typeid、parid 取页面带入的
        /// </summary>
        public static IHashObject GetEditDataSource(IHashObject pageParams)
        {
            string typeid = pageParams.GetValue<string>("typeid", "");
            IHashObject data;
            using (DbHelper db = AppUtils.CreateDbHelper())
            {
                db.AddParameter("@typeid", typeid);
                // SType by TypeId, as StypeEditService's other reads
                data = db.SelectFirstRow("select * from SType where TypeId = @typeid");
            }
            AppUtils.CheckError(typeid != "" && data == null, "相关信息已被删除！");
            if (data == null)
                data = new HashObject();
            data["typeid"] = typeid;
            data["parid"] = pageParams.GetValue<string>("parid", "00000");
            return data;
        }

        /// <summary>
        /// 保存分支机构：页面送来的字段与自定义属性
        /// </summary>
        public static bool Save(IHashObject obj)
        {
            string typeid = obj.GetValue<string>("typeid", "");
            AppUtils.GetBaseInfo("SType", typeid, 2);
            using (DbHelper db = AppUtils.CreateDbHelper())
            {
                // SType's TypeId and the columns of Fields
                BaseRecordHelper.Update(db, "SType", "TypeId", typeid, Fields, obj);
            }
            CostomFieldServer.UpdateCostomField(obj.GetValue<IHashObject>("costomField"), "Stype");
            return true;
        }

        /// <summary>
        /// 在 parid 下新增分支机构；编号分配失败时为 false
        /// </summary>
        public static bool Add(IHashObject obj)
        {
            AppUtils.GetBaseInfo("SType", obj.GetValue<string>("parid"), 2);
            string typeid;
            using (DbHelper db = AppUtils.CreateDbHelper())
            {
                // SType's TypeId and the columns of Fields
                typeid = BaseRecordHelper.InsertUnder(db, "SType", "TypeId", obj.GetValue<string>("parid", "00000"), Fields, obj);
            }
            if (typeid == "") return false;
            IHashObject costomField = obj.GetValue<IHashObject>("costomField") ?? new HashObject();
            costomField["typeid"] = typeid;
            if (obj.GetValue<bool>("IsHaveCostom", false))
                CostomFieldServer.AddCostomField(costomField, "Stype");
            return true;
        }

        /// <summary>
        /// 新增下级分类：同新增分支机构（同 StockPageHelper.AddCategory）
        /// </summary>
        public static bool AddCategory(IHashObject obj)
        {
            return Add(obj);
        }
    }
}
