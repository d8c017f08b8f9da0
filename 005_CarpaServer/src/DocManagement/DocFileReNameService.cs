/*
 * Exposes a login-protected web method that renames a document file by passing the client's new
 * name, old name, path and record IDs to the Gp_ReNameDocFile stored procedure.
 */
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;

namespace CarpaServer.DocManagement
{
    [NeedLogin]
    public class DocFileReNameService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
        }

        [WebMethod]
        public void FileReName(Galbenia.Web.Script.IHashObject data)
        {
            using (Galbenia.Web.Script.DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                dbHelper.AddParameter("@newfilename", data["newfilename"]);
                dbHelper.AddParameter("@filename1", data["filename1"]);
                dbHelper.AddParameter("@pathid", data["pathid"]);
                // The @etypeid value comes from the session user, not from the client data.
                dbHelper.AddParameter("@etypeid", UserInfo.UserID);
                dbHelper.AddParameter("@id", data["id"]);
                dbHelper.ExecuteNonQueryProcedure("Gp_ReNameDocFile");
            }
        }


    }
}
