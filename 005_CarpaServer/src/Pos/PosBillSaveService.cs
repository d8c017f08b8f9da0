/*
 * Saves a POS sale bill in one transaction. SaveBill deserializes the JSON into a BillIndex and
 * opens the database chosen by name. It writes the header, the detail lines and the payment
 * accounts in that order, then commits; any exception rolls everything back and returns false.
 * SaveIndex stores the new bill number id on the bill, and SaveDetial and SaveMultAccount use it
 * to link their rows.
 */
using System;
using Galbenia.Web.Script;
using Galbenia.Web.Ajax;
using System.Data;
using CarpaServer.Common;
using Galbenia.XiWa;
using Galbenia.XiWa.Script;
using System.Data.SqlClient;

namespace CarpaServer.Pos
{
    /// <summary>
    /// PosBillSaveService 的摘要说明
    /// </summary>
    public class PosBillSaveService : Galbenia.Web.Ajax.PageService
    {
        [Galbenia.Web.Ajax.WebMethod]
        public bool SaveBill(string billstring, string database)
        {
            // The POS sends the bill as its JSON text (PosBillSaveServiceProxy: SaveBill(billstring, database)).
            BillIndex bill = JavaScriptSerializer.CreateInstance().Deserialize<BillIndex>(billstring);
            // The connection string is resolved from the database name, so a single service can
            // write to several databases.
            string constr = PosLoginService.GetConnectionString(database);
            using (DbHelper db = new DbHelper(constr))
            {
                db.BeginTransaction();
                // Only the steps inside this try are rolled back into false. A failure in
                // Deserialize or in opening the connection happens earlier and propagates to the
                // caller.
                try
                {
                    // The server's current time replaces any date sent by the POS.
                    bill.BillDate = System.DateTime.Now;
                    // SaveIndex must run first, because it sets bill.PosBillNumberID, which the
                    // detail and account rows carry.
                    this.SaveIndex(bill, db);
                    this.SaveDetial(bill, db);
                    this.SaveMultAccount(bill, db);
                    db.CommitTransaction();
                    return true;
                }
                catch (Exception)
                {
                    // Any failure in the three steps undoes all of them. The exception is
                    // swallowed, so the caller only sees false.
                    db.RollbackTransaction();
                    return false;
                }
            }
        }
        private void SaveIndex(BillIndex bill,DbHelper db)
        {
            // Only the date part is sent, as a culture-formatted short date string.
            db.AddParameter("@billdate", bill.BillDate.ToShortDateString());
            db.AddParameter("@billcode", bill.BillCode);
            db.AddParameter("@SID", bill.SID);
            db.AddParameter("@BID", bill.BID);
            db.AddParameter("@KID", bill.KID);
            db.AddParameter("@EID", bill.EID);
            db.AddParameter("@POSID", bill.POSID);
            db.AddParameter("@VipCardID", bill.VipCardID);
            db.AddParameter("@ScoreCardID", bill.ScoreCardID);
            db.AddParameter("@TotalQty", bill.TotalQty);
            db.AddParameter("@DisCount", bill.DisCount);
            db.AddParameter("@TotalMoney", bill.TotalMoney);
            db.AddParameter("@PreferenceMoney", bill.PreferenceMoney);
            db.AddParameter("@TotalInMoney", bill.TotalInMoney);
            db.AddParameter("@CashMoney", bill.CashMoney);
            db.AddParameter("@ChangeMoney", bill.ChangeMoney);
            db.AddParameter("@BackBillnumberID", bill.BackBillnumberID);
            // The incoming PosBillNumberID is sent as @UpLoadBillnumberID. The procedure's return
            // value then overwrites it with the server-side bill number id.
            db.AddParameter("@UpLoadBillnumberID", bill.PosBillNumberID);
            bill.PosBillNumberID = db.ExecuteReturnValueProcedure("Gp_SavePosBillIndex");
        }
        private void SaveDetial(BillIndex bill, DbHelper db)
        {
            // Columns added by name only are of type string, so each value below is stored in its
            // string form.
            string[] flds = new string[] {"BillNumberID","PID","Qty","OldPrice","RetailPrice","Tax",
                "DisCount","Price","Total","UnitID","UnitRate"};
            DataTable dt = new DataTable();
            foreach (string fld in flds)
            {
                dt.Columns.Add(fld);
            }

            foreach (BillDetail detail in bill.details)
            {
                // i walks flds in order, so the assignments below must follow the array. Adding a
                // field means adding it in both places.
                int i = 0;
                DataRow row = dt.NewRow();
                row[flds[i++]] = bill.PosBillNumberID;
                row[flds[i++]] = detail.PID;
                row[flds[i++]] = detail.Qty;
                row[flds[i++]] = detail.OldPrice;
                row[flds[i++]] = detail.RetailPrice;
                row[flds[i++]] = detail.Tax;
                row[flds[i++]] = detail.Discount;
                row[flds[i++]] = detail.Price;
                row[flds[i++]] = detail.Total;
                row[flds[i++]] = detail.UnitID;
                row[flds[i++]] = detail.UnitRate;
                dt.Rows.Add(row);
            }
            // All lines go to Gp_SavePosBillDT in one call as the single @details parameter. An
            // empty details list sends an empty table.
            db.AddParameter("@details", dt);
            db.ExecuteReturnValueProcedure("Gp_SavePosBillDT");
             
        }
        /// <summary>
        /// Inserts one PosMulAccount row per account with a nonzero ATotal and a nonzero ATypeID.
        /// For example, accounts (ATypeID 3, 50) and (ATypeID 0, 20) insert only the first.
        /// </summary>
        private void SaveMultAccount(BillIndex bill, DbHelper db)
        {
            foreach (BillAccout account in bill.accounts)
            {
                if (account.ATotal != 0 && account.ATypeID != 0)
                {
                    db.AddParameter("@BillNumberID", bill.PosBillNumberID);
                    db.AddParameter("@ATypeID", account.ATypeID);
                    db.AddParameter("@ATotal", account.ATotal);
                    db.AddParameter("@VipCardID", account.VipCardID);
                    // The values are bound as parameters, not concatenated into the SQL text.
                    string sql = "INSERT into PosMulAccount(billnumberid,atypeID,Atotal,vipcardID)";
                    sql = sql + " Values(@BillNumberID,@ATypeID,@ATotal,@VipCardID)";
                    db.ExecuteNonQuerySQL(sql);
                }
            }
        }
    }
}
