/*
 * Handles the bill print control settings. Initialize sets the enable flag from the control page
 * parameter. doOk updates the BillPrintControl row for one voucher type in the current user's
 * branch and returns "success" or "failed" instead of throwing.
 */
using System;

using Galbenia.Web;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;

namespace CarpaServer.BillCodeSet
{
    public class BillPrintSetService : PageService
    {
        public override void Initialize()
        {
            // A control value other than 0 or 1 leaves enable unset in Context.
            if (this.PageParams.GetValue<int>("control") == 0)
                Context["enable"] = false;
            if (this.PageParams.GetValue<int>("control") == 1)
                Context["enable"] = true;

            base.Initialize();

        }
        [Galbenia.Web.Ajax.WebMethod]
        public string doOk(IHashObject obj)
        {
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                try
                {
                    dbHelper.BeginTransaction();
                    // This only updates an existing row for this Vchtype and branch; no row is
                    // inserted when none matches.
                    string sqlUpdate = "Update BillPrintControl SET Control=@Control,MaxPrintNum=@MaxPrintNum,Pwd=@Pwd WHERE Vchtype=@Vchtype AND BranchID=@BranchID";
                    int vchtype = obj.GetValue<int>("vchtype");
                    int control = obj.GetValue<int>("control");
                    int printnum = obj.GetValue<int>("printnum");
                    string pwd = obj.GetValue<string>("pwd");


                    dbHelper.AddParameter("@Control", control);
                    dbHelper.AddParameter("@MaxPrintNum", printnum);
                    // A missing password is stored as an empty string.
                    dbHelper.AddParameter("@Pwd", pwd ?? string.Empty);
                    dbHelper.AddParameter("@Vchtype", vchtype);
                    dbHelper.AddParameter("@BranchID", AppUtils.UserInfo.BranchID.ToString());
                    dbHelper.ExecuteNonQuerySQL(sqlUpdate);

                    dbHelper.CommitTransaction();
                    return "success";
                }
                catch (Exception)
                {
                    return "failed";
                }
            }

        }
    }
}
