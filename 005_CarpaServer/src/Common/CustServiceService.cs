/*
 * Shows and saves a single row of contact details from the ProxyInfo table. Initialize reads the
 * row into a hash exposed as DataSource, using empty strings for every field when the query fails
 * or returns nothing, and sets whether editing is allowed. Save writes through the
 * GP_InsertProxyInfo procedure and is refused for every user except the one whose ID is "00000".
 */
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using Galbenia.XiWa.Script;
using System;
using System.Data;

namespace CarpaServer.Common
{
    [NeedLogin]
    public class CustServiceService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            IHashObject dataSource = new HashObject();
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                DataRow dr;
                try
                {
                    // Any exception from the query is swallowed and handled the same as an absent
                    // row.
                    dr = dbHelper.ExecuteSingleRowSQL("select * from ProxyInfo");
                }
                catch (Exception)
                {
                    dr = null;
                }
                if (dr != null)
                {
                    dataSource["company"] = dr["compname"];
                    dataSource["linkaddr"] = dr["linkaddr"];
                    dataSource["linkman"] = dr["linkman"];
                    // Column and key names differ here: linkphone is exposed as linktel and note
                    // as comment, and Save reads these same hash keys.
                    dataSource["linktel"] = dr["linkphone"];
                    dataSource["email"] = dr["email"];
                    dataSource["comment"] = dr["note"];
                }
                else
                {
                    dataSource["company"] = "";
                    dataSource["linkaddr"] = "";
                    dataSource["linkman"] = "";
                    dataSource["linktel"] = "";
                    dataSource["email"] = "";
                    dataSource["comment"] = "";
                }
            }
            // The same "00000" comparison guards Save, so the page flag and the server method
            // agree on who may edit.
            Context["enableModify"] = AppUtils.UserInfo.UserID == "00000";
            Context["DataSource"] = dataSource;
        }

        [WebMethod]
        public bool Save(HashObject obj)
        {
            if (AppUtils.UserInfo.UserID != "00000")
            {
                return false;
            }
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {

                // Arguments are positional, so the order company, address, phone, email, contact,
                // comment must match the procedure; only a return value of 0 counts as success.
                int reval = dbHelper.ExecuteReturnValueProcedure("GP_InsertProxyInfo", obj["company"], 
                    obj["linkaddr"], obj["linktel"], obj["email"], obj["linkman"], obj["comment"]);
                if (reval == 0)
                {
                    return true;
                }
                return false;
            }
        }


    }
}
