/*
 * Imports an order bill into the database inside one transaction. SaveBill normalises billdate. It
 * then calls SaveBillIndex, which creates the header through FZInsertOrderBill and writes vchcode,
 * billno, billcode and bctypeid back into Bill. SaveBillDetail reads those values to write
 * bakdlyorder rows and their colour/size rows in bakdlyorderDetail, then totals each row.
 * SaveVirtualGoods and FZModifyVchnumber run next, and the transaction is then committed. Bill is
 * mutable state shared by these steps, so their order must be kept. On any exception the
 * transaction is rolled back and a new exception is thrown that carries only the original message
 * text.
 */
using System;
using System.Data;
using System.Web;
using System.Collections;
using System.Collections.Generic;
using Carpa;
using Galbenia.Web;
using Galbenia.Web.Ajax;
using Galbenia.Web.UI;
using Galbenia.Web.Script;
using Galbenia.Common;

namespace CarpaServer.vch
{
    /// <summary>
    /// 单据从订货会引入保存
    /// </summary>
    public static class SaveBillFromDRP
    {
        /// <summary>
        /// Returns a HashObject with billno, which equals the new vchcode, and billcode, which is
        /// the voucher number from GetVchNumber.
        /// </summary>
        public static IHashObject SaveBill(IHashObject Bill, PageService Service)
        {
            IHashObject returnValue = new HashObject();
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                // All three helper methods use this dbHelper, so their writes are committed or
                // rolled back together.
                dbHelper.BeginTransaction();
                try
                {
                    // 单据日期
                    Bill["billdate"] = Bill.ContainsKey("billdate") && (Bill["billdate"].CheckIsDate()) ? Bill.GetValue<DateTime>("billdate").DateToStr() : DateTime.Today.DateToStr();

                    // 保存单据索引
                    SaveBillIndex(Bill, dbHelper, Service);

                    // 写入明细
                    SaveBillDetail(Bill, dbHelper);

                    // 保存库存
                    if (Bill.GetValue<int>("vchcode") > 0) SaveVirtualGoods(Bill.GetValue<int>("vchcode"), 1, 2, dbHelper);
                    // billdate was set just above to the given date or today's date, formatted
                    // with DateToStr.
                    if (!string.IsNullOrEmpty(Bill.GetValue<string>("billdate")))
                    {
                        // FZModifyVchnumber runs after the details are saved and receives the
                        // vchtype and the bill date string.
                        dbHelper.ExecuteReturnValueProcedure("FZModifyVchnumber",
                            Convert.ToInt32(Bill["vchtype"]), Bill.GetValue<string>("billdate"));
                    }

                    dbHelper.CommitTransaction();
                    // billno and billcode were written into Bill by SaveBillIndex.
                    returnValue["billno"] = Bill.GetValue<string>("billno");
                    returnValue["billcode"] = Bill.GetValue<string>("billcode");
                }
                catch (Exception ex)
                {
                    // Rollback runs only when the helper still reports an open transaction.
                    if (dbHelper.HasBegunTransaction)
                        dbHelper.RollbackTransaction();
                    throw new Exception("保存订单失败,【" + ex.Message + "】");
                }
            }
            return returnValue;
        }

