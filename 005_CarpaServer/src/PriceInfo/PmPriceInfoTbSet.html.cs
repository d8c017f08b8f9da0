/*
 * Publishes which price-related columns are shown and stores each column's show flag in the
 * tbshowset table. Initialize asks GetPriceInfo about ten fixed column codes. Each call checks the
 * page's "columnsall" parameter and immediately writes the result through SaveData, so opening the
 * page rewrites all ten flags. The collected flags go to the page as "pds". SaveData is also a web
 * method, so the client can send any subset of the same keys to update only those rows.
 */
using System;
using Galbenia.Web;
using Galbenia.Web.Script;
using Galbenia.Web.Ajax;

namespace CarpaServer.PriceInfo
{
	[NeedLogin]
    public class PmPriceInfoTbSetService : PageService
	{
        public override void Initialize()
        {
            base.Initialize();
            IHashObject pds = new HashObject();
            pds["preprice1"] = GetPriceInfo("preprice1");
            // The key "preprice" is the one SaveData maps to the tbshowset row with usercode
            // 'preprice2'. The other nine keys match their row codes directly.
            pds["preprice"] = GetPriceInfo("preprice");
            pds["preprice3"] = GetPriceInfo("preprice3");
            pds["preprice4"] = GetPriceInfo("preprice4");
            pds["preprice5"] = GetPriceInfo("preprice5");
            pds["cost"] = GetPriceInfo("cost");
            pds["recprice"] = GetPriceInfo("recprice");
            pds["gprofit"] = GetPriceInfo("gprofit");
            pds["qty"] = GetPriceInfo("qty");
            pds["comment"] = GetPriceInfo("comment");
            Context["pds"] = pds;
        }

        /// <summary>
        /// Returns true when the column code is a key in "columnsall". The flag is saved under the
        /// lower-cased code, which equals the input for every code Initialize passes, so SaveData
        /// recognises it.
        /// </summary>
        public bool GetPriceInfo(String usercode)
        {
            IHashObject param = PageParams.GetValue<IHashObject>("columnsall");
            SaveData(new HashObject(new String[] { usercode.ToLower() }, new object[] { param.ContainsKey(usercode) }));
            return param.ContainsKey(usercode);
        }
        [WebMethod]
        public int SaveData(HashObject obj)
        {
            // Stays 0 when obj holds none of the known keys. Otherwise it ends as the affected-row
            // count of the last update run, not a total over all updates.
            int result = 0;
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                // Each recognised key runs its own update on the one connection, in this fixed
                // order, and unknown keys are ignored. Every value must be a bool, because the
                // cast throws InvalidCastException on anything else, including null.
                if (obj.ContainsKey("preprice1"))
                {
                    dbHelper.AddParameter("@preprice1", (bool)obj["preprice1"] ? true : false);              
                    result = dbHelper.ExecuteNonQuerySQL("update tbshowset set ifshow = @preprice1 where usercode = 'preprice1'");
                }
                if (obj.ContainsKey("preprice"))
                {
                    // Here the key "preprice" feeds the row whose usercode is 'preprice2'.
                    dbHelper.AddParameter("@preprice2", (bool)obj["preprice"] ? true : false);
                    result = dbHelper.ExecuteNonQuerySQL("update tbshowset set ifshow = @preprice2 where usercode = 'preprice2'");
                }
                if (obj.ContainsKey("preprice3"))
                {
                    dbHelper.AddParameter("@preprice3", (bool)obj["preprice3"] ? true : false);
                    result = dbHelper.ExecuteNonQuerySQL("update tbshowset set ifshow = @preprice3 where usercode = 'preprice3'");
                }
                if (obj.ContainsKey("preprice4"))
                {
                    dbHelper.AddParameter("@preprice4", (bool)obj["preprice4"] ? true : false);
                    result = dbHelper.ExecuteNonQuerySQL("update tbshowset set ifshow = @preprice4 where usercode = 'preprice4'");
                }
                if (obj.ContainsKey("preprice5"))
                {
                    dbHelper.AddParameter("@preprice5", (bool)obj["preprice5"] ? true : false);
                    result = dbHelper.ExecuteNonQuerySQL("update tbshowset set ifshow = @preprice5 where usercode = 'preprice5'");
                }
                if (obj.ContainsKey("cost"))
                {
                    dbHelper.AddParameter("@cost", (bool)obj["cost"] ? true : false);
                    result = dbHelper.ExecuteNonQuerySQL("update tbshowset set ifshow = @cost where usercode = 'cost'");
                }
                if (obj.ContainsKey("recprice"))
                {
                    dbHelper.AddParameter("@recprice", (bool)obj["recprice"] ? true : false);
                    result = dbHelper.ExecuteNonQuerySQL("update tbshowset set ifshow = @recprice where usercode = 'recprice'");
                }
                if (obj.ContainsKey("gprofit"))
                {
                    dbHelper.AddParameter("@gprofit", (bool)obj["gprofit"] ? true : false);
                    result = dbHelper.ExecuteNonQuerySQL("update tbshowset set ifshow = @gprofit where usercode = 'gprofit'");
                }
                if (obj.ContainsKey("qty"))
                {
                    dbHelper.AddParameter("@qty", (bool)obj["qty"] ? true : false);
                    result = dbHelper.ExecuteNonQuerySQL("update tbshowset set ifshow = @qty where usercode = 'qty'");
                }
                if (obj.ContainsKey("comment"))
                {
                    dbHelper.AddParameter("@comment", (bool)obj["comment"] ? true : false);
                    result = dbHelper.ExecuteNonQuerySQL("update tbshowset set ifshow = @comment where usercode = 'comment'");
                }
            }
            return result;
        }
	}
}
