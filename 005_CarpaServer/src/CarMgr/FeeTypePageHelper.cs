using Galbenia.Web.Script;

namespace CarpaServer.CarMgr
{
    /// <summary>
    /// 车辆费用类型（CM_FeeType：编号 usercode、名称 fullname、备注 comment）编辑页面帮助类，同 CarPageHelper
    /// </summary>
    class FeeTypePageHelper
    {
        /// <summary>
        /// 编辑页面的数据：有 feetypeid 时为该费用类型的记录（修改或复制新增），否则为空记录。
        /// 记录已不存在时，修改（isEdit 为 "1"）报错，其余打开空记录。
        /// </summary>
        public static IHashObject GetEditData(IHashObject pageParams)
        {
            string feetypeid = pageParams.GetValue<string>("feetypeid");
            string isEdit = pageParams.GetValue<string>("isEdit");

            if (string.IsNullOrEmpty(feetypeid))
                return new HashObject();

            IHashObject info;
            using (DbHelper db = AppUtils.CreateDbHelper())
            {
                db.AddParameter("@feetypeid", feetypeid);
                info = db.SelectFirstRow("select top 1 * from CM_FeeType where feetypeid=@feetypeid");
            }

            if (info == null)
            {
                AppUtils.CheckError(isEdit == "1", "费用已被删除！");
                return new HashObject();
            }
            return info;
        }

        /// <summary>
        /// 保存修改的费用类型；该记录已不存在时为 false
        /// </summary>
        public static bool Save(HashObject obj)
        {
            using (DbHelper db = AppUtils.CreateDbHelper())
            {
                db.AddParameter("@feetypeid", obj.GetValue<string>("feetypeid", ""));
                db.AddParameter("@usercode", obj.GetValue<string>("usercode", ""));
                db.AddParameter("@fullname", obj.GetValue<string>("fullname", ""));
                db.AddParameter("@comment", obj.GetValue<string>("comment", ""));
                return db.ExecuteNonQuerySQL("update CM_FeeType set usercode=@usercode, fullname=@fullname, comment=@comment where feetypeid=@feetypeid") > 0;
            }
        }

        /// <summary>
        /// 新增费用类型（复制新增时带来的 feetypeid 不用）
        /// </summary>
        public static bool Add(HashObject obj)
        {
            using (DbHelper db = AppUtils.CreateDbHelper())
            {
                db.AddParameter("@usercode", obj.GetValue<string>("usercode", ""));
                db.AddParameter("@fullname", obj.GetValue<string>("fullname", ""));
                db.AddParameter("@comment", obj.GetValue<string>("comment", ""));
                return db.ExecuteNonQuerySQL("insert into CM_FeeType (usercode, fullname, comment) values (@usercode, @fullname, @comment)") > 0;
            }
        }

        /// <summary>
        /// 名称可用：除 typeid 这一条外，没有别的费用类型叫这个名称（页面为 false 时提示名称重复）
        /// </summary>
        public static bool IsExistsFeeType(IHashObject data, string typeid)
        {
            return !ExistsOther("fullname", data.GetValue<string>("fullname", ""), typeid);
        }

        /// <summary>
        /// 编号可用：除 typeid 这一条外，没有别的费用类型用这个编号（页面为 false 时提示编号重复）
        /// </summary>
        public static bool IsExistsFeeUsercode(IHashObject data, string typeid)
        {
            return !ExistsOther("usercode", data.GetValue<string>("usercode", ""), typeid);
        }

        private static bool ExistsOther(string column, string value, string typeid)
        {
            using (DbHelper db = AppUtils.CreateDbHelper())
            {
                db.AddParameter("@value", value);
                db.AddParameter("@feetypeid", typeid ?? "");
                return db.SelectFirstRow("select top 1 feetypeid from CM_FeeType where " + column + "=@value and feetypeid<>@feetypeid") != null;
            }
        }
    }
}
