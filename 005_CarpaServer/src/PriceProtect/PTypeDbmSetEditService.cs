/*
 * Backs a login-protected code edit page: Initialize copies four page parameters into Context as
 * pds, and SaveUserCode sends the edited values to Gp_DealPTypeMultiCode, returning its return
 * value and output text together.
 */
using Galbenia.Web.Script;
using Galbenia.Web.Ajax;

namespace CarpaServer.PriceProtect
{
    /// <summary>
    /// PTypeDbmSetEditService 的摘要说明
    /// </summary>
    [NeedLogin]
    public class PTypeDbmSetEditService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            IHashObject pds = new HashObject(); 
            // bfullname, fullname and pusercode must be present; only usercode may be missing, and
            // then it becomes an empty string.
            pds["bfullname"] = PageParams["bfullname"].ToString();
            pds["pfullname"] = PageParams["fullname"].ToString();
            pds["pusercode"] = PageParams["pusercode"].ToString();
            pds["cusercode"] = PageParams["usercode"] == null ? "" : PageParams["usercode"].ToString();
            Context["pds"] = pds;
        }

        [WebMethod]
        public object[] SaveUserCode(HashObject obj)
        {
            int rtnvalue = 0;
            string strout = "";
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                dbHelper.AddParameter("@pcode", ((object)obj["pusercode"]).ToString());
                dbHelper.AddParameter("@bname", ((object)obj["bfullname"]).ToString());
                dbHelper.AddParameter("@code", ((object)obj["cusercode"]).ToString());
                // @rvalue is registered as an output parameter before execution so the procedure
                // can write back text, which is read from objout after the call.
                dbHelper.AddOutputParameter("@rvalue", "");
                IHashObject objout;
                rtnvalue = dbHelper.ExecuteOutputParameterProcedureAndReturnValue("Gp_DealPTypeMultiCode", out objout);
                strout = objout["@rvalue"].ToString();
            }
            // Index 0 holds the procedure's integer return value, index 1 the @rvalue text.
            return new object[]{rtnvalue,strout};
        }
    }
}
