/*
 * Fills the page context with print settings from sysdata and with the two configured print price
 * types from PriceType. Initialize first runs the base setup, then loads the plain options, then
 * price slot '' and price slot '2', then copies UserLimit.TMDY_XGLSM under 'xglsm'. Every query
 * opens and disposes its own DbHelper, and nothing is written back.
 */
using System;
using System.Linq;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using System.Data;
using Galbenia.Common;
using CarpaServer;
using Galbenia.Web;

namespace CarpaServer.Base
{
    public class SetPrintParameterService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();

            SetPrintParameter();
            // Slot '' reads sysdata 'printprice' into pricetypeid and displayname. Slot '2' reads
            // 'printprice2' into pricetypeid2 and displayname2.
            SetPriceType("");
            SetPriceType("2");
            Context["xglsm"] = UserLimit.TMDY_XGLSM;
        }

        private void SetPrintParameter()
        {
            string sql = "select subname,subvalue from sysdata where subname in ( 'printqty','isprintno','ptypeuniqueset')";

            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            using (DataTable table = dbHelper.ExecuteSQL(sql))
            {
                for (int i = 0; i < table.Rows.Count; i++)
                {
                    
                    // Keys are the lower-cased subnames, so a row stored as 'PrintQty' still lands
                    // under 'printqty'. A subname missing from sysdata leaves its key unset.
                    Context[table.Rows[i][0].ToString().ToLower()] = table.Rows[i][1];
                    
                }
            }
        }
        //打印价格
        private void SetPriceType(string priceNum)
        {

            string sUserID = "";
            string sSQL = string.Format(@"SELECT  [pricetypeid],[displayname] FROM  [PriceType] WHERE PriceTypeID=(select subvalue from sysdata where subname = 'printprice{0}')", priceNum);
            // User '00000' gets the configured price type with no filter. Any other user gets it
            // only if employeepower grants that price type to them under module 1201 and its type
            // is 's' or 'r'.
            if (!AppUtils.UserInfo.UserID.Equals("00000"))
            {
                sUserID = string.Format(" AND e.etypeid = '{0}'", AppUtils.UserInfo.UserID.ToString().Replace("'", "''"));
                sSQL = string.Format(@"SELECT DISTINCT  p.pricetypeid,p.displayname FROM [PriceType] p 
                                        INNER JOIN employeepower e ON e.actionid=p.pricetypeid 
                                        WHERE p.type IN('s','r') AND p.[PriceTypeID] =(select subvalue from sysdata where subname = 'printprice{0}')
                                        AND E.moduleid = '1201' {1} ", priceNum, sUserID);
            }
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            using (DataTable table = dbHelper.ExecuteSQL(sSQL))
            {
                if (table.Rows.Count > 0)
                {
                    Context["pricetypeid" + priceNum] = table.Rows[0][0];
                    Context["displayname" + priceNum] = table.Rows[0][1];
                }
                else
                {
                    Context["pricetypeid" + priceNum] = "";
                    Context["displayname" + priceNum] = "不打印单价";
                }
            }
        }

    }
}
