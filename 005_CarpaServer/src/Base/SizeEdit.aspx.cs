/*
 * Backs a page that edits size records (table "S"). Initialize loads an existing size by typeid,
 * or a copy from copyTypeid, and then overwrites the identity fields. It also works out which
 * buttons and checkboxes the page shows. Save stores the record and, when an edited size's barcode
 * has changed, regenerates that size's barcodes. Two lookups let the client check for a duplicate
 * user code and for unique codes that reference the size.
 */
using System;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;

namespace CarpaServer.Base
{
    public class SizeEditService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            string parid = this.PageParams.GetValue<string>("parid", "00000");
            IHashObject obj = new HashObject();
            string typeid = this.PageParams.GetValue<string>("typeid", "");
            string copyTypeId = this.PageParams.GetValue<string>("copyTypeid", "");
            // The loaded record is overwritten below with the requested typeid and parid, so a
            // copy keeps the data of copyTypeid but not its identity.
            obj = BaseUtils.GetBaseHashObject("S", typeid, copyTypeId); 
            obj["typeid"] = typeid;
            obj["parid"] = parid;
            obj["operaterid"] = AppUtils.UserInfo.UserID;
            obj["tablename"] = "S";
            this.Context["obj"] = obj;
            // A new size (empty typeid) can always be saved; editing an existing size needs the
            // CM_XG right.
            this.Context["btnOkEnabled"] = typeid == "" || UserLimit.CM_XG;

            //是否单据跳转
            this.Context["IsBillShow"] = this.PageParams.ContainsKey("IsBillShow") && this.PageParams.GetValue<bool>("IsBillShow") ? true : false;
            // && binds tighter than ||, so the check is visible when the page was opened from a
            // bill, or when an existing size is being edited.
            this.Context["chkVisible"] = this.PageParams.ContainsKey("IsBillShow") && this.PageParams.GetValue<bool>("IsBillShow") || typeid != "" ? true : false;
      
        }

        [NeedSyncProxy]//用户编码
        [WebMethod]
        public IHashObject ExistsUserCode(HashObject obj)
        {
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                // obj must contain both dbname and barcode, because each is read with ToString.
                return BaseUtils.ExistsUserCode(dbHelper, obj["dbname"].ToString(), "barcode", obj["barcode"].ToString(), 0);
            }
        }

        /// <summary>
        /// 保存尺寸
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        [WebMethod]
        public int Save(HashObject obj)
        {
            // A return value of 0 is treated as success; only then is a barcode regeneration
            // considered.
            int rtn = ColorSizePageHelper.Save(obj);
            //对于修改操作，修改了条码后，要重新生成条码
            if (rtn == 0 && obj.GetValue<bool>("ischanged", false) && obj.GetValue<string>("mode", "").Equals("M"))
            {
                using (DbHelper dbHelper = AppUtils.CreateDbHelper())
                {
                    // The procedure receives the size's numeric sizeid, not the typeid string,
                    // together with mode "S".
                    dbHelper.AddParameter("@typeid", obj.GetValue<int>("sizeid", 0));
                    dbHelper.AddParameter("@modes", "S");
                    dbHelper.ExecuteReturnValueProcedure("BaseInfoBarGenerate");
                }
            }
            return rtn;
        }


        [NeedSyncProxy]
        [WebMethod]
        public bool HaveUniquecode(string pstypeid)
        {
            int returnN = 0;
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                dbHelper.AddParameter("@SizeId", pstypeid);
                // Returns 1 when any PtypeUniquecode row references this size, so the method is
                // true only in that case.
                returnN = dbHelper.ExecuteIntSQL("SELECT TOP 1 1 FROM PtypeUniquecode WHERE [SizeId]=@SizeId");
            }
            return returnN == 1;
        }

    }
}
