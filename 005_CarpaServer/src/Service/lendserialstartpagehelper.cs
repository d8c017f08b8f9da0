/*
 * Reads and writes the opening serial numbers kept in GP_initLendPTypeSerial for one ptypeid,
 * btypeid and ktypeid combination. List searches them by substring. AddSerial inserts one serial
 * and AddMuiSerial inserts a batch, both through the GP_InsertIniLendPTypeSerial procedure. The
 * ifborrow flag picks the columns: 1 matches BTypeID2 with Flag 1, and any other value matches
 * BTypeID1 with Flag 0. The add methods reuse this pairing when they recount. They report back in
 * a HashObject holding re (0 for success), msg, and serialQty, the number of serials now stored
 * for that combination.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Galbenia.Web.Script;
using System.Collections;

namespace CarpaServer.Service
{
    class LendSerialStartPageHelper
    {
        public static DataTable List(IDictionary<string, object> queryParams)
        {
            DataTable mydt = new DataTable();

            string ptypeid = queryParams["ptypeid"].ToString();
            string btypeid = queryParams["btypeid"].ToString();
            string ktypeid = queryParams["ktypeid"].ToString();
            // A literal % typed by the user is wrapped as [%], so SQL Server's LIKE matches it as
            // a character instead of a wildcard. For example, "A%1" searches for "A[%]1".
            string txtsercheck = queryParams["querySerial"].ToString().Replace("%", "[%]");
            decimal cgprice = 0;
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                dbHelper.AddParameter("@ptypeid", ptypeid);
                dbHelper.AddParameter("@btypeid", btypeid);
                dbHelper.AddParameter("@ktypeid", ktypeid);
                dbHelper.AddParameter("@sn", txtsercheck);
                // ifborrow must convert to an integer. A value of 1 selects the BTypeID2/Flag 1
                // rows; any other value selects the BTypeID1/Flag 0 rows.
                if (Convert.ToInt32(queryParams["ifborrow"]) == 1)
                    mydt = dbHelper.ExecuteSQL("SELECT Serial FROM GP_initLendPTypeSerial WHERE PTypeID =@ptypeid AND BTypeID2 = @btypeid AND KTypeID =@ktypeid AND Flag =1 AND Serial LIKE '%'+@sn+'%'");
                else
                    mydt = dbHelper.ExecuteSQL("SELECT Serial FROM GP_initLendPTypeSerial WHERE PTypeID =@ptypeid AND BTypeID1 = @btypeid AND KTypeID =@ktypeid AND Flag =0 AND Serial LIKE '%'+@sn+'%'");
            }
            return mydt;
        }

        /// <summary>
        /// 序列号录入
        /// </summary>
        /// <param name="obj"></param>
        public static HashObject AddSerial(HashObject obj)
        {
            int re = 0;
            DataRow r;
            int serialQty = 0;
            
            HashObject result = new HashObject();

            string ptypeid = ((object)obj["ptypeid"]).ToString();
            string btypeid = ((object)obj["btypeid"]).ToString();
            string ktypeid = ((object)obj["ktypeid"]).ToString();

            string serial = ((object)obj["serial"]).ToString();
            string ifBorrow = ((object)obj["ifBorrow"]).ToString();
            
            // The defaults describe success, and each failure below overwrites re and msg.
            result["re"] = 0;
            result["serialQty"] = 0;
            result["msg"] = "添加序列号【 " + serial + " 】成功";
            
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                // The length check runs only when UserConfig.mngSerial is set and the product row
                // exists. A missing product falls through to the insert.
                if (UserConfig.mngSerial)
                {
                    dbHelper.AddParameter("@typeid", ptypeid);
                    r = dbHelper.ExecuteFirstRowSQL("select fullname,ifserial,serialcount from ptype where typeid=@typeid");
                    if (r != null)
                    {
                        String goodsname = r["fullname"].ToString();
                        bool ifserial = r["ifserial"].ToString() == "1" ? true : false;
                        int serialcount = Convert.ToInt32(r["serialcount"]);

                        // Rejects the serial when the product is marked ifserial, has a nonzero
                        // serialcount, and the serial length differs. For example, serialcount 12
                        // with serial "AB123" (5 chars) returns re 1 before any insert. A
                        // serialcount of 0 turns the check off.
                        if (ifserial && serialcount != 0 && !String.IsNullOrEmpty(serial) && serialcount != serial.Length)
                        {
                            result["re"] = 1;
                            result["msg"] = String.Format("\n\n该序列号长度与商品[{0}]的设置长度 {1} 不符，请确认后重试！", goodsname, serialcount);
                            return result;
                        }
                    }
                }

                AppUtils.GetBaseInfo("ptype", ptypeid, 3);
                AppUtils.GetBaseInfo("btype", btypeid, 3);
                AppUtils.GetBaseInfo("stock", ktypeid, 3);

                // The procedure's return code decides the outcome: 0 is success, and 1, -1, -2 and
                // -3 map to the messages below. ifBorrow "1" sends 17, any other value sends 18,
                // and ifBorrow itself is passed as well.
                re = dbHelper.ExecuteReturnValueProcedure("GP_InsertIniLendPTypeSerial", serial, ktypeid, ptypeid, btypeid, AppUtils.GetCruDate(), ifBorrow == "1" ? "17" : "18", ifBorrow);

                if (re == 1)
                {
                    result["re"] = 1;
                    result["msg"] = "期初仓库中存在【" + serial + "】同样的序列号！";
                }
                else if (re == -1)
                {
                    result["re"] = 1;
                    result["msg"] = "录入序列号失败！";
                }
                else if (re == -2)
                {
                    result["re"] = 1;
                    result["msg"] = "由于采用了借欠的校验模式，序列号【" + serial + "】在真实库中不存在，请确认后重试！";
                }
                else if (re == -3)
                {
                    result["re"] = 1;
                    result["msg"] = "由于采用了借欠的校验模式，录入借出序列号【" + serial + "】的商品与仓库必须与真实库的一致，请确认后重试！";
                }

                // The total is recounted only after a successful insert, using the same column
                // pairing as List. On failure serialQty stays 0.
                if (re == 0)
                {
                    dbHelper.AddParameter("@ptypeid", ptypeid);
                    dbHelper.AddParameter("@btypeid", btypeid);
                    dbHelper.AddParameter("@ktypeid", ktypeid);
                    if (ifBorrow == "1")
                    {
                        string rdSql = "SELECT ISNULL(Count(Serial),0) AS SerialCount FROM GP_initLendPTypeSerial WHERE PTypeID = @ptypeid AND BTypeID2 = @btypeid AND KTypeID = @ktypeid AND Flag = 1";
                        r = dbHelper.ExecuteFirstRowSQL(rdSql);
                    }
                    else
                    {
                        string rdSql = "SELECT ISNULL(Count(Serial),0) AS SerialCount FROM GP_initLendPTypeSerial WHERE PTypeID = @ptypeid AND BTypeID1 = @btypeid AND KTypeID = @ktypeid AND Flag = 0";
                        r = dbHelper.ExecuteFirstRowSQL(rdSql);
                    }

                    if (r != null)
                    {
                        serialQty = Convert.ToInt32(r["serialcount"]);
                    }
                }
            }

            result["serialQty"] = serialQty;
            return result;

        }

        /// <summary>
        /// 批量序列录入
        /// </summary>
        /// <param name="obj"></param>
        public static HashObject AddMuiSerial(HashObject obj)
        {
            int re = 0;
            DataRow r;
            int serialQty = 0;

            HashObject result = new HashObject();

            string ptypeid = ((object)obj["ptypeid"]).ToString();
            string btypeid = ((object)obj["btypeid"]).ToString();
            string ktypeid = ((object)obj["ktypeid"]).ToString();
            string ifBorrow = ((object)obj["ifBorrow"]).ToString();
            string serial = ((object)obj["serial"]).ToString();

            // The batch arrives as one string with serials separated by the character я. For
            // example, "ABCDяEFGH" gives two serials.
            string[] serialArry = serial.Split(Convert.ToChar("я"));

            result["re"] = 0;
            result["msg"] = "批量添加序列号成功";
            result["serialQty"] = 0;

            /*双重检查商品的序列号长度与词典设置是否相符*/
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                // Unlike AddSerial, a missing product row is rejected here with re -1, and a
                // length mismatch returns re -2.
                if (UserConfig.mngSerial)
                {
                    dbHelper.AddParameter("@typeid", ptypeid);
                    r = dbHelper.ExecuteFirstRowSQL("select fullname,ifserial,serialcount from ptype where typeid=@typeid");
                    if (r != null)
                    {
                        String goodsname = r["fullname"].ToString();
                        bool ifserial = r["ifserial"].ToString() == "1" ? true : false;
                        int serialcount = Convert.ToInt32(r["serialcount"]);

                        // Checks every length at once. n serials of length c joined by single
                        // separators make n*c + n - 1 characters, so (length + 1) / (c + 1) must
                        // equal n. With c = 4, "ABCDяEFGH" has length 9, and 10 / 5 = 2 matches
                        // the 2 pieces.
                        if (ifserial && serialcount != 0 && !String.IsNullOrEmpty(serial) && (serial.Length + 1) / (serialcount + 1) != serialArry.Length)
                        {
                            result["re"] = -2;
                            result["msg"] = String.Format("\n\n该序列号长度与商品[{0}]的设置长度 {1} 不符，请确认后重试！", goodsname, serialcount);
                            return result;
                        }
                    }
                    else
                    {
                        result["re"] = -1;
                        result["msg"] = "该商品不是一个有效的库存商品，请确认后重试！";
                        return result;
                    }
                }

                AppUtils.GetBaseInfo("ptype", ptypeid, 3);
                AppUtils.GetBaseInfo("btype", btypeid, 3);
                AppUtils.GetBaseInfo("stock", ktypeid, 3);

                // All inserts share one transaction, which is committed only after every serial
                // returned 0. A thrown exception rolls it back and is rethrown.
                dbHelper.BeginTransaction();
                try
                {
                    for (int i = 0; i < serialArry.Length; i++)
                    {
                        re = dbHelper.ExecuteReturnValueProcedure("GP_InsertIniLendPTypeSerial", serialArry[i], ktypeid, ptypeid, btypeid, AppUtils.GetCruDate(), ifBorrow == "1" ? "17" : "18", ifBorrow);

                        if (re == 1)
                        {
                            result["re"] = 1;
                            result["msg"] = "期初仓库中存在【" + serialArry[i] + "】同样的序列号！";
                        }
                        else if (re == -1)
                        {
                            result["re"] = 1;
                            result["msg"] = "录入序列号失败！";
                        }
                        else if (re == -2)
                        {
                            result["re"] = 1;
                            result["msg"] = "由于采用了借欠的校验模式，序列号【" + serialArry[i] + "】在真实库中不存在，请确认后重试！";
                        }
                        else if (re == -3)
                        {
                            result["re"] = 1;
                            result["msg"] = "由于采用了借欠的校验模式，录入借出序列号【" + serialArry[i] + "】的商品与仓库必须与真实库的一致，请确认后重试！";
                        }

                        // Stops at the first nonzero code, with msg naming that serial.
                        if (re != 0)
                        {
                            return result;
                        }
                    }

                    if (re == 0)
                    {
                        // The count is read after the commit, so serialQty includes the whole
                        // batch.
                        dbHelper.CommitTransaction();
                        dbHelper.AddParameter("@ptypeid", ptypeid);
                        dbHelper.AddParameter("@btypeid", btypeid);
                        dbHelper.AddParameter("@ktypeid", ktypeid);
                        if (ifBorrow == "1")
                        {
                            string rdSql = "SELECT ISNULL(Count(Serial),0) AS SerialCount FROM GP_initLendPTypeSerial WHERE PTypeID = @ptypeid AND BTypeID2 = @btypeid AND KTypeID = @ktypeid AND Flag = 1";
                            r = dbHelper.ExecuteFirstRowSQL(rdSql);
                        }
                        else
                        {
                            string rdSql = "SELECT isnull(Count(Serial),0) AS SerialCount FROM GP_initLendPTypeSerial WHERE PTypeID =@ptypeid AND BTypeID1 = @btypeid AND KTypeID = @ktypeid AND Flag =0";
                            r = dbHelper.ExecuteFirstRowSQL(rdSql);
                        }

                        if (r != null)
                        {
                            serialQty = Convert.ToInt32(r["serialcount"]);
                        }
                        result["serialQty"] = serialQty;
                    }
                }
                catch (Exception)
                {
                    dbHelper.RollbackTransaction();
                    throw;
                }
            }

            return result;

        }

    }
}
