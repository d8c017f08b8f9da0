/*
 * Prepares the POS account page: it exposes the branch selector state, a prefilled branch object
 * and a PosAtypeDataSource over the page parameters. Its Delete web method calls FZPosCash with
 * "删" as @Type for one record id and returns the procedure's return value.
 */
using System;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;

namespace CarpaServer.Pos
{
    public class PosAtypeService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            Context["BranchEnable"] = true;
            HashObject obj = new HashObject();

            // A JM operator is locked to their own branch: the branch id and name are prefilled
            // and the selector is disabled. Other users get an empty object and an enabled
            // selector.
            if (AppUtils.UserInfo.IsJmOperator)
            {
                obj["ctypeid"] = AppUtils.UserInfo.BranchID;
                obj["cfullname"] = AppUtils.UserInfo.BranchName;
                Context["BranchEnable"] = false;
            }

            Context["objData"]=obj;
            Context["atypedatasource"] = new PosAtypeDataSource(PageParams);

            

        }

        [WebMethod]
        public int Delete(int recId)
        {
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                dbHelper.AddParameter("@Type", "删");
                dbHelper.AddParameter("@Rec", recId);
                dbHelper.AddParameter("@Branchid", "");
                dbHelper.AddParameter("@AtypeId", "");
                dbHelper.AddParameter("@TaxRate", 0);
                dbHelper.AddParameter("@Comment", "");
                return dbHelper.ExecuteReturnValueProcedure("FZPosCash");
            }
        }
    }
}
