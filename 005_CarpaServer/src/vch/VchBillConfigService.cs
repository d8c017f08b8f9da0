/*
 * Builds a bill-type choice list from two comma-separated page parameters, billType and billName,
 * pairing entries by position. It also records which types start selected.
 */
using System;

using Galbenia.Web.Ajax;
using Galbenia.Web.Script;

namespace CarpaServer.Vch
{
    /// <summary>
    /// 单据类型选择配置
    /// </summary>
    [NeedLogin]
    public class VchBillConfigService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            string billTypeName = this.PageParams["billType"].ToString();
            string billName = this.PageParams["billName"].ToString();
            string selectBillType = this.PageParams["selectBillType"].ToString();
            // An empty selectBillType preselects every type: billType "11,45" with selectBillType
            // "" gives selectValue ["11","45"].
            if (string.IsNullOrEmpty(selectBillType)) selectBillType = billTypeName;
            IHashObjectList data = new HashObjectList();
            string[] typeNameArray = billTypeName.Split(',');
            string[] nameArray = billName.Split(',');
            // Pairing is by position, so both lists need the same count. "11,45" with "A,B" gives
            // {11, A} and {45, B}.
            if (typeNameArray.Length != nameArray.Length)
            {
                AppUtils.CheckError(true, "参数单据类型与单据类型名称数目不相等", new object[] { "" });
            }
            for (int i = 0; i < typeNameArray.Length; i++)
            {
                IHashObject hashObject = new HashObject();
                hashObject["billType"] = typeNameArray[i];
                hashObject["billName"] = nameArray[i];
                data.Add(hashObject);
            }
            this.Context["selectValue"] = selectBillType.Split(',');
            this.Context["list"] = data;
        }
    }
}
