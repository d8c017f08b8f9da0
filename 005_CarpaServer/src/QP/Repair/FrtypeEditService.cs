/*
 * Edit page for rows of the frtype table, which hold a fault explanation and reason. Initialize
 * puts a model into the page context. With a typeid it is in modify mode and loads usercode,
 * faultexplain and faultreason; without one it is in add mode with no loaded fields. AddBaseInfo
 * passes the parameters to the InsertFr procedure and reports success when its return value is 0.
 */
using System.Data;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using Galbenia.XiWa.Script;

namespace CarpaServer.QP.Repair
{
    [NeedLoginAttribute]
    public class FrtypeEditService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            Context["obj"] = GetBaseInfo(PageParams);
        }

        private IHashObject GetBaseInfo(IHashObject Params)
        {
            IHashObject obj = new HashObject();
            string typeid = Params.GetValue("typeid", "");
            string parid = Params.GetValue("parid", "");
            obj["typeid"] = typeid;
            obj["parid"] = parid;
            // A blank typeid means add, any other value means modify; parid is passed through
            // unchanged.
            obj["action"] = typeid != "" ? "modify" : "add";
            if (typeid != "")
            {
                //当 ACTION为MODIFY时，就查询编辑字段
                using (DbHelper dbHelper = AppUtils.CreateDbHelper())
                {
                    string sql = "select * from frtype where typeid=@typeid";
                    dbHelper.AddParameter("@typeid", typeid);
                    IHashObject result = dbHelper.SelectFirstRow(sql);

                    obj["usercode"] = result.GetValue("usercode", "");
                    obj["faultexplain"] = result.GetValue("faultexplain", "");
                    obj["faultreason"] = result.GetValue("faultreason", "");
                }
            }
            return obj;

        }

        [WebMethod, NeedSyncProxy]
        public bool AddBaseInfo(IHashObject Params )
        {
            // Only a procedure return value of 0 counts as success; any other value yields false.
            bool flag = DataOpertion(Params) == 0 ? true : false;
            return flag;
        }

        private int DataOpertion(IHashObject obj)
        {
            //执行过程
            int result = AppUtilsFunction.ExecuteReturnValueProcedure("InsertFr", obj);
            return result;
        }


    }
}