        /// <summary>
        /// 保存单据索引
        /// </summary>
        /// <param name="bill"></param>
        /// <param name="dbHelper"></param>
        private static void SaveBillIndex(IHashObject Bill, DbHelper dbHelper, PageService Service)
        {
            // The caller's summary is overwritten, so the summary parameter below always gets this
            // fixed text.
            Bill["summary"] = "订货会系统导入订单";
            string procName = "FZInsertOrderBill";
            dbHelper.AddParameter("inputno", AppUtils.UserInfo.UserID);
            string branchid = "", branchid2 = "", ktypeid = "", ktypeid2 = "";
            // A missing or null ktypeid becomes an empty string, which skips the branch lookup
            // below and leaves branchid as "".
            ktypeid = (Bill.ContainsKey("ktypeid") && Bill["ktypeid"] != null) ? Bill.GetValue<string>("ktypeid") : "";
            ktypeid2 = (Bill.ContainsKey("ktypeid2") && Bill["ktypeid2"] != null) ? Bill.GetValue<string>("ktypeid2") : "";

            if (!string.IsNullOrEmpty(ktypeid))
            {
                // Reads the branch of the warehouse, with single quotes doubled. If no stock row
                // is found, branchid stays empty.
                IHashObject stockRow = dbHelper.SelectFirstRow(string.Format("select branchid from stock where typeid='{0}'", ktypeid.Replace("'", "''")));
                if (stockRow != null) branchid = stockRow.GetValue<string>("branchid", "");
            }
            if (!string.IsNullOrEmpty(ktypeid2))
            {
                IHashObject stockRow2 = dbHelper.SelectFirstRow(string.Format("select branchid from stock where typeid='{0}'", ktypeid2.Replace("'", "''")));
                if (stockRow2 != null) branchid2 = stockRow2.GetValue<string>("branchid", "");
            }

            // 单据编号
            IHashObject temp = new HashObject();
            // The numbering request uses the same date fallback as the bill and the branch of the
            // first warehouse. ismustnosame is 0.
            temp["vchtype"] = Bill["vchtype"];
            temp["date"] = Bill.ContainsKey("billdate") && (Bill["billdate"].CheckIsDate()) ? Bill.GetValue<DateTime>("billdate").DateToStr() : DateTime.Today.DateToStr();
            temp["bctypeid"] = branchid;
            temp["ismustnosame"] = 0;
            string vchnumber = VchServiceUtils_BaseInfo.GetVchNumber(temp, Service);
            // For vchtype 8, only bctypeid is set, to the first warehouse's branch. For other
            // types the branches are swapped. Example: ktypeid in branch A, ktypeid2 in branch B
            // and vchtype 7 give bctypeid=B and bctypeid2=A. SaveBillDetail reads bctypeid,
            // falling back to bctypeid2.
            if (Bill.GetValue<int>("vchtype") == 8)
            {
                Bill["bctypeid"] = branchid;
            }
            else
            {
                Bill["bctypeid"] = branchid2;
                Bill["bctypeid2"] = branchid;
            }
            try
            {
                dbHelper.AddParameter("inputno", AppUtils.UserInfo.UserID);//录入人ID
                dbHelper.AddParameter("vchcode", 0);
                dbHelper.AddParameter("date", Bill.ContainsKey("billdate") && (Bill["billdate"].CheckIsDate()) ? Bill.GetValue<DateTime>("billdate").DateToStr() : DateTime.Today.DateToStr());
                dbHelper.AddParameter("number", vchnumber);
                dbHelper.AddParameter("vchtype", Bill.GetValue<int>("vchtype"));
                dbHelper.AddParameter("summary", (Bill.ContainsKey("summary") && Bill["summary"] != null) ? Bill.GetValue<string>("summary") : "");
                dbHelper.AddParameter("comment", (Bill.ContainsKey("comment") && Bill["comment"] != null) ? Bill.GetValue<string>("comment") : "");
                dbHelper.AddParameter("btypeid", (Bill.ContainsKey("btypeid") && Bill["btypeid"] != null) ? Bill.GetValue<string>("btypeid") : "");
                dbHelper.AddParameter("etypeid", (Bill.ContainsKey("etypeid") && Bill["etypeid"] != null) ? Bill.GetValue<string>("etypeid") : "");
                dbHelper.AddParameter("ktypeid", ktypeid);
                dbHelper.AddParameter("ktypeid2", ktypeid2);
                dbHelper.AddParameter("ifcheck", 0);
                dbHelper.AddParameter("checke", "");
                dbHelper.AddParameter("todate", Bill.ContainsKey("billdate") && (Bill["billdate"].CheckIsDate()) ? Bill.GetValue<DateTime>("billdate").DateToStr() : DateTime.Today.DateToStr());
                dbHelper.AddParameter("dtypeid", "");  //废弃 商场类型ID
                dbHelper.AddParameter("branchid", branchid);
                dbHelper.AddParameter("branchid2", branchid2);
                dbHelper.AddParameter("branchid3", "");
                dbHelper.AddParameter("siteid", "");
                dbHelper.AddParameter("ifaudit", 2);  //是否是下级单位订单  1 - 是  
                dbHelper.AddParameter("phid", 0);
                dbHelper.AddParameter("subscription", 0);
                // The procedure's return value is the new vchcode; the negative values checked
                // below are error codes.
                int vchcode = dbHelper.ExecuteReturnValueProcedure(procName);
                // These are written before the error checks, so Bill holds the returned code even
                // when it is negative. billno is the numeric vchcode and billcode is the text
                // number.
                Bill["vchcode"] = vchcode;
                Bill["billno"] = vchcode;
                Bill["billcode"] = vchnumber;
                // Only -1, -2, -3, -22 and -33 are turned into a VchCheckException, each with its
                // own message. Any other value is kept as the vchcode.
                if (vchcode == -1)
                {
                    throw VchCheckException.CreateError("创建单据索引失败，请确认后重试！");
                }
                else if (vchcode == -2)
                {
                    throw VchCheckException.CreateError("试用版到期，无法进行保存！");
                }
                else if (vchcode == -3)
                {
                    throw VchCheckException.CreateError("版本错误");
                }
                else if (vchcode == -33 || vchcode == -22)
                {
                    throw VchCheckException.CreateError("订单已经被单据调用过，无法进行保存！");
                }
            }
            catch (Exception ex)
            {
                // Every exception from the block goes through CheckSystemExceptionError with the
                // flag true, including the VchCheckExceptions thrown just above.
                VchServiceUtils.CheckSystemExceptionError(true, ex, ex.Message);
            }
        }

