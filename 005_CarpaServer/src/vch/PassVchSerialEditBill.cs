/*
 * Saves a serial adjustment bill by overriding the PassVch steps for conversion, detail checks,
 * saving and the summary text. Convert2Class removes blank in and out stock times from each detail
 * before the shared converter builds the Bill. CheckDetails wraps each new serial in a marker
 * character and totals quantity and amounts into the bill. Save writes the index first, which sets
 * bill.billnumberid. It then sends every detail in one table, saves custom columns, and saves the
 * code seed when BillCodeCreateTime is "0".
 */
using System;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using System.Collections;
using CarpaServer.Base;
using System.Data;

namespace CarpaServer.Vch
{
    public class PassVchSerialEditBill : PassVch
    {
        /// <summary>
        /// Blank inktypetime and outktypetime keys are removed rather than left as empty strings
        /// before PassVch_Helper.Convert2Class reads the hash.
        /// </summary>
        protected override Bill Convert2Class(IHashObject hashBill)
        {
            IList details = (IList)hashBill["details"];
            foreach (IHashObject detail in details)
            {
                if (String.IsNullOrEmpty(detail.GetValue<string>("inktypetime")))
                    detail.Remove("inktypetime");
                if (String.IsNullOrEmpty(detail.GetValue<string>("outktypetime")))
                    detail.Remove("outktypetime");
            }
            return PassVch_Helper.Convert2Class(hashBill);
        }

        /// <summary>
        /// Per-row save: calls GP_InsertSerialAdjustBill once per detail with bill.billnumberid.
        /// Save in this class calls BillDetailSaveDT instead.
        /// </summary>
        protected override void BillDetailSave()
        {
            foreach (Detail dt in bill.Details)
            {
                try
                {
                    dbHelper.AddParameter("@BillNumberID", bill.billnumberid);
                    dbHelper.AddParameter("@Serial", dt.newserial);
                    dbHelper.AddParameter("@OldSerial", dt.serial);
                    dbHelper.AddParameter("@KtypeID", dt.ktypeid);
                    dbHelper.AddParameter("@PtypeID", dt.typeid);
                    dbHelper.AddParameter("@BTypeID1", dt.btypeid1);
                    dbHelper.AddParameter("@BTypeID2", dt.btypeid2);
                    dbHelper.AddParameter("@InKtypeTime", dt.inktypetime);
                    dbHelper.AddParameter("@OutKtypeTime", dt.outktypetime);
                    dbHelper.AddParameter("@State", dt.state);
                    dbHelper.AddParameter("@Note", dt.note);
                    dbHelper.ExecuteReturnValueProcedure("GP_InsertSerialAdjustBill");
                }
                catch (Exception ex)
                {
                    this.utils.CheckSystemExceptionError(true, ex, "创建单据明细失败，请确认后重试！");
                }
            }

        }

        protected override void BillDetailSaveDT()
        {
            //字段
            string[] columns = new string[] {"BillNumberID" ,"Serial" ,"OldSerial","KtypeID","PtypeID","BTypeID1" 
            ,"BTypeID2","InKtypeTime" ,"OutKtypeTime"  ,"State" ,"Note"  
        };
            DataTable dtDe = new DataTable();
            foreach (string column in columns)
            {
                dtDe.Columns.Add(column);
            }
            int i; DataRow dt;
            foreach (Detail dr in bill.Details)
            {
                // i is reset for each detail and goes up once per assignment. The eleven
                // assignments below must therefore stay in the same order as the columns array,
                // and a new field has to be added to both.
                i = 0;
                dt = dtDe.NewRow(); ;
                dt[columns[i++]] = bill.billnumberid;
                dt[columns[i++]] = dr.newserial;
                dt[columns[i++]] = dr.serial;
                dt[columns[i++]] = dr.ktypeid;
                dt[columns[i++]] = dr.typeid;
                dt[columns[i++]] = dr.btypeid1;
                dt[columns[i++]] = dr.btypeid2;
                dt[columns[i++]] = dr.inktypetime;
                dt[columns[i++]] = dr.outktypetime;
                dt[columns[i++]] = dr.state;
                dt[columns[i++]] = dr.note;
                dtDe.Rows.Add(dt);
            }
            try
            {
                dbHelper.AddParameter("@details", dtDe);
                dbHelper.ExecuteReturnValueProcedure("GP_InsertSerialAdjustBillDT");
            }
            catch (Exception ex)
            {
                utils.CheckSystemExceptionError(true, ex, "创建单据明细失败，请确认后重试！");
            }

        }

