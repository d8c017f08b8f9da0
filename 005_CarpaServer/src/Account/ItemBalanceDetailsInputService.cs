/*
 * Backs a logged-in balance-entry page. Initialisation sets the notre page parameter to 0 if it is
 * missing, then fills the context with active currencies, today's date and the item types for
 * category "00001". The web methods return the level-1 item types for a category and turn a
 * comma-separated list of item IDs into their names.
 */
using System;
using CarpaServer;
using Galbenia.Web.Script;
using Galbenia.Web.Ajax;
using System.Data;

namespace CarpaServer.Account
{
   [NeedLogin]
   public class ItemBalanceDetailsInputService : PageService
   {
         public override void Initialize()
         {
                base.Initialize();
                this.PageParams.CheckSetValue("notre", 0);
                this.SetContext();
                
         }
         
         private void SetContext()
         {
               this.Context["ciddata"] =  this.GetCid();
               // The value carries only the date, with the time at midnight.
               this.Context["today"] = Convert.ToDateTime(System.DateTime.Today);
               this.Context["itemdata"] =  this.GetItem("00001");
         }

         private IHashObjectList GetCid()
         {
                using (DbHelper dbHelper = AppUtils.CreateDbHelper())
                {
                    // Only undeleted currencies, ordered by CId, with FullName returned under the
                    // alias cname.
                    return dbHelper.Select("select CId,FullName AS cname from Ac_Currency  where Deleted = 0 ORDER BY CId ASC ");
                }
         }
         
         [WebMethod]
         public IHashObjectList GetItem(string stypeid)
         {
            // Single quotes are doubled before the ID goes into the SQL text; a null ID is
            // formatted as an empty string, so the query compares STypeid with ''.
            string sql = string.Format("SELECT FullName AS itemfullname,typeId AS itemtypeid FROM dbo.ItemType WHERE STypeid = '{0}' AND leveal = 1", stypeid == null ? null : stypeid.Replace("'", "''"));
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                 try
                 {
                     return dbHelper.Select(sql);
                 }
                 catch (Exception)
                 {
                     // Any query error gives null instead of an exception, so callers must handle
                     // a null list.
                     return null;
                 }
            }

         }
         [WebMethod]
         public string GetItemNames(string ids)
         {
             string sql = string.Format("SELECT FullName FROM dbo.Ac_Items WHERE nId IN (SELECT a FROM dbo.f_split('{0}',','))", ids == null ? null : ids.Replace("'", "''"));
             string  returnvalue = "";
             using (DbHelper dbHelper = AppUtils.CreateDbHelper())
             {
                 DataTable getnameData = dbHelper.ExecuteSQL(sql);
                 foreach (DataRow dr in getnameData.Rows)
                 {
                     // Each name is prefixed by a comma: names A and B build ",A,B" and the
                     // leading comma is cut below to give "A,B", while no rows give an empty
                     // string.
                     returnvalue = returnvalue + "," + dr["fullname"];
                 }
                 return returnvalue.Length > 0 ? returnvalue.Substring(1) : returnvalue;
             }
         }
   }
}
