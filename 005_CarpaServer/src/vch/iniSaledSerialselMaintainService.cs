/*
 * Records opening unsettled sales serial numbers. Initialize builds a new bill header with the
 * current time, the next bill code and bill type 222. Save writes that header and then one serial
 * row per serial number, all inside a single transaction. The header's BillNumberId links every
 * serial row to it, and a failed insert rolls back the save and returns 0.
 */
using System.Collections.Generic;

using Galbenia.Web.Script;
using Galbenia.XiWa;
using Galbenia.Web.Ajax;
using System;


namespace CarpaServer.Vch
{
    /// <summary>
    /// 销售期初未结算序列号
    /// </summary>
    [NeedLogin]
    public class iniSaledSerialselMaintainService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            IHashObject bill = new HashObject();
            bill["billdate"] = DateTime.Now;
            bill["billcode"] = getBillCode();
            bill["billtype"] = 222;
            bill["billnumberid"] = -1;
            Context["bill"] = bill;
        }

        [WebMethodAttribute]
        public int Save(IHashObject data)
        {
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                string sql = string.Empty;
                // The batch inserts the header and then selects its BillNumberId by bill code, and
                // ExecuteIntSQL's result is used as the id that links the serial rows. The
                // placeholders are filled with the constants 222, 1 and 1 below.
                sql = @"INSERT InitSaleSeralIndex(BillDate,BillCode,BillType,checke,Stypeid,IsIni) VALUES(@billdate,@billcode,'{0}','{1}',@stypeid,'{2}')
                                      SELECT BillNumberId FROM InitSaleSeralIndex WHERE BillCode = @billcode";
                sql = string.Format(sql, 
                                    222,
                                    1,
                                    1);
                dbHelper.AddParameter("@billdate", data.GetValue<string>("billdate") ?? "");
                dbHelper.AddParameter("@billcode", data.GetValue<string>("billcode") ?? "");
                dbHelper.AddParameter("@stypeid", data.GetValue<string>("stypeid") ?? "");
                int result = -1;
                //插入主表序列单据
                try
                {
                    // The transaction starts here, so a failure on the header insert or on any
                    // later serial insert undoes everything already written.
                    dbHelper.BeginTransaction();
                    result = dbHelper.ExecuteIntSQL(sql);
                }
                catch (Exception ex)
                {
                    dbHelper.RollbackTransaction();
                    return 0;
                }

                //插入序列号表
                int paramIndex = 0;
                foreach (IHashObject row in data.GetValue<System.Collections.IList>("details"))
                {
                    // One detail row can carry several serial numbers joined by 'я', and each
                    // piece becomes its own serial row. For example, "A1яA2" gives two inserts
                    // that share the row's other fields. An empty serial still yields one row with
                    // an empty serial.
                    string[] str = row.GetValue<string>("serial", "").Split('я');
                    for (int i = 0; i < str.Length; i++)
                    {
                        // paramIndex runs across all rows and pieces, so every parameter name on
                        // the shared dbHelper is unique (_0, _1, _2 and so on). Reusing a suffix
                        // would clash with parameters already added.
                        string suffix = "_" + (paramIndex++).ToString();
                        string tempsql = @" INSERT initSaleSerialbill(BillNumerID,BTypeID1,BtypeID2,KtypeID,PtypeID,InKtypeTime,OutKTypeTime,Serial,State) VALUES('{0}',@btypeid1{1},@btypeid2{1},@ktypeid{1},@typeid{1},@indate{1},@outdate{1},@serial{1},'{2}')";
                        tempsql = string.Format(tempsql,
                                    result,
                                    suffix,
                                    2);
                        dbHelper.AddParameter("@btypeid1" + suffix, row.GetValue<string>("btypeid1") ?? "");
                        dbHelper.AddParameter("@btypeid2" + suffix, row.GetValue<string>("btypeid2") ?? "");
                        dbHelper.AddParameter("@ktypeid" + suffix, row.GetValue<string>("ktypeid") ?? "");
                        dbHelper.AddParameter("@typeid" + suffix, row.GetValue<string>("typeid") ?? "");
                        dbHelper.AddParameter("@indate" + suffix, row.GetValue<string>("indate") ?? "");
                        dbHelper.AddParameter("@outdate" + suffix, row.GetValue<string>("outdate") ?? "");
                        dbHelper.AddParameter("@serial" + suffix, str[i] ?? "");

                        try
                        {
                            dbHelper.ExecuteIntSQL(tempsql);
                        }
                        catch (Exception ex)
                        {
                            dbHelper.RollbackTransaction();
                            return 0;
                        }
                    }
                }

                // Reached only after every serial row has been inserted.
                dbHelper.CommitTransaction();
            }
            return 1;//成功
        }

        internal int getBillCode()
        {
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                // The next code is one more than the highest existing BillCode, or 1 on an empty
                // table. It is read on its own connection, before and outside Save's transaction.
                return dbHelper.ExecuteIntSQL("SELECT ISNULL(MAX(BillCode),0)+1 FROM InitSaleSeralIndex");
            }
        }
    }
}
