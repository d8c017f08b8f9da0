/*
 * Reads a three-character flag string from the distributingshowformat table when the page is set
 * up and turns each character into a boolean in Context. Characters 0, 1 and 2 drive showfzsl,
 * showcbjj and showcbje, and "1" means true. Save writes a new string back.
 */
using System.Linq;
using System.Data;
using Galbenia.Web;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using CarpaServer;

namespace CarpaServer.Stock
{
    [NeedLogin]
    public class StockDistributingFormatService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            string format = GetFormatString();
            // The stored value needs at least three characters, because Substring(2, 1) reads the
            // third one.
            Context["showfzsl"] = format.Substring(0, 1) == "1";
            Context["showcbjj"] = format.Substring(1, 1) == "1";
            Context["showcbje"] = format.Substring(2, 1) == "1";
        }

        private string GetFormatString()
        {
            using (DbHelper dh = AppUtils.CreateDbHelper())
            {
                DataTable dt = dh.ExecuteSQL("select * from distributingshowformat");
                // An empty table yields the default "011": showfzsl is false and the other two
                // flags are true.
                if (dt.Rows.Count == 0)
                    return "011";
                else
                    return dt.Rows[0]["value"].ToString(); 
            }
        }

        [WebMethod]//保存按钮
        public void Save(string formatstring)
        {
            using (DbHelper dh = AppUtils.CreateDbHelper()) 
            {
                dh.AddParameter("@formatstring", formatstring);
                // The update has no WHERE clause, so every row gets the new value. With an empty
                // table nothing is written and the default stays in force.
                dh.ExecuteNonQuerySQL("update distributingshowformat set value=@formatstring");
            }
        }

    }
}
