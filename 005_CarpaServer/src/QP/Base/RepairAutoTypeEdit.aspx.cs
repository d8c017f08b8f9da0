/*
 * Backs the edit page for repair algorithm base records. On load it publishes the form's starting
 * values: blank for a new or copied record, or the stored row looked up by typeid. AddData sends
 * the edited fields and the operation code to a stored procedure and clears the cached "wctype"
 * base info when the procedure returns 0. ExistsCode is a duplicate check: it returns the full
 * name of a clashing record, or an empty string if there is none.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;


using Galbenia.Web.Script;
using Galbenia.Web.Ajax;

using Galbenia.XiWa.Script;

namespace CarpaServer.QP.Base
{
    /// <summary>
    /// [QP] 维修算法基础资料
    /// </summary>
    [NeedLogin]
    public class RepairAutoTypeEditService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();

            // The form reads its initial usercode, fullname and pycode from the "pds" entry built
            // here.
            Context["pds"] = returnData(this.PageParams);
        }

        private IHashObject returnData(IHashObject PageParams)
        {
            IHashObject resultData = new HashObject();
                        
            // The ntype codes "a" and "c" both start from an empty form. Any other code, such as
            // "m" for modify, loads the existing row.
            if (PageParams["ntype"].ToString() == "a" || PageParams["ntype"].ToString() == "c")
            {
                // 如果是新建或复制，则返回为空欠值
                resultData["usercode"] =  "";
                resultData["fullname"] =  "";
                resultData["pycode"] =  "";
            }
            else
            {
                using (DbHelper dbHelper = AppUtils.CreateDbHelper())
                {
                    // The lookup reads typeid from the page parameters, so an edit request must
                    // carry it.
                    dbHelper.AddParameter("@typeid", PageParams["typeid"].ToString());

                    // 依据typeid获取所有基本信息
                    DataRow dr = dbHelper.ExecuteSingleRowSQL(
                          "SELECT * FROM QP_RepairAutoType WHERE TypeId = @typeid");
                    resultData["usercode"] = dr["usercode"];
                    resultData["fullname"] = dr["fullname"];
                    resultData["pycode"] = dr["pycode"];

                }
            }
            return resultData;

        }

        [WebMethod]
        public int AddData(IHashObject data)
        {
            Int32 ret = 0;
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                dbHelper.AddParameter("@typeid", data["typeid"].ToString());
                dbHelper.AddParameter("@usercode", data["usercode"].ToString());
                dbHelper.AddParameter("@fullname", data["fullname"].ToString());
                dbHelper.AddParameter("@pycode", data["pycode"].ToString());

                // The same procedure handles new, copy and modify. ntype tells it which operation
                // to perform.
                dbHelper.AddParameter("@ntype", data["ntype"].ToString());

                try
                {
                    dbHelper.ExecuteProcedureAndReturnValue("QP_DealRepairAutoType",
                      ref  ret);

                }
                catch (Exception)
                {
                    // Any failure in the procedure is replaced by this fixed-message exception.
                    // The original exception is not attached to it.
                    throw new Exception("执行新增算法出错！");
                }
                
            }

            if (ret == 0)
            {
                // The cache is only cleared when the procedure reports 0. Any other return value
                // leaves the cached base info as it was.
                XWProfileCache.Current.InvalidateBaseInfoCache("wctype");
            }
            // 应该是新建成功时，返回为0，否则返回其它值
            return ret;

        }
        [NeedSyncProxy]
        [WebMethod]
        public string ExistsCode(String typeid, String usercode, String ntype, String pycode)
        {
            String result = "";
            // In the default check, the entered code clashes if it equals either an existing
            // usercode or an existing fullname.
            string SQLQuery = @"SELECT fullname FROM QP_RepairAutoType WHERE (usercode = @usercode or fullname = @usercode)";
            if (ntype == "m")
                SQLQuery = @"SELECT fullname FROM QP_RepairAutoType WHERE TypeId <> @typeid AND (usercode = @usercode or fullname = @usercode or pycode=@pycode)";
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                dbHelper.AddParameter("@typeid", typeid);
                dbHelper.AddParameter("@usercode", usercode);
                dbHelper.AddParameter("@pycode", pycode);
                DataRow dr = dbHelper.ExecuteFirstRowSQL(
                    SQLQuery);
                // The method returns the first clashing record's full name, or an empty string
                // when no row matches.
                result = dr == null ? "" : dr["fullname"].ToString();
            }
            return result;
        }


    }
}
