/*
 * Edits a price group and its detail rows. Initialize echoes the incoming page parameters into the
 * context, both whole and field by field, for the edit form. PMUpdate and PMInsert both flatten
 * the detail rows into one delimited string and call the FZPMOption procedure: PMUpdate with mode
 * "M" and named parameters including a detail-edited flag, PMInsert with mode "A" and positional
 * arguments. Both reuse one DbHelper field that is created on first use.
 */
using System.Text;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using System.Data;
using System.Data.SqlClient;

namespace CarpaServer.Base
{
    /// <summary>
    /// 价格组编辑 服务端
    /// </summary>
    public class PMOptionEditService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            Context["obj"] = PageParams;

            Context["PMID"] = PageParams.GetValue<int>("PMID");
            Context["usercode"] = PageParams.GetValue<string>("usercode");
            Context["PMname"] = PageParams.GetValue<string>("PMname");
            Context["Qty"] = PageParams.GetValue<int>("Qty");
            Context["IsStop"] = PageParams.GetValue<bool>("IsStop");
            Context["Remark"] = PageParams.GetValue<string>("Remark");
            Context["detailPagerDS"] = PageParams.GetValue<object[]>("detailPagerDS");
            Context["isvisiable"] = PageParams.GetValue<bool>("isvisiable");
        }

        /// <summary>
        /// Shared by both save methods and created only when first needed.
        /// </summary>
        private DbHelper dbHelper = null;

        /// <summary>
        /// 保存
        /// </summary>
        /// <param name="pmOptionObj"></param>
        /// <returns></returns>
        [WebMethod]
        public int PMUpdate(IHashObject pmOptionObj)
        {
            if (dbHelper == null)
            {
                dbHelper = AppUtils.CreateDbHelper();
            }
            dbHelper.CommandTimeout = 2000;
            // Each element of the detail list is cast to HashObject below, so the client must post
            // the rows as hash objects.
            object[] rowGridody = pmOptionObj.GetValue<object[]>("detailPagerDS");

            StringBuilder Detial = new StringBuilder();
            // Each detail row becomes "pmid,pstypeid,qty,=": rows {pmid 5, pstypeid 12, qty 3} and
            // {5, 14, 1} give "5,12,3,=5,14,1,=". An empty detail list sends an empty string.
            for (int i = 0; i < rowGridody.Length; i++)
            {
                HashObject ho = (HashObject)rowGridody[i];
                Detial.Append(ho.GetValue<int>("pmid"));
                Detial.Append(",");
                Detial.Append(ho.GetValue<int>("pstypeid"));
                Detial.Append(",");
                Detial.Append(ho.GetValue<int>("qty"));
                Detial.Append(",=");
            }
            // Named parameters let this call pass @PSDetailIsEdited, which PMInsert does not send;
            // it defaults to 0 when the posted object lacks it.
            dbHelper.AddParameter("@Mode", "M");
            dbHelper.AddParameter("@PMID", pmOptionObj.GetValue<int>("PMID"));
            dbHelper.AddParameter("@IsStop", pmOptionObj.GetValue<bool>("IsStop"));
            dbHelper.AddParameter("@usercode", pmOptionObj.GetValue<string>("usercode"));
            dbHelper.AddParameter("@PMname", pmOptionObj.GetValue<string>("PMname"));
            dbHelper.AddParameter("@Remark", pmOptionObj.GetValue<string>("Remark"));
            dbHelper.AddParameter("@Detial", Detial.ToString());
            dbHelper.AddParameter("@BranchID", AppUtils.UserInfo.BranchID);
            dbHelper.AddParameter("@OperatorID", AppUtils.UserInfo.UserID);
            dbHelper.AddParameter("@PSDetailIsEdited", pmOptionObj.GetValue<int>("PSDetailIsEdited", 0));
            // The procedure's return value is the result of the save.
            return dbHelper.ExecuteReturnValueProcedure("FZPMOption");
        }

        /// <summary>
        /// 保存
        /// </summary>
        /// <returns></returns>
        [WebMethod]
        public int PMInsert(IHashObject pmOptionObj)
        {
            if (dbHelper == null)
            {
                dbHelper = AppUtils.CreateDbHelper();
            }
            dbHelper.CommandTimeout = 2000;
            object[] rowGridody = pmOptionObj.GetValue<object[]>("detailPagerDS");

            // Built exactly as in PMUpdate, so both modes give the procedure the same detail
            // format.
            StringBuilder Detial = new StringBuilder();
            for (int i = 0; i < rowGridody.Length; i++)
            {
                HashObject ho = (HashObject)rowGridody[i];
                Detial.Append(ho.GetValue<int>("pmid"));
                Detial.Append(",");
                Detial.Append(ho.GetValue<int>("pstypeid"));
                Detial.Append(",");
                Detial.Append(ho.GetValue<int>("qty"));
                Detial.Append(",=");
            }

            // Arguments are positional, so their order must match the procedure's parameters:
            // mode, PMID, IsStop, usercode, PMname, Remark, detail string, branch and operator.
            return dbHelper.ExecuteReturnValueProcedure("FZPMOption", "A",
                                                    pmOptionObj.GetValue<int>("PMID"),
                                                    pmOptionObj.GetValue<bool>("IsStop"),
                                                    pmOptionObj.GetValue<string>("usercode"),
                                                    pmOptionObj.GetValue<string>("PMname"),
                                                    pmOptionObj.GetValue<string>("Remark"),
                                                    Detial.ToString(),
                                                    AppUtils.UserInfo.BranchID,
                                                    AppUtils.UserInfo.UserID);

        }

    }
}
