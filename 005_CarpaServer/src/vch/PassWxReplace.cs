/*
 * Saves and audits a whole-unit replacement bill in which each line, except on initial bills, is
 * tied to one line of a jieJian bill. CheckDetails validates each line, including its link to a
 * checked jieJian bill and product, and sets the totals. Lines are written either by
 * BillDetailSave, with one stored-procedure call per line, or by BillDetailSaveDT, with one call
 * carrying all lines in a DataTable. Both paths move attached files onto the bill id. Auditing
 * updates the linked jieJian product state for each line, and InputCostPrice is written only when
 * bill.flag is 1.
 */
#region 整机更换
using System;
using System.Data;
using Galbenia.Web.Script;


namespace CarpaServer.Vch
{
    public class PassWxReplace : PassVch
    {
        protected override void Auditing()
        {
            // After base auditing, setting "2" saves the code seed, but only for bills with flag
            // 1.
            base.Auditing();

            if (UserConfig.BillCodeCreateTime == "2" && bill.flag == 1)
            {
                utils.SaveSeed();
            }
            // Every line marks its linked jieJian product with state flag 1, passing this table
            // name, the bill id and the line's own product id.
            int flag = 1;
            foreach (Detail d in bill.Details)
            {
                utils.UpdateJieJianPTypeState(d.jieJianBillNumberID, d.jieJianPTypeID, d.jieJianID, flag, 0, "wx_Bill_Replace", bill.billnumberid, d.typeid);
            }
        }

        protected override void BillDetailSave()
        {
            foreach (Detail d in bill.Details)
            {
                try
                {
                    dbHelper.AddParameter("@BillNumberID", bill.billnumberid);
                    dbHelper.AddParameter("@PTypeID", d.typeid);
                    dbHelper.AddParameter("@intIsUnit2", d.isunittwo);
                    dbHelper.AddParameter("@JieJianBillNumberID", d.jieJianBillNumberID);
                    dbHelper.AddParameter("@JieJianID", d.jieJianID);
                    dbHelper.AddParameter("@JieJianPTypeID", d.jieJianPTypeID);
                    dbHelper.AddParameter("@wxTotal", d.wxTotal);
                    dbHelper.AddParameter("@Comment", d.Comment);
                    dbHelper.AddParameter("@Serial", utils.CheckSerialStr(d));
                    dbHelper.AddParameter("@wxProperty", d.wxProperty);

                    dbHelper.AddParameter("@OutFactoryDate", bill.billdate);
                    // Cost price is stored only for bills with flag 1; other bills store 0.
                    // OutFactoryDate is the bill date on every line.
                    dbHelper.AddParameter("@InputCostPrice", bill.flag == 1 ? d.inputcostprice : 0);

                    dbHelper.AddParameter("@GoodsNumber", d.goodsnumber);
                    dbHelper.AddParameter("@ProduceDate", d.producedate);
                    dbHelper.AddParameter("@ValidDate", d.validdate);
                    dbHelper.AddParameter("@GoodsBTypeID", d.goodsbtypeid);

                    dbHelper.AddParameter("@GoodsCostPrice", d.goodsnumberprice);
                    dbHelper.AddParameter("@HandZeroCost", d.handzerocost);
                    dbHelper.AddParameter("@STypeID", bill.stypeid);

                    dbHelper.ExecuteReturnValueProcedure("GP_Wx_InsertReplaceBill");
                }
                catch (Exception ex)
                {
                    // The try sits inside the loop, so a failure is reported for the line whose
                    // procedure call failed.
                    utils.CheckSystemExceptionError(true, ex, "创建单据明细失败，请确认后重试！");
                }
            }

            // Attachments uploaded under the bill's guid are moved onto its numeric id in both the
            // log table and the file table. An empty guid skips this step.
            if (bill.billguid != "")
            {
                dbHelper.AddParameter("@BillNumberID", bill.billnumberid);
                dbHelper.AddParameter("@BillGuid", bill.billguid);
                dbHelper.ExecuteNonQuerySQL("UPDATE BillAttachFilesLog SET BillNumberID=@BillNumberID WHERE BillGuid=@BillGuid;UPDATE BillAttachFiles SET BillNumberID=@BillNumberID WHERE BillGuid=@BillGuid");
            }
        }

