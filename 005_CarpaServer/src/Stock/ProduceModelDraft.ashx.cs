/*
 * Serves the ProduceModelDraft page and an Ajax method that runs the draft-generation procedure.
 * AutoCaoGao binds the operator and the client's arguments as named parameters and runs
 * Gp_AutoProceModelCaoGao. It returns the procedure's return value together with the @outBcode
 * output.
 */
using System;
using System.Collections.Generic;
using System.Web;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;

namespace CarpaServer.Stock
{
    [NeedLogin]
    public class ProduceModelDraftService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();

            // These three keys are read without defaults, so the page must be opened with mbname,
            // pfullname and nid.
            Context["mbname"] = ((IDictionary<string, object>)PageParams)["mbname"].ToString();
            Context["pfullname"] = ((IDictionary<string, object>)PageParams)["pfullname"].ToString();
            Context["nid"] = ((IDictionary<string, object>)PageParams)["nid"].ToString();
        }

        [WebMethod]
        public object[] AutoCaoGao(string nid, decimal qty, string ktypeid, string ktypeid1, string ntype)
        {
            int val = 0;
            string cause = "";
            using (DbHelper db = AppUtils.CreateDbHelper())
            {
                db.AddParameter("@OperatorId", UserInfo.UserID);
                db.AddParameter("@nid", nid);
                db.AddParameter("@qty", qty);
                db.AddParameter("@ktypeid", ktypeid);
                db.AddParameter("@ktypeid1", ktypeid1);
                db.AddParameter("@ntype", ntype);
                // Registered with an empty starting value, then read back after execution from the
                // output hash under the same name, including the @.
                db.AddOutputParameter("@outBcode", "");
                try
                {
                    IHashObject param;
                    val = db.ExecuteOutputParameterProcedureAndReturnValue("Gp_AutoProceModelCaoGao", out param);
                    cause = ((IDictionary<string, object>)param)["@outBcode"].ToString();
                }
                catch (Exception e)
                {
                    // Callers receive a plain Exception carrying the database message, or the
                    // fixed fallback text when that message is empty.
                    if (e.Message != "")
                    {
                        throw new Exception(e.Message);
                    }
                    else
                        throw new Exception("执行生成算法出错！");
                }
            }
            // Index 0 holds the procedure's return value and index 1 the @outBcode output.
            return new object[] { val, cause };
        }
    }
}
