/*
 * Backs the multi-barcode maintenance page. Initialize publishes the assist type list, a data
 * source bound to the page parameters and a set of flags. The web methods delete stored
 * multibarlist rows or check whether more than one bar type is configured. Each web method opens
 * and disposes its own DbHelper.
 */
using System;
using Galbenia.XiWa.Script;
using Galbenia.Web.Script;
using Galbenia.XiWa;
using Galbenia.Web.Ajax;
using System.Data;

namespace CarpaServer.Base
{
    public class USetPtypeMutliBarCodeService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();

            Context["AssisttypeList"] = AppUtils.GetAssisttype();
            Context["USetPtypeMutliBarCodeDataSource"] = new USetPtypeMutliBarCodeDataSource(PageParams);

            // These four flags are always true, unlike the UserLimit-backed flags below.
            Context["TMDZBBJTM"] = true;
            Context["TMDZBQCBXDZM"] = true;
            Context["TMDZBQCSYDZM"] = true;
            Context["TMDZBPLXGYXJ"] = true;

            Context["TMDZBDZMDR"] = UserLimit.TMDZB_DZMDR;
            Context["TMDZB_BJTM"] = UserLimit.TMDZB_BJTM;
            Context["TMDZB_QCBXDZM"] = UserLimit.TMDZB_QCBXDZM;
            Context["TMDZB_QCSYDZM"] = UserLimit.TMDZB_QCSYDZM;
            Context["TMDZB_DY"] = UserLimit.TMDZB_DY;
        }

        [WebMethod]
        public int CurClear(IHashObject obj)
        {
            int iResult = 1;
            string ptypeid = obj.GetValue<string>("ptypeid");
            string sSQL;
            int colorid = obj.GetValue<int>("colorid");
            int sizeid = obj.GetValue<int>("sizeid");
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                // A null ptypeid counts as empty and single quotes are doubled. colorid and sizeid
                // are ints, so they go in as digits: ptypeid A'1, colour 3 and size 0 give ptypeid
                // = 'A''1' and colorid = 3 and sizeid = 0.
                sSQL = "Delete multibarlist where ptypeid = '" + (ptypeid ?? "").Replace("'", "''") + "' and colorid = " + colorid + " and sizeid = " + sizeid + " ";
                iResult = dbHelper.ExecuteNonQuerySQL(sSQL);
            }
            return 0;
        }
        [WebMethod]
        [NeedSyncProxy]
        public bool isMultiBarExist()
        {
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                string sql = "SELECT COUNT(1) typecount FROM dbo.PtypeBarType";
                int iresult = dbHelper.ExecuteIntSQL(sql);
                // True only when PtypeBarType has at least two rows, so a single configured bar
                // type gives false.
                return iresult > 1;
            }
        }

        [WebMethod]
        public int PtypeClear(string ptypeid)
        {
            int iResult = 1;
            string sSQL;
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                // Removes every multibarlist row of the product across all colours and sizes,
                // whereas CurClear removes one colour and size pair.
                sSQL = "Delete multibarlist where ptypeid = '" + (ptypeid ?? "").Replace("'", "''") + "'  ";
                iResult = dbHelper.ExecuteNonQuerySQL(sSQL);
            }
            return 0;
        }
    }
}
