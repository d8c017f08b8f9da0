using Galbenia.Web.Ajax;
using Galbenia.Web.Script;

namespace CarpaServer.Selector
{
    /// <summary>
    /// 货品选择器，去掉库存选择框
    /// </summary>
    public class VchSelectPtypeFromCodeService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            IHashObjectList rz = QueryEntryCode(base.PageParams);
            base.Context["TypeDS"] = rz;
            base.Context["IsSelectMore"] = base.PageParams.ContainsKey("IsSelectMore") && base.PageParams.GetValue<bool>("IsSelectMore");
            base.Context["DataCount"] = rz == null ? 0 : rz.Count;
        }

        private IHashObjectList QueryEntryCode(IHashObject Param)
        {
            
            IHashObjectList rztmp = new HashObjectList();

            //根据拼音码或名称在货品选择表中查询符合条件记录
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                dbHelper.AddParameter("BarCode", Param.GetValue<string>("entrycode"));
                dbHelper.AddParameter("OperatorId", AppUtils.UserInfo.UserID);
                dbHelper.AddParameter("IsUnique", Param.GetValue<bool>("isUnique"));
                if (Param.ContainsKey("bDisplayStop"))
                {
                    dbHelper.AddParameter("bDisplayStop", Param.GetValue<bool>("bDisplayStop"));
                }

                rztmp = dbHelper.ProcedureSelect("FN_FZGetPtypeFromBar");

                rztmp = CarpaServer.vch.VchServiceUtils_Data.ChangeListKey(rztmp, "ptypeid", "typeid");

                //色码选择，限制多选
                if (Param.GetValue<int>("selecttype") == 1 && AppUtils.CheckSysCon(111, 0) == 1)
                {
                    while (rztmp.Count > 1)//通过JavaScript代码控制，服务器端控制以防客户端通过特殊编码方式绕过
                    {
                        rztmp.RemoveAt(1);
                    }
                }
            }
            return rztmp;
        }

        /// <summary>
        /// 判断是否为录入码，如果为录入码，则返回货品信息
        /// </summary>
        /// <param name="Param"></param>
        /// <returns></returns>
        [WebMethod]
        [NeedSyncProxy]
        public IHashObject GetTypeFromEntryCode(
            IHashObject Param)
        {
            IHashObject rz = new HashObject();//返回值
            IHashObjectList dt = QueryEntryCode(Param);

            rz["returndatacount"] = dt.Count;
            rz["returndata"] = dt.Count == 1 ? dt : null;

            return rz;
        }
    }
}