        protected override void BillDetailSaveDT()
        {
            // The 24 names must stay in the same order as the assignments below, which fill each
            // row by stepping i. Some names carry trailing spaces, and the row assignments use
            // these same entries, so they match.
            string[] columnNames = new string[]{
                                                    "BillNumberID","PTypeID ","intIsUnit2","JieJianBillNumberID","JieJianID ","JieJianPTypeID","wxTotal",
                                                    "Comment","Serial","wxProperty","OutFactoryDate","InputCostPrice","GoodsNumber","ProduceDate","ValidDate",
                                                    "GoodsBTypeID","GoodsCostPrice","HandZeroCost ","STypeID","itemid","iscombined","nqty","unitrate","cargoid"};
            DataTable dt = new DataTable();
            int i = 0;
            // Columns are added without a type, so DataTable makes them string columns and every
            // value is held as text.
            for (; i < columnNames.Length; i++)
                dt.Columns.Add(columnNames[i]);
            DataRow r;
            foreach (Detail d in bill.Details)
            {
                r = dt.NewRow();
                i = 0;
                r[columnNames[i++]] = bill.billnumberid;
                r[columnNames[i++]] = d.typeid;
                r[columnNames[i++]] = d.isunittwo;

                r[columnNames[i++]] = d.jieJianBillNumberID;
                r[columnNames[i++]] = d.jieJianID;
                r[columnNames[i++]] = d.jieJianPTypeID;
                r[columnNames[i++]] = d.wxTotal;
                r[columnNames[i++]] = d.Comment;
                r[columnNames[i++]] = utils.CheckSerialStr(d);
                r[columnNames[i++]] = d.wxProperty;

                r[columnNames[i++]] = bill.billdate;
                r[columnNames[i++]] = bill.flag == 1 ? d.inputcostprice : 0;
                r[columnNames[i++]] = d.goodsnumber;
                r[columnNames[i++]] = d.producedate;
                r[columnNames[i++]] = d.validdate;
                r[columnNames[i++]] = d.goodsbtypeid;

                r[columnNames[i++]] = d.goodsnumberprice;
                r[columnNames[i++]] = d.handzerocost;
                r[columnNames[i++]] = bill.stypeid;

                r[columnNames[i++]] = d.ItemId;
                r[columnNames[i++]] = d.IsCombined;
                r[columnNames[i++]] = d.NQty;
                r[columnNames[i++]] = d.UnitRate;
                r[columnNames[i++]] = d.CargoId;
                dt.Rows.Add(r);
            }

            try
            {
                // All lines go to the procedure in a single call, so one try covers the whole set.
                dbHelper.AddParameter("@details", dt);

                dbHelper.ExecuteReturnValueProcedure("GP_Wx_InsertReplaceBillDT");
            }
            catch (Exception ex)
            {
                utils.CheckSystemExceptionError(true, ex, "创建单据明细失败，请确认后重试！");
            }


            // Unlike the per-line path, this path also calls UpdateIniBillJs with the bill's
            // ntotalmoney and ncompletetotal.
            utils.UpdateIniBillJs(0, 0, bill.ntotalmoney, bill.ncompletetotal);
            if (bill.billguid != "")
            {
                dbHelper.AddParameter("@BillNumberID", bill.billnumberid);
                dbHelper.AddParameter("@BillGuid", bill.billguid);
                dbHelper.ExecuteNonQuerySQL("UPDATE BillAttachFilesLog SET BillNumberID=@BillNumberID WHERE BillGuid=@BillGuid;UPDATE BillAttachFiles SET BillNumberID=@BillNumberID WHERE BillGuid=@BillGuid");
            }
        }

