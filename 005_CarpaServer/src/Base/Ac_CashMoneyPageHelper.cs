using Galbenia.Web.Script;

namespace CarpaServer.Base
{
    /// <summary>
    /// 现金流量项目页面帮助类（编辑页面的数据，同 AreaPageHelper.GetEditData）
    /// </summary>
    internal class Ac_CashMoneyPageHelper
    {
        /// <summary>
        /// 获取编辑页面的数据：修改时为该项目的记录，新增时为空记录；都带上页面传入的 typeid 与上级 parid
        /// （页面按 typeid 是否为空决定保存还是新增）。要修改的项目已不存在时报错。
        /// </summary>
        public static IHashObject GetEditData(IHashObject pageParams)
        {
            string typeid = pageParams.GetValue<string>("typeid", "");
            string parid = pageParams.GetValue<string>("parid", "00000");

            IHashObject data;
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                dbHelper.AddParameter("@typeid", typeid);
                data = dbHelper.SelectFirstRow("select * from Ac_CashMoneyItems where typeid=@typeid");
            }
            AppUtils.CheckError(typeid != "" && data == null, "现金流量项目已被删除！");
            if (data == null)
                data = new HashObject();
            data["typeid"] = typeid;
            data["parid"] = parid;
            return data;
        }
    }
}