        /// <summary>
        /// Inserts the draft index through GP_InsertSerialAdjustIndex and keeps the procedure's
        /// return value as the bill's id.
        /// </summary>
        protected void BillIndexSave()
        {
            int iRlt = 0;
            try
            {
                dbHelper.AddParameter("@billnumberid", bill.billnumberid);
                dbHelper.AddParameter("@BillDate", bill.billdate);
                dbHelper.AddParameter("@BillCode", bill.billcode);
                dbHelper.AddParameter("@BillType", bill.BillType);
                dbHelper.AddParameter("@Comment", bill.comment);
                dbHelper.AddParameter("@LastUpdateTime", DateTime.Now);
                dbHelper.AddParameter("@RedWord", "0");
                dbHelper.AddParameter("@Stypeid", bill.stypeid);
                dbHelper.AddParameter("@btypeid", bill.btypeid);
                dbHelper.AddParameter("@checke", bill.Ext.checkeID);
                dbHelper.AddParameter("@draft", true);
                dbHelper.AddParameter("@dtypeid", bill.dtypeid);
                dbHelper.AddParameter("@etypeid", bill.etypeid);
                dbHelper.AddParameter("@explain", bill.explain);
                dbHelper.AddParameter("@ifcheck", "f");
                dbHelper.AddParameter("@ktypeid", bill.ktypeid);
                dbHelper.AddParameter("@ktypeid2", bill.ktypeid3);
                dbHelper.AddParameter("@period", 1);
                dbHelper.AddParameter("@totalqty", bill.Ext.totalQty);
                iRlt = dbHelper.ExecuteReturnValueProcedure("GP_InsertSerialAdjustIndex");
            }
            catch (Exception e)
            {
                CheckSystemExceptionError(true, e, "系统创建单据索引失败，请确认后重试！");
            }
            // Any negative return other than -2 is reported through VchUtils.CheckError. -1, -4,
            // -5, and -6 or -7 have their own messages. Any other value reaches the last check,
            // which puts the code into the text; for example, -3 gives the generic message ending
            // in -3.
            if (iRlt < 0 && iRlt != -2)
            {
                VchUtils.CheckError(iRlt == -1, "您现在正在使用的是试用版，只被允许做200张演示单据，请向任我行公司或其当地代理商申请升级更换正版！");
                VchUtils.CheckError(iRlt == -4, "录单日期必须与当前日期一致，请确认后重试！");
                VchUtils.CheckError(iRlt == -5, "本张草稿已经过账，请确认后重试!");
                VchUtils.CheckError(iRlt == -6 || iRlt == -7, "这是一张无效或者是被删除了的草稿单据，请确认后重试！");
                VchUtils.CheckError(true, "创建单据索引失败，请确认后重试！ {0}", iRlt);
            }
            // The return value becomes bill.billnumberid, which BillDetailSaveDT writes into the
            // BillNumberID column of every detail row.
            bill.billnumberid = iRlt;
        }

        /// <summary>
        /// Appends e.Message to err only when e is exactly System.Exception, not a subclass, then
        /// passes everything on to VchUtils.CheckError.
        /// </summary>
        public void CheckSystemExceptionError(bool condition, Exception e, string err, params object[] args)
        {
            if (e.GetType() == typeof(Exception))
            {
                err += "\n\n" + e.Message;
            }
            VchUtils.CheckError(condition, e, err, args);
        }

        protected override void Save()
        {
            // The index must be saved first, because the detail table reads the bill.billnumberid
            // that BillIndexSave sets.
            BillIndexSave();

            BillDetailSaveDT();
            utils.CustomColumnsSave(temphashBill);
            //保存编号
            if (UserConfig.BillCodeCreateTime == "0")
            {
                utils.SaveSeed();
            }
        }

        /// <summary>
        /// After the base checks, each detail goes through utils.CheckSeriaDetails, and then its
        /// newserial is wrapped with chSerialBoldChar on both sides. For example, A1 becomes яA1я.
        /// qty, taxtotal and NTaxTotal are summed across all details.
        /// </summary>
        protected override void CheckDetails()
        {
            base.CheckDetails();
            Decimal sumQty = 0;
            Decimal sumMoney = 0;
            Decimal sumNTotal = 0;
            Char chSerialBoldChar = 'я';
            for (int i = 0; i < bill.Details.Count; i++)
            {
                System.Text.StringBuilder sNewSerial1 = new System.Text.StringBuilder();
                Detail dtl = bill.Details[i];
                utils.CheckSeriaDetails(dtl, false, false);
                sNewSerial1.Append(chSerialBoldChar);
                sNewSerial1.Append(dtl.newserial);
                sNewSerial1.Append(chSerialBoldChar);

                dtl.newserial = sNewSerial1.ToString();
                sumQty += dtl.qty;
                sumMoney += dtl.taxtotal;
                sumNTotal += dtl.NTaxTotal;
            }
            // The sums replace any earlier values in bill.Ext.totalQty, bill.Ext.totalMoney and
            // bill.ntotalmoney rather than adding to them.
            bill.Ext.totalQty = sumQty;
            bill.Ext.totalMoney = sumMoney;
            bill.ntotalmoney = sumNTotal;

        }

        private void CheckNewSerial(Detail detail)
        {
        }

        /// <summary>
        /// 串号属性调整 摘要
        /// </summary>
        /// <returns></returns>
        protected override string AutoCreateComment()
        {
            // The summary text is a fixed prefix followed by bill.efullname.
            return String.Format("序列号调整：{0}", bill.efullname);
        }


    }


}
