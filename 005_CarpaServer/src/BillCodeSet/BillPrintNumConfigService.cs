/*
 * Seeds per-branch print limit rows in BillPrintControl, returns the current user's branch rows to
 * the page, and writes edited rows back. Initialize calls getData on every page load and stores
 * the result under "dataSource". getData runs a delete, a seeding batch and a select in one
 * transaction, so the grid always reads the rows it may just have inserted. doOk takes the grid
 * rows and updates Control, MaxPrintNum and Pwd for each Vchtype, always for the user's own
 * branch. The lowercase keys it reads (vchtype, control, printnum, pwd) match the column names and
 * aliases of getData's select.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Collections;
using System.Collections.Generic;
using Galbenia.Web.Ajax;
using Galbenia.XiWa;
using Galbenia.Web.Script;
using System.Linq;

namespace CarpaServer.BillCodeSet
{
    public class BillPrintNumConfigService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            Context["dataSource"] = getData();
        }
        /// <summary>
        /// Returns a hash whose "xwgrid" entry holds the current branch's rows. On any error the
        /// whole transaction is rolled back, so no seeded rows stay behind.
        /// </summary>
        public IHashObject getData()
        {
            //确保门店对应的小票关系存在（销售出库单、同价调拨单、变价调拨单、销售换货单、销售退货单、加盟配货、其他出库）
            string Insert1 = " IF NOT EXISTS (SELECT 1 FROM BillPrintControl WHERE  BranchID  LIKE '00001%' ) ";
            // Insert1 fills the fixed branch '00001' only when no row exists for any BranchID
            // starting with '00001'. Its seven bill types include 222 but not 234.
            Insert1 += " BEGIN ";
            Insert1 += " INSERT INTO BillPrintControl(Vchtype,BranchID,BillName,Control,MaxPrintNum,Pwd) VALUES(11,'00001','销售出库单',0,0,'') ";
            Insert1 += " INSERT INTO BillPrintControl(Vchtype,BranchID,BillName,Control,MaxPrintNum,Pwd) VALUES(17,'00001','同价调拨单',0,0,'') ";
            Insert1 += " INSERT INTO BillPrintControl(Vchtype,BranchID,BillName,Control,MaxPrintNum,Pwd) VALUES(21,'00001','变价调拨单',0,0,'') ";
            Insert1 += " INSERT INTO BillPrintControl(Vchtype,BranchID,BillName,Control,MaxPrintNum,Pwd) VALUES(24,'00001','销售换货单',0,0,'') ";
            Insert1 += " INSERT INTO BillPrintControl(Vchtype,BranchID,BillName,Control,MaxPrintNum,Pwd) VALUES(45,'00001','销售退货单',0,0,'') ";
            Insert1 += " INSERT INTO BillPrintControl(Vchtype,BranchID,BillName,Control,MaxPrintNum,Pwd) VALUES(222,'00001','加盟商配货单',0,0,'') ";
            Insert1 += " INSERT INTO BillPrintControl(Vchtype,BranchID,BillName,Control,MaxPrintNum,Pwd) VALUES(251,'00001','其它出库单',0,0,'') ";
            Insert1 += " END ";

            // Insert2 walks every branch picked by the cursor query and gives each one seven rows
            // with Control, MaxPrintNum and Pwd set to 0, 0 and ''. The set includes 234 instead
            // of 222.
            string Insert2 = " DECLARE @BranchID VARCHAR(50)  ";
            Insert2 += "DECLARE cursor1 CURSOR FOR ";
            // A branch with even one existing BillPrintControl row is skipped entirely, so a bill
            // type added to the insert list later never reaches branches that were already seeded.
            // Only branches with Sonnum=0 are picked.
            Insert2 += " SELECT BranchID FROM Branch WHERE BranchID NOT LIKE '00001%' AND BranchID!= '00000%' AND BranchID!= '00004' AND Sonnum=0  AND BranchID NOT IN (SELECT BranchID FROM BillPrintControl GROUP BY BranchID) ";
            Insert2 += " OPEN cursor1 FETCH NEXT FROM cursor1 INTO @BranchID ";
            Insert2 += "  WHILE @@FETCH_STATUS=0 ";
            Insert2 += "  BEGIN ";
            Insert2 += "  INSERT INTO BillPrintControl(Vchtype,BranchID,BillName,Control,MaxPrintNum,Pwd) VALUES(11,@BranchID,'销售出库单',0,0,'') ";
            Insert2 += "  INSERT INTO BillPrintControl(Vchtype,BranchID,BillName,Control,MaxPrintNum,Pwd) VALUES(17,@BranchID,'同价调拨单',0,0,'') ";
            Insert2 += "  INSERT INTO BillPrintControl(Vchtype,BranchID,BillName,Control,MaxPrintNum,Pwd) VALUES(21,@BranchID,'变价调拨单',0,0,'') ";
            Insert2 += "  INSERT INTO BillPrintControl(Vchtype,BranchID,BillName,Control,MaxPrintNum,Pwd) VALUES(24,@BranchID,'销售换货单',0,0,'') ";
            Insert2 += "  INSERT INTO BillPrintControl(Vchtype,BranchID,BillName,Control,MaxPrintNum,Pwd) VALUES(45,@BranchID,'销售退货单',0,0,'') ";
            Insert2 += "  INSERT INTO BillPrintControl(Vchtype,BranchID,BillName,Control,MaxPrintNum,Pwd) VALUES(251,@BranchID,'其它出库单',0,0,'') ";
            Insert2 += "  INSERT INTO BillPrintControl(Vchtype,BranchID,BillName,Control,MaxPrintNum,Pwd) VALUES(234,@BranchID,'加盟商退货单',0,0,'') ";

            // Fetching again at the end of the body advances @@FETCH_STATUS. Without it the WHILE
            // loop would never end.
            Insert2 += "  FETCH  NEXT FROM cursor1 INTO @BranchID ";
            Insert2 += "  END ";
            // The cursor is declared under a fixed name, so it has to be closed and deallocated
            // before the next call can declare cursor1 again on the same connection.
            Insert2 += "  CLOSE cursor1  DEALLOCATE cursor1 ";

            // MaxPrintNum is aliased to printnum, and Pwd is returned twice, as Pwd and as
            // surePwd.
            string sql = "SELECT Vchtype,Billname,Control,MaxPrintNum AS printnum,Pwd,Pwd AS surePwd FROM BillPrintControl WHERE BranchID ='{0}'";
            sql = string.Format(sql, AppUtils.UserInfo.BranchID);
            IHashObject singleReturn = new HashObject();
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                try
                {
                    dbHelper.BeginTransaction();
                    // Removes type 222 rows for branches under '00004'. This runs before seeding,
                    // and Insert2 never inserts 222, so the batch does not recreate them.
                    dbHelper.ExecuteNonQuerySQL("DELETE FROM BillPrintControl WHERE Vchtype=222 AND BranchID LIKE '00004%'");
                    // Both scripts are sent as one batch on the transaction's connection.
                    dbHelper.ExecuteNonQuerySQL(Insert1 + Insert2);
                    singleReturn.Add("xwgrid", dbHelper.Select(sql));
                    dbHelper.CommitTransaction();
                    return singleReturn;
                }
                catch (Exception ex)
                {
                    dbHelper.RollbackTransaction();
                    // After the rollback, callers receive a plain Exception carrying only the
                    // original message.
                    throw new Exception(ex.Message);
                }
            }
        }

        /// <summary>
        /// Each list item must carry vchtype, control and printnum as integers and pwd as a string.
        /// All updates share one transaction, which is committed only after the last row succeeds.
        /// </summary>
        [WebMethod]
        public string doOk(IList list)
        {
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                try
                {
                    dbHelper.BeginTransaction();
                    foreach (IHashObject rowData in list)
                    {
                        string sql="Update BillPrintControl SET Control={0},MaxPrintNum={1},Pwd='{2}' WHERE Vchtype={3} AND BranchID='{4}'";
                        int Vchtype=rowData.GetValue<int>("vchtype");
                        int Control=rowData.GetValue<int>("control");
                        int MaxPrintNum=rowData.GetValue<int>("printnum");
                        string Pwd=rowData.GetValue<string>("pwd");
                        // A null password becomes empty, and single quotes are doubled so the
                        // value stays inside the SQL literal: ab'c is written as 'ab''c'.
                        Pwd = (Pwd ?? "").Replace("'", "''");
                        sql=string.Format(sql,Control,MaxPrintNum,Pwd,Vchtype,AppUtils.UserInfo.BranchID);
                        dbHelper.ExecuteNonQuerySQL(sql);
                    }
                    dbHelper.CommitTransaction();
                    return "success";
                }
                catch (Exception)
                {
                    // Any exception, including a missing or non-numeric key, is reported as
                    // "failed" instead of being thrown. CommitTransaction has not run at that
                    // point.
                    return "failed";
                }
            }
        }
    }
}
