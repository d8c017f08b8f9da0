/*
 * Backs the page that edits the barcodes of one product, color and size combination. Initialize
 * lists every barcode type with its current code, empty where none is set. SaveBarCode first runs
 * CheckBarCode over the submitted rows. If any code is already used elsewhere under the same
 * barcode type, it returns that code and saves nothing. Otherwise each row goes to
 * FN_FZSavePtypeMultiBar and the method returns the string 0.
 */
using System.Collections.Generic;
using System.Data;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;

namespace CarpaServer.Base
{
    public class USetPtypeBarCodeService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();

            string ptypeid = PageParams.GetValue<string>("ptypeid","");
            // Color and size ids are read from the keys pctypeid and pstypeid; a missing key gives
            // 0.
            int pcolorid = PageParams.GetValue<int>("pctypeid",0);
            int psizeid = PageParams.GetValue<int>("pstypeid",0);

            Context["info"] = PageParams;
            Context["USetPtypeBarCodeDataSource"] = GetPtypeBar(ptypeid, pcolorid, psizeid);
        }

        private DataTable GetPtypeBar(string ptypeid, int colorid, int sizeid)
        {
            string szSql = "";
            // Lists every ptypebartype row and left-joins the codes found. Bartypeid 1 takes the
            // system code fullbarcode from ptypebar, and other types come from multibarlist. A
            // type with no match shows an empty BarCode through ISNULL.
            szSql = "select a.bartypeid,a.displaybarname as BarName,ISNULL(b.BarCode,'') as BarCode ";
            szSql += " from ptypebartype a ";
            szSql += " left join ( ";
            szSql += " select 1 as bartypeid,'系统码' as BarName,fullbarcode as BarCode " + " from ptypebar where ptypeid = @ptypeid and colorid = @colorid  and sizeid = @sizeid ";
            szSql += " union ";
            szSql += " select  a.bartypeid,b.displayBarName as BarName,BarCode ";
            szSql += " from  multibarlist a join ptypebartype  b on a.bartypeid = b.bartypeid " + " where ptypeid =  @ptypeid and colorid =  @colorid  and sizeid =  @sizeid ";
            szSql += " )b on a.bartypeid=b.bartypeid ";
            szSql += " order by a.bartypeid ";

            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                dbHelper.AddParameter("@ptypeid", ptypeid ?? "");
                dbHelper.AddParameter("@colorid", colorid);
                dbHelper.AddParameter("@sizeid", sizeid);
                DataTable table = dbHelper.ExecuteSQL(szSql);
                return table;
            }
        }

        /// <summary>
        /// Returns the first submitted barcode that is already taken, or an empty string when none
        /// is. A code is taken when multibarlist holds the same bartypeid and barcode on another
        /// product, or on the same product with a different color or size. For example, code X
        /// stored for product P, color 2, size 3 and submitted for P, color 2, size 4 is reported.
        /// </summary>
        private string CheckBarCode(System.Collections.IList list)
        {
            int intTmp = 0;
            string barCode = "";
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                foreach (IHashObject item in list)
                {
                    string ptypeid = item.GetValue<string>("ptypeid");
                    string textbarcode = item.GetValue<string>("barcode");
                    int bartypeid = item.GetValue<int>("bartypeid");
                    int colorid = item.GetValue<int>("colorid");
                    int sizeid = item.GetValue<int>("sizeid");
                    string sql = "";

                    sql = "select 1 from multibarlist where bartypeid = @bartypeid and   barcode = @barcode and ";
                    sql = sql + "(ptypeid <> @ptypeid or (ptypeid = @ptypeid and colorid <> @colorid) or (ptypeid = @ptypeid and sizeid <> @sizeid))";

                    dbHelper.AddParameter("@bartypeid", bartypeid);
                    dbHelper.AddParameter("@barcode", textbarcode ?? "");
                    dbHelper.AddParameter("@ptypeid", ptypeid ?? "");
                    dbHelper.AddParameter("@colorid", colorid);
                    dbHelper.AddParameter("@sizeid", sizeid);
                    intTmp = dbHelper.ExecuteIntSQL(sql);

                    // The loop stops at the first conflict, so only one code is returned.
                    if (intTmp != 0)
                    {
                        barCode = textbarcode;
                        break;
                    }

                }

                return barCode;
            }
        }

        /// <summary>
        /// The whole list is checked before any row is written, so a conflict leaves every barcode
        /// as it was.
        /// </summary>
        [WebMethod]
        public string SaveBarCode(System.Collections.IList list)
        {
            string barCode = "";
            barCode = CheckBarCode(list);
            if (barCode != "")
            {
                return barCode;
            }

            int intResult = 0;
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                // Each row is saved with its own procedure call on a single DbHelper.
                foreach (IHashObject item in list)
                {
                    dbHelper.AddParameter("Ptypeid", item.GetValue<string>("ptypeid"));
                    dbHelper.AddParameter("ColorID", item.GetValue<int>("colorid"));
                    dbHelper.AddParameter("SizeID", item.GetValue<int>("sizeid"));
                    dbHelper.AddParameter("BarTypeID", item.GetValue<int>("bartypeid"));
                    dbHelper.AddParameter("BarCode", item.GetValue<string>("barcode"));

                    intResult = dbHelper.ExecuteReturnValueProcedure("FN_FZSavePtypeMultiBar");
                }
            }

            return "0";
        }
    }
}