        protected override void CheckDetails()
        {
            base.CheckDetails();

            decimal qty = 0;
            decimal totalMoney = 0;
            string sql = string.Empty;

            // The first two flags come from settings; the third is reset for each line below.
            bool[] ifUseProduceDate = new bool[3] { UserConfig.IfUseGoodsNumber, SysData.IsFreeItem, true };

            for (int i = 0; i < bill.Details.Count; i++)
            {
                Detail d = (Detail)bill.Details[i];
                // Lines with wxProperty 1 pass false for the third flag.
                ifUseProduceDate[2] = (d.wxProperty != 1);
                // A line's own warehouse is used when it is set; otherwise the bill's ktypeidout
                // is used.
                utils.CheckDetailNewCol(d, ifUseProduceDate, string.IsNullOrEmpty(d.ktypeid) ? bill.ktypeidout : d.ktypeid);
                utils.CheckDetailsPType(d);

                // 关联接件单
                VchUtils.CheckError((d.jieJianBillNumberID == -1 && bill.isini != 1), "单据第 [ {0} ] 行，没有调入接件单，请确认后重试！", d.__rowIndex + 1);
                // Except on initial bills (isini 1), every line needs a linked jieJian bill (id
                // other than -1) and a quantity of exactly 1.
                VchUtils.CheckError((d.qty != 1 && bill.isini != 1), "单据第 [ {0} ] 行，因为调入了接件单，数量必须为1，请确认后重试！", d.__rowIndex + 1);

                // Applies to drafts (flag 0) of serial-tracked products when serials are on but
                // not required at draft save. The serial string is split on 'я', and more than one
                // piece stops the save: "A" passes, "AяB" fails.
                if (paramBase.serialConfig && !paramBase.draftsaveneedserial && bill.flag == 0 && d.ifserial == "1")
                {
                    string[] Ser = (d.serial).Split('я');
                    if (Convert.ToDecimal(Ser.Length) > 1)
                    {
                        VchUtils.CheckError(true, "单据第 [ {0} ] 行的序列号数量不能大于 1 ，请确认后重试！", d.__rowIndex + 1);
                    }
                }

                utils.CheckSeriaDetails(d, false, false);
                // Only lines with wxProperty 0 get the goods-number check.
                if (d.wxProperty == 0)
                    utils.CheckGoodNumber(d, false);

                // With wxProperty 1 and costing "3", goodsnumberprice must remain -1.
                VchUtils.CheckError(d.wxProperty == 1 && paramBase.costing == "3" && d.goodsnumberprice != -1, "单据第 [ {0} ] 行商品【{1}】，维修属性选择的是“维修商品”，不能选择批次，请确认后重试！", d.__rowIndex + 1, d.fullname);

                // Initial bills skip both link checks. The first query needs the jieJian bill as a
                // BillIndex row of type 165 with Draft 0, ifCheck 't' and RedWord 0. The second
                // needs its matching line (same bill, product and ID) with RepairMode and State in
                // the listed sets.
                if (bill.isini != 1)
                {                    
                    // 调入的接件单
                    sql = "SELECT TOP 1 1 FROM BillIndex WHERE BillNumberID=@BillNumberID AND BillType=165 AND Draft=0 AND ifCheck='t' AND RedWord=0";
                    dbHelper.AddParameter("@BillNumberID", d.jieJianBillNumberID);
                    IHashObject row = dbHelper.SelectFirstRow(sql);
                    VchUtils.CheckError(row == null, "单据第 [ {0} ] 行，调入的接件单无效，请确认后重试！", d.__rowIndex + 1);


                    sql = "SELECT TOP 1 1 FROM wx_Bill_JieJian WHERE BillNumberID=@JieJianBillNumberID AND PTypeID=@PTypeID AND ID=@ID AND RepairMode IN (0,3) AND State IN (0,2,4)";
                    dbHelper.AddParameter("@JieJianBillNumberID", d.jieJianBillNumberID);
                    dbHelper.AddParameter("@PTypeID", d.jieJianPTypeID);
                    dbHelper.AddParameter("@ID", d.jieJianID);
                    row = dbHelper.SelectFirstRow(sql);
                    VchUtils.CheckError(row == null, "单据第 [ {0} ] 行，调入的接件单商品 [ {1} ] 无效，要求维修方式为“空”或“换机”，并且当前状态为“待修理”、“维修完成”或“已送修返回”！", d.__rowIndex + 1, d.jieJianFullName);
                }

                // totalQty counts lines, not their qty, so three lines give 3. totalMoney sums
                // wxTotal and is also copied to ntotalmoney.
                ++qty;
                totalMoney += Convert.ToDecimal(d.wxTotal);
            }
            bill.Ext.totalQty = qty;
            bill.Ext.totalMoney = totalMoney;
            bill.ntotalmoney = totalMoney;
        }

        protected override string AutoCreateComment()
        {
            // Built from the bill's dealbname, the first line's product name and efullname, so it
            // reads Details[0].
            return "【" + bill.dealbname + "】整机更换了【" + bill.Details[0].fullname + "】等：" + bill.efullname;
        }
    }
}
#endregion
