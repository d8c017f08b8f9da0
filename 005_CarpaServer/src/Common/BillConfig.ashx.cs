/*
 * Builds a bill type picker from comma-separated billType and billName parameters. It pairs them
 * by position into a list and passes the selected types on as an array.
 */
using System;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;

namespace CarpaServer.Common
{
   [NeedLogin]
    public class BillConfigService : PageService
    {
       /// <summary>
       /// 单据配置初始化参数
       /// 对于单据类型与单据名称用“，”隔开
       /// </summary>
        public override void Initialize()
        {
            base.Initialize();

            string billType = base.PageParams["billType"].ToString();
            string billName = base.PageParams["billName"].ToString();
            string selectBillType = base.PageParams["selectBillType"].ToString();
            // An empty selectBillType selects every listed type.
            if (string.IsNullOrEmpty(selectBillType))
                selectBillType = billType;
            IHashObjectList list = new HashObjectList();

            // Example: billType "11,45" and billName "A,B" give two items, {11, A} and {45, B}.
            // Mismatched counts are reported through AppUtils.CheckError.
            string[] types = billType.Split(',');
            string[] names = billName.Split(',');
            if (types.Length != names.Length)
                AppUtils.CheckError(true, "参数单据类型与单据类型名称数目不相等", "");

            for (int i = 0; i < types.Length; i++)
            {
                IHashObject obj = new HashObject();
                obj["billType"] = types[i];
                obj["billName"] = names[i];
                list.Add(obj);
            }

            base.Context["selectValue"] = selectBillType.Split(',');
            base.Context["list"] = list;
        }
    }
}
