/*
 * Backs the color edit page. Initialize loads a color record (table code C) for typeid, or a copy
 * of copyTypeid, adds the ids and the operator, and sets the button and checkbox flags. Save
 * stores the record through ColorSizePageHelper and, when an existing color was changed,
 * regenerates its barcodes through BaseInfoBarGenerate. ExistsUserCode and HaveUniquecode answer
 * client-side checks against the database.
 */
using System;
using System.Data;
using System.Data.OleDb;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;

namespace CarpaServer.Base
{
    public class ColorEditService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            string parid = PageParams.GetValue<string>("parid","00000");
            IHashObject obj = new HashObject();

            string typeid = PageParams.GetValue<string>("typeid","");
            string copyTypeid = PageParams.GetValue<string>("copyTypeid","");
            // The empty HashObject created above is replaced by whatever GetBaseHashObject
            // returns.
            obj = BaseUtils.GetBaseHashObject("C", typeid, copyTypeid);

            obj["typeid"] = typeid;
            obj["parid"] = parid;
            obj["operaterid"] = AppUtils.UserInfo.UserID;
            obj["tablename"] = "C";
            Context["obj"] = obj;
                        // OK is always enabled for a new color (empty typeid); editing an existing
                        // one needs the YS_XG permission.
                        Context["btnOkEnabled"] = typeid == "" || UserLimit.YS_XG;
            Context["IsBillShow"] = PageParams.ContainsKey("IsBillShow") && PageParams.GetValue<bool>("IsBillShow") ? true : false;
            // The checkbox shows when the page is opened from a bill or when an existing color is
            // being edited.
            Context["chkVisible"] = (PageParams.ContainsKey("IsBillShow") && PageParams.GetValue<bool>("IsBillShow")) || (typeid!="") ? true : false;            
        }

        [WebMethod, NeedSyncProxy]
        public IHashObject ExistsUserCode(HashObject obj)
        {
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                // Checks the barcode column with a final argument of 0, where the stock page
                // checks usercode with 1.
                return BaseUtils.ExistsUserCode(dbHelper, obj["dbname"].ToString(), "barcode", obj["barcode"].ToString(),0);
            }
        }

        [WebMethod]
        public int Save(HashObject obj)
        {

            int value = ColorSizePageHelper.Save(obj);

            // Barcodes are regenerated only when the save returned 0, the client set ischanged,
            // and mode is M. A colorid missing from obj is sent as 0.
            if (value == 0 && obj.GetValue<bool>("ischanged", false) && obj.GetValue<string>("mode", "").Equals("M"))
            {
                using (DbHelper dbHelper = AppUtils.CreateDbHelper())
                {
                    dbHelper.AddParameter("@typeid", obj.GetValue<int>("colorid", 0));
                    dbHelper.AddParameter("@modes", "C");
                    dbHelper.ExecuteReturnValueProcedure("BaseInfoBarGenerate");
                }
            }

            return value;
        }

        [WebMethod, NeedSyncProxy]
        public bool HaveUniquecode(string pctypeid)
        {
            int intResult = 0;
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                dbHelper.AddParameter("@ColorId", pctypeid ?? "");
                // Returns true only when the query yields 1, meaning at least one PtypeUniquecode
                // row uses this color id. A null id is sent as an empty string.
                intResult = dbHelper.ExecuteIntSQL("SELECT TOP 1 1 FROM PtypeUniquecode WHERE [ColorId]=@ColorId");
            }

            return intResult == 1;
        }
    }
}