        /// <summary>
        /// 保存单据详细
        /// </summary>
        private static void SaveBillDetail(IHashObject Bill, DbHelper dbHelper)
        {
            // vchtype is kept as a string. It is parsed with int.Parse for the operation lookup
            // and passed as a string to the detail procedure.
            string VchType = Bill.GetValue<string>("vchtype");
            string detailprocedure = "FZInsertBakDlyOrder";
            string sql = "";
            int returnValue = 0;
            int tempVchcode = Bill.GetValue<int>("vchcode");
            // objFirst is null, so this reads Bill's ktypeid, or "" when it is missing or null.
            string ktypeid = SaveBillDetail_GetValue<string>("ktypeid", null, Bill, "");
            string ktypeid2 = "";
            // ktypeid2 here receives the warehouse's branchid, not a warehouse id.
            IHashObject stockRow = dbHelper.SelectFirstRow(string.Format("select branchid from stock where typeid='{0}'", (ktypeid ?? "").Replace("'", "''")));
            if (stockRow != null) ktypeid2 = stockRow.GetValue<string>("branchid", "");

            string listname = "details";
            // Gets the default operation id for this vchtype and the bill's bctypeid, with
            // bctypeid2 as the default. The same nOper is sent for every detail row.
            int nOper = VchServiceUtils_Config.GetOperationDefaultValue(dbHelper, int.Parse(VchType), Bill.GetValue<string>("bctypeid", Bill.GetValue<string>("bctypeid2")));
            // PTypeID and CTypeID remember the previous accepted row's product and colour.
            // Together with returnValue, they decide whether a row reuses the last bakdlyorder
            // row.
            string PTypeID = "";
            int CTypeID = 0;
            // Bill["details"] must be an IList whose elements are HashObject instances.
            foreach (HashObject row in (IList)Bill[listname])
            {
                // A row is skipped when ptid is empty, sku1id or sku2id is missing or not positive
                // (the default is -1), or qty rounds to zero at Pub_Qty precision.
                if (string.IsNullOrEmpty(row["ptid"] as string)) continue;
                if (row.GetValue<int>("sku1id", -1) <= 0) continue;
                if (row.GetValue<int>("sku2id", -1) <= 0) continue;
                if (NumberUtils.Round(row.GetValue<decimal>("qty"), AppUtils.ConfigNum.Pub_Qty) == 0) continue;
                int cTypeID = row.GetValue<int>("sku1id");
                int sTypeID = row.GetValue<int>("sku2id");
                decimal price = row.ContainsKey("price") && row["price"] != null ? NumberUtils.Round(row.GetValue<decimal>("price"), AppUtils.ConfigNum.Pub_Price) : 0;
                decimal qty = row.ContainsKey("qty") && row["qty"] != null ? NumberUtils.Round(row.GetValue<decimal>("qty"), AppUtils.ConfigNum.Pub_Qty) : 0;
                // A new bakdlyorder row is inserted only when the product changes, or the colour
                // changes within the same product. Otherwise the row joins the previous dlyorder.
                // Example: P/red, P/red, P/blue, P/red gives three header rows, because the second
                // red run no longer matches the previous colour.
                if (row["ptid"].ToString() != PTypeID || (row["ptid"].ToString() == PTypeID && cTypeID != CTypeID))
                {
                    try
                    {
                        // Parameters are added afresh for each procedure call.
                        dbHelper.AddParameter("vchcode", tempVchcode);
                        dbHelper.AddParameter("atypeid", VchServiceUtils_BillAtypeId.DF_Goods);
                        dbHelper.AddParameter("btypeid", (Bill.ContainsKey("btypeid") && Bill["btypeid"] != null) ? Bill.GetValue<string>("btypeid") : "");
                        dbHelper.AddParameter("etypeid", (Bill.ContainsKey("etypeid") && Bill["etypeid"] != null) ? Bill.GetValue<string>("etypeid") : "");
                        dbHelper.AddParameter("ktypeid", ktypeid);
                        dbHelper.AddParameter("ktypeid2", "");
                        dbHelper.AddParameter("ptypeid", row["ptid"].ToString());
                        dbHelper.AddParameter("blockno", row.ContainsKey("blockno") && row["blockno"] != null ? row.GetValue<string>("blockno") : "");

                        dbHelper.AddParameter("goodsno", row.ContainsKey("goodsno") && row["goodsno"] != null ? row.GetValue<int>("goodsno") : 0);
                        dbHelper.AddParameter("prodate", row.ContainsKey("prodate") && row["prodate"] != null ? row.GetValue<string>("prodate") : "");
                        dbHelper.AddParameter("comment", row.ContainsKey("remark") && row["remark"] != null ? row.GetValue<string>("remark") : "");
                        dbHelper.AddParameter("date", Bill.ContainsKey("billdate") && (Bill["billdate"].CheckIsDate()) ? Bill.GetValue<DateTime>("billdate").DateToStr() : DateTime.Today.DateToStr());
                        dbHelper.AddParameter("usedtype", 1);
                        dbHelper.AddParameter("period", 0);
                        dbHelper.AddParameter("ncostmode", 0);
                        dbHelper.AddParameter("vchtype", VchType);
                        dbHelper.AddParameter("unit", 0);
                        dbHelper.AddParameter("nordercode", 0);
                        dbHelper.AddParameter("norderdlycode", 0);
                        dbHelper.AddParameter("isover", 0);
                        dbHelper.AddParameter("iscomplement", 0);
                        dbHelper.AddParameter("ifsupply", 0);
                        dbHelper.AddParameter("packcode", "");
                        dbHelper.AddParameter("packqty", 0);
                        dbHelper.AddParameter("price", price);
                        dbHelper.AddParameter("discount", 100);
                        // discountprice repeats the rounded price, and the discount is fixed at
                        // 100.
                        dbHelper.AddParameter("discountprice", row.ContainsKey("price") && row["price"] != null ? NumberUtils.Round(row.GetValue<decimal>("price"), AppUtils.ConfigNum.Pub_Price) : 0);
                        dbHelper.AddParameter("tax", 0);
                        dbHelper.AddParameter("taxprice", 0);
                        dbHelper.AddParameter("costprice", 0);

                        dbHelper.AddParameter("colorid", cTypeID);
                        dbHelper.AddParameter("qty", qty);
                        // Example: qty 3 and price 12.50 give 37.50, rounded at Pub_Total
                        // precision. These amounts cover only the first row of the run and are
                        // recomputed after the loop.
                        dbHelper.AddParameter("total", NumberUtils.Round(qty * price, AppUtils.ConfigNum.Pub_Total));
                        dbHelper.AddParameter("discounttotal", NumberUtils.Round(qty * price, AppUtils.ConfigNum.Pub_Total));
                        dbHelper.AddParameter("tax_total", NumberUtils.Round(qty * price, AppUtils.ConfigNum.Pub_Total));
                        dbHelper.AddParameter("taxtotal", 0);
                        dbHelper.AddParameter("convert", 0);
                        dbHelper.AddParameter("bargaintotal", NumberUtils.Round(qty * price, AppUtils.ConfigNum.Pub_Total));
                        dbHelper.AddParameter("costtotal", 0);
                        dbHelper.AddParameter("opid", nOper);//操作ID
                        dbHelper.AddParameter("unitrate", 1);
                        dbHelper.AddParameter("singleunit", 0);


                        // The returned value is the dlyorder id. It is used by the retail price
                        // update and by the bakdlyorderDetail rows of this and later rows in the
                        // run.
                        returnValue = dbHelper.ExecuteReturnValueProcedure(detailprocedure);

                        // 零售价
                        sql = "update bakdlyorder set retailprice = isnull(a.price,0) from bakdlyorder b ";
                        // The left join sets retailprice to the product's 'lssj1' price, or to 0
                        // when that price is missing.
                        sql += "left join (select price,ptypeid from ptypeprice where pricetypeid='lssj1' and ptypeid='{1}') a on a.ptypeid=b.ptypeid ";
                        sql += "where b.dlyorder={0}";
                        sql = string.Format(sql, returnValue, row["ptid"].ToString().Replace("'", "''"));
                        dbHelper.ExecuteScalerSQL(sql);
                    }
                    catch (Exception ex)
                    {
                        // The error message names the product by the row's fullname.
                        VchServiceUtils.CheckSystemExceptionError(true, ex, @"商品『{0}』，明细信息保存错误！", row["fullname"].ToString());
                    }
                }

                // This merges into one row per dlyorder, colour and size. Example: two detail rows
                // for the same colour and size with qty 2 and 3 end up as one row with qty 5.
                try
                {
                    // 已经存在，返回已存在行的rowpos更新数量
                    sql = "if exists(select top 1 1 from bakdlyorderDetail where dlyorder={0} and colorid={1} and sizeid={2})";
                    sql = string.Format(sql, returnValue, cTypeID, sTypeID);
                    sql += " update bakdlyorderDetail set qty=qty+{0},total=total+{1},tax_total=tax_total+{1},bargaintotal=bargaintotal+{1},discounttotal=discounttotal+{1} ";
                    sql += " where dlyorder={2} and colorid={3} and sizeid={4} ";
                    // Each string.Format call fills only the placeholders appended before it:
                    // first the exists test, then the update, then the insert. The update adds
                    // qty*price unrounded, while the insert rounds it at Pub_Total.
                    sql = string.Format(sql, qty, qty * price, returnValue, cTypeID, sTypeID);
                    sql += @"else Insert Into bakdlyorderDetail (DlyOrder,ColorID,SizeID,Qty,CostTotal,Total,TaxTotal,Tax_Total,BargainTotal,[Convert],DiscountTotal) 
                                    Values({0},{1},{2},{3},{4},{5},{6},{7},{8},{9},{10}) ";
                    sql = string.Format(sql, returnValue, cTypeID, sTypeID, qty, 0, NumberUtils.Round(qty * price, AppUtils.ConfigNum.Pub_Total), 0, NumberUtils.Round(qty * price, AppUtils.ConfigNum.Pub_Total), NumberUtils.Round(qty * price, AppUtils.ConfigNum.Pub_Total), 0, NumberUtils.Round(qty * price, AppUtils.ConfigNum.Pub_Total));
                    dbHelper.ExecuteNonQuerySQL(sql);
                }
                catch (Exception ex)
                {
                    // This message uses the row's ptname, whereas the header error above uses
                    // fullname.
                    VchServiceUtils.CheckSystemExceptionError(true, ex, @"商品『{0}』，插入颜色尺码明细数量错误！", row["ptname"].ToString());
                }
                // Updated only for rows that passed the skip checks, so skipped rows do not break
                // a run.
                CTypeID = cTypeID;
                PTypeID = row["ptid"].ToString();
            }

            //修改单据条数及金额

            sql = @"update bakdlyorder set qty = b.qty,total=b.qty*price,discounttotal=b.qty*price, BargainTotal=b.qty*price,tax_total=b.qty*price from bakdlyorder a,";
            // For every bakdlyorder row of this vchcode, qty is set to the sum of its detail rows,
            // and each total to that qty times the row's price without rounding.
            sql += @" (select l.dlyorder, sum(l.qty) as qty from bakdlyorderdetail l INNER JOIN dbo.BakDlyOrder b1 ON l.DlyOrder=b1.DlyOrder WHERE b1.vchcode= {0} group by l.dlyorder) b where a.dlyorder = b.dlyorder and a.vchcode= {0}";
            sql = string.Format(sql, tempVchcode);
            dbHelper.ExecuteNonQuerySQL(sql);
        }

