/*
 * Stores a multi-value serial list in a per-call table for a serial filter page. AddMuiSerial
 * splits the posted serial text on a fixed separator character. It has Gp_SerialInMyTable prepare
 * a table named from the user ID and a dash-free GUID, inserts each piece as a row, and returns
 * that table name.
 */
using System;
using System.Web;
using System.Net.NetworkInformation;
using Galbenia.Web.Script;
using Galbenia.Web.Ajax;
using CarpaServer.Service;


namespace CarpaServer.Serial
{
    [Galbenia.Web.Script.NeedLogin]
    public class SerialDealFilterService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();

        }

        [WebMethod]
        public string AddMuiSerial(HashObject obj)
        {

            // An empty serial string returns an empty name without touching the database.
            if (obj["serial"].ToString() == "")
                return "";



            string times = Guid.NewGuid().ToString();
            times = times.Replace("-", "");
            string[] strArray = obj["serial"].ToString().Split('я');
            string tableName = "myserial" + UserInfo.UserID + times;

            using (DbHelper db = AppUtils.CreateDbHelper())
            {
                db.AddParameter("@OperatorId", UserInfo.UserID);
                db.AddParameter("@times", times);
                db.ExecuteNonQueryProcedure("Gp_SerialInMyTable");
                // Every piece, empty ones included, becomes its own row. For example, text with
                // one separator gives two inserts.
                for (int i = 0; i < strArray.Length; i++)
                {
                    db.AddParameter("@serial", strArray[i]);
                    db.ExecuteNonQuerySQL("insert into " + tableName + "(serial)values(@serial)");
                }
            }


            return "myserial" + UserInfo.UserID + times;
        }
    }

}
