/*
 * Serves the barcode print-priority page. Initialize sends the page parameters and the list of bar
 * types. SaveBarCodeInfo then writes back the priority and print-first values, one product and bar
 * type per list item.
 */
using System;
using System.Collections.Generic;
using Galbenia.Web.Ajax;
using Galbenia.Web;
using Galbenia.Web.Script;
using System.Collections;
using System.Data;
using Galbenia.XiWa.Script;
namespace CarpaServer.Base
{
    public class UUpdateBarCodePRIService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            Context["info"] = PageParams;

            Context["UUpdateBarCodePRIDataSource"] = GetPtypeBar();
        }
        DataTable GetPtypeBar()
        {
            string sql = "";
            // pri and printfirst start as 0 for every bar type, and rows come in bartypeid order.
            sql = "select bartypeid,displaybarname as barname,0 as pri,0 as printfirst from ptypebartype order by bartypeid";
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                DataTable dtBartype = dbHelper.ExecuteSQL(sql);
                return dtBartype;
            }
        }

        [WebMethod]
        public string SaveBarCodeInfo(IList list)
        {
            int iResult = 0;
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                string sql="";
                string ptypeid = "";
                int barName = 0;
                int barPrice = 0;
                int printFirst = 0;

                foreach (IHashObject queryParams in list)
                {
                    sql = "";
                    ptypeid = queryParams.GetValue<string>("ptypeid");
                    ptypeid = (ptypeid ?? "").Replace("'", "''");
                    barName = queryParams.GetValue<int>("bartypeid");
                    barPrice = queryParams.GetValue<int>("pri");
                    printFirst = queryParams.GetValue<int>("printfirst");
                    // Bar type 1 lives in ptypebar and takes only pri, so its printfirst is
                    // ignored. Every other type updates multibarlist by product and bar type:
                    // {ptypeid A01, bartypeid 3, pri 2, printfirst 1} sets pri = 2 and printfirst
                    // = 1 where ptypeid = 'A01' and bartypeid = 3.
                    if (barName == 1)
                    {
                        sql = "update ptypebar set pri = " + barPrice + " where ptypeid = '" + ptypeid + "' ";
                    }
                    else
                    {
                        sql = "update multibarlist set pri = " + barPrice + " ,printfirst = " + printFirst + " where ptypeid = '" + ptypeid + "' and bartypeid = " + barName + " ";
                    }


                    // Statements run one at a time, in list order, on the same DbHelper.
                    iResult = dbHelper.ExecuteNonQuerySQL(sql);
                }
            }
            return "0";
        }
    }
}