        /// <summary>
        /// Calls FZModifyVirtualGoods on the dlyorder data of vchcode. -601 and -602 become
        /// VchCheckException with their own messages, and any other code is returned. SaveBill
        /// calls this only when vchcode &gt; 0, with type 1 and savemode 2.
        /// </summary>
        public static int SaveVirtualGoods(int vchcode, int type, int savemode, DbHelper dbHelper)
        {
            int returnValue = 0;
            returnValue = dbHelper.ExecuteReturnValueProcedure("FZModifyVirtualGoods", "dlyorder", "", vchcode, type, "", savemode);
            if (returnValue == -601)
            {
                throw VchCheckException.CreateError("保存失败！\n保存订单时，系统不允许可用库存为负！");
            }
            if (returnValue == -602)
            {
                throw VchCheckException.CreateError("保存失败！\n保存草稿时，系统不允许可用库存为负！");
            }
            return returnValue;
        }

        /// <summary>
        /// Returns objFirst's value when the key is present and not null, otherwise objSecond's
        /// value under the same rule, otherwise Default. Either source may be null.
        /// </summary>
        private static T SaveBillDetail_GetValue<T>(string key, IHashObject objFirst, IHashObject objSecond, T Default)
        {
            if (objFirst != null && objFirst.ContainsKey(key) && objFirst[key] != null) return objFirst.GetValue<T>(key);
            else if (objSecond != null && objSecond.ContainsKey(key) && objSecond[key] != null) return objSecond.GetValue<T>(key);
            else return Default;
        }
    }
}
