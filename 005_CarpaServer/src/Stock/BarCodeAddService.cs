/*
 * Manages barcode rules. Initialize loads the BarCode_Source rows for the dropdown. The client
 * calls checkRuleNames to test usercode and fullname for duplicates. SaveAddData then inserts one
 * barcode header and calls GP_BarCodeAdd once per grid row with the new header id. The header and
 * all rows are written inside a single transaction.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
namespace CarpaServer.Stock
{
    [NeedLogin]
    public class BarCodeAddService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            Context["drpdatasource"] = GetDatasource();
        }

        /// <summary>
        /// 获得条码规则下拉数据源
        /// </summary>
        /// <returns></returns>
        public IHashObjectList GetDatasource()
        {
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                // The CASE turns a DecimalLength of 0 into null, so those sources show an empty
                // decimal length.
                return dbHelper.Select(
                    "select ID,Fullname,(case DecimalLength when 0 then null else DecimalLength  end ) as DecimalLength  from BarCode_Source"
                    );
            }
        }


        /// <summary>
        /// 保存抬头界面数据
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        [WebMethod, NeedSyncProxy]
        public bool SaveAddData(IHashObject data)
        {
            int TempID = 0;
            object PITypeID;

            //商品数据
            System.Collections.IList glist = (System.Collections.IList)data["grid"];
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                // The header insert and every row call share this transaction. Any exception rolls
                // all of it back and returns false, so a partly saved rule is not committed.
                dbHelper.BeginTransaction();
                try
                {
                    dbHelper.AddParameter("@usercode", data["usercode"]);
                    dbHelper.AddParameter("@fullname", data["fullname"]);
                    dbHelper.AddParameter("@isprint", Convert.ToInt16(data["isprint"]));

                    // The insert and SELECT @@IDENTITY run as one batch, so the scalar is the id
                    // of the header just inserted. A null result is treated as a failed save.
                    PITypeID = dbHelper.ExecuteScalerSQL("insert into barcode (usercode,fullname,isprint) values (@usercode,@fullname,@isprint) select @@IDENTITY");

                    if (PITypeID == null)
                    {
                        dbHelper.RollbackTransaction();
                        return false;
                    }
                    // Convert.ToInt16 throws for ids above 32767, and the catch turns that into a
                    // rollback and false.
                    TempID = Convert.ToInt16(PITypeID);
                    for (int i = 0; i < glist.Count; i++)
                    {
                        IHashObject item = (IHashObject)glist[i];
                        dbHelper.AddParameter("@barcodeid", TempID);
                        dbHelper.AddParameter("@StartNum", item["startnum"]);
                        dbHelper.AddParameter("@EndNum", item["endnum"]);
                        dbHelper.AddParameter("@SourceID", item["id"]);
                        dbHelper.ExecuteNonQueryProcedure("GP_BarCodeAdd");
                    }

                }
                catch 
                {
                    if (dbHelper.HasBegunTransaction)
                        dbHelper.RollbackTransaction();
                    return false;
                }
                // Commit runs outside the try, so an exception from the commit itself propagates
                // instead of returning false.
                dbHelper.CommitTransaction();
            }
            return true;
        }



        /// <summary>
        /// 检查唯一性方法
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        [WebMethod, NeedSyncProxy]
        public int checkRuleNames(IHashObject data)
        {
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                dbHelper.AddParameter("@usercode", data["usercode"].ToString());
                // Return codes are 1 for a duplicate usercode, 2 for a duplicate fullname, and 0
                // for neither. Usercode is checked first, so a rule duplicating both returns 1.
                if (Convert.ToInt16(dbHelper.ExecuteScalerSQL("SELECT COUNT(ID) FROM BarCode WHERE UserCode=@usercode ")) > 0)
                {
                    return 1;
                }
                else 
                {
                    dbHelper.AddParameter("@fullname", data["fullname"].ToString());
                    if (Convert.ToInt16(dbHelper.ExecuteScalerSQL("SELECT COUNT(ID) FROM BarCode WHERE FullName=@fullname  ")) > 0)
                    {
                        return 2;
                    }
                     
                }
            }
            return 0;
        }




    }
}
