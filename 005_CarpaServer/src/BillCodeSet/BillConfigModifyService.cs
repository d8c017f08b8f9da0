/*
 * Lets a user rename one of two settings, chosen by acMode: with "A" it edits the disname column
 * of a vchcon row keyed by orderID, and otherwise the numberhead column of a vchtype row keyed by
 * vchtype. Initialize picks the page title and prompt for that mode and reads the current value
 * through GetszTypeName for display. SaveNewValue then writes the new value for the same mode and
 * key.
 */
using System;
using System.Web;

using Galbenia.Web.Script;
using Galbenia.Web.Ajax;

using CarpaServer.DbPage;
using Galbenia.XiWa.Script;
namespace CarpaServer.BillCodeSet
{
    public class BillConfigModifyService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            // Any acMode other than "A" falls to the numbering branch, here and in both database
            // methods.
            Context["title"] = PageParams["acMode"].ToString() == "A" ? "修改列名" : "修改编号";
            Context["edittitle"] = PageParams["acMode"].ToString() == "A" ? "请输入新的列名" : "请输入新的标识";
            Context["szTypeName"] = GetszTypeName(PageParams["acMode"].ToString(), PageParams["szTypeID"].ToString());
        }

        private string GetszTypeName(string acMode,string szTypeID) {
            using (DbHelper db=AppUtils.CreateDbHelper()){
                db.AddParameter("@szTypeID", szTypeID ?? "");
                if (acMode == "A") {

                    return db.ExecuteFirstRowSQL("SELECT disname FROM vchcon  where orderID = @szTypeID")["disname"].ToString();
                }
                else
                {
                    return db.ExecuteFirstRowSQL("SELECT numberhead FROM vchtype  where vchtype = @szTypeID")["numberhead"].ToString();
                }
            }
        }
        [WebMethod]
        public int SaveNewValue(string acMode,string NewValue,string szTypeID)
        {
            using(DbHelper db=AppUtils.CreateDbHelper())
            {
              string sqlstr;
              if(acMode=="A")
              {
                  sqlstr= "update vchcon set disname=@NewValue  where orderID = @szTypeID";
              }
              else
              {
                  sqlstr = "update vchtype set numberhead=@NewValue  where vchtype = @szTypeID";
              }
                try
                {
                    // The update runs inside a transaction, and on any exception it is rolled back
                    // and the exception rethrown, so a caller gets either 1 or an exception.
                    db.BeginTransaction();
                    
                        db.AddParameter("@NewValue", NewValue ?? "");
                        db.AddParameter("@szTypeID", szTypeID ?? "");
                        db.ExecuteNonQuerySQL(sqlstr);
                    
                    db.CommitTransaction();
                    return 1;//1为成功
                }
                catch (Exception)
                {
                    db.RollbackTransaction();
                    throw;
                }
            }
        }
    }
}
