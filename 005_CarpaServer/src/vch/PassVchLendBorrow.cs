/*
 * Validates and saves lend, lend-back, borrow and borrow-back bills within the PassVch save flow.
 * CheckDetails runs the shared per-line checks. For return bills it also compares each line
 * against the lent or borrowed totals read from V_LendStatus, then stores the quantity and money
 * totals on the bill. Save writes the index through LendIndexSave first, which gives a new bill
 * its billnumberid. It then writes the detail rows as one table parameter, followed by custom
 * columns, the seed, a balance recalculation and one serial-number call per serial. Every database
 * call uses dbHelper, with its parameters added just before the call that consumes them.
 */
using System;
using System.Data;

using CarpaServer.Common;
using CarpaServer.Stat;
using Galbenia.Web.Script;


namespace CarpaServer.Vch
{
    /// <summary>
    /// Lend and borrow bills store quantities signed by bill type. LEND_VCHTYPE and
    /// BORROWBACK_VCHTYPE lines go in as negatives, and the same rule is applied to detail rows and
    /// to the index total.
    /// </summary>
    public class PassVchLendBorrow : PassVch
    {
        #region 保存前错误检查

        //override
        protected override void CheckDetails()
        {
            // Base checks run first. The virtual-stock check and the lend-status checks below then
            // see a bill that has already passed them.
            base.CheckDetails();

            //虚仓检查
            //如果没做过虚仓检查，并且是草稿
            if (needCheckVirualStock())
            {
                // Runs only when virtual stock is on, this bill type is listed for it and the bill
                // flag is listed in DraftPosting (see needCheckVirualStock).
                CheckVirtual();
            }

            // True only for BORROW_VCHTYPE bills. It is passed on to the serial check as its
            // second argument.
            bool bBorrow = false;
            if (bill.BillType == BillType.BORROW_VCHTYPE) bBorrow = true;

            // These sums are written to bill.Ext and bill.ntotalmoney after the loop, so they hold
            // only after CheckDetails has run.
            decimal total = 0;//总数量
            decimal totalAmount = 0;//总金额
            decimal totalNAmount = 0;//总浮动金额
            //是否需要验证商品编号
            bool[] ifcheckproductgoodsnumber = { UserConfig.IfUseGoodsNumber, SysData.IsFreeItem, false };

            for (int i = 0; i < bill.Details.Count; i++)
            {
                Detail Product = bill.Details[i];
                //检查需要检查的Product
                string _ktypeid = (string.IsNullOrEmpty(Product.ktypeid) ? bill.ktypeid : Product.ktypeid);
                // A line's own warehouse wins over the header warehouse. The one that applies is
                // passed as a single-element array.
                utils.CheckDetailNewCol(Product, ifcheckproductgoodsnumber, new string[] { _ktypeid });
                utils.CheckDetailsPType(Product);
                utils.CheckQty(Product);
                utils.CheckSeriaDetails(Product, bBorrow, false);

                //检查借入借出数量
                if (bill.BillType == BillType.LENDBACK_VCHTYPE)
                {
                    // ISNULL(SUM(...),0) yields one row of zeros when nothing matches, so a
                    // never-lent product gives lend = 0 here. Note that the header ktypeid is used
                    // in the filter, not the line's own warehouse.
                    string strSQL = @"SELECT ISNULL(SUM(Lend),0) AS Lend,ISNULL(SUM(LendBack),0) AS LendBack, ISNULL(SUM(NLend),0) AS NLend,ISNULL(SUM(NLendBack),0) AS NLendBack FROM V_LendStatus
                        WHERE PTypeID=@ptypeid AND BTypeID=@btypeid AND KTypeID=@ktypeid AND IsCombined = @IsCombined AND ItemID = @ItemID AND GoodsNumber = @GoodsNumber";

                    // The parameters are queued on dbHelper for the SelectFirstRow call that
                    // follows, so they must be added right before it.
                    this.dbHelper.AddParameter("@ptypeid", Product.typeid);
                    this.dbHelper.AddParameter("@btypeid", bill.dealbtypeid);
                    this.dbHelper.AddParameter("@ktypeid", bill.ktypeid);
                    this.dbHelper.AddParameter("@IsCombined", Product.IsCombined);
                    this.dbHelper.AddParameter("@ItemID", Product.ItemId);
                    this.dbHelper.AddParameter("@GoodsNumber", Product.goodsnumber);
                    IHashObject objDT = this.dbHelper.SelectFirstRow(strSQL);
                    VchUtils.CheckError(objDT == null, "单据第{0}行，商品没有借出过！", Product.__rowIndex + 1);
                    VchUtils.CheckError(Convert.ToDecimal(objDT["lend"]) == 0, "单据第{0}行，商品没有借出过！", Product.__rowIndex + 1);
                    // The fully-returned and over-return checks apply only to a new bill
                    // (billnumberid == -1). Edits of saved bills skip them here.
                    VchUtils.CheckError(bill.billnumberid == -1 && Convert.ToDecimal(objDT["lend"]) == Convert.ToDecimal(objDT["lendback"]), "单据第{0}行，借出商品已经全部还回！", Product.__rowIndex + 1);
                    // Example: lend = 10, lendback = 6 and qty = 5 gives 10 - 6 = 4 < 5, so the
                    // line is rejected. A qty of 4 passes.
                    VchUtils.CheckError(bill.billnumberid == -1 && (Convert.ToDecimal(objDT["lend"]) < Product.qty || Convert.ToDecimal(objDT["lend"]) - Convert.ToDecimal(objDT["lendback"]) < Product.qty), "单据第{0}行，将造成商品还回基本单位数量大于借出数量，请确认后重试！", Product.__rowIndex + 1);
                    // This is the same rule applied to the floating-unit columns (NLend,
                    // NLendBack) against NQty.
                    VchUtils.CheckError(bill.billnumberid == -1 && (Convert.ToDecimal(objDT["nlend"]) < Product.NQty || Convert.ToDecimal(objDT["nlend"]) - Convert.ToDecimal(objDT["nlendback"]) < Product.NQty), "单据第{0}行，将造成商品还回浮动单位数量大于借出数量，请确认后重试！", Product.__rowIndex + 1);
                }
                if (bill.BillType == BillType.BORROWBACK_VCHTYPE)
                {
                    // This mirrors the lend-back query for borrow-back bills, reading the Borrow
                    // and BorrowBack sums with the same six filters.
                    string strSQL = @"SELECT ISNULL(SUM(Borrow),0) AS Borrow,ISNULL(SUM(BorrowBack),0) AS BorrowBack, ISNULL(SUM(NBorrow),0) AS NBorrow,ISNULL(SUM(NBorrowBack),0) AS NBorrowBack FROM V_LendStatus
                        WHERE PTypeID=@ptypeid AND BTypeID=@btypeid AND KTypeID=@ktypeid AND IsCombined = @IsCombined AND ItemID = @ItemID AND GoodsNumber = @GoodsNumber";

                    this.dbHelper.AddParameter("@ptypeid", Product.typeid);
                    this.dbHelper.AddParameter("@btypeid", bill.dealbtypeid);
                    this.dbHelper.AddParameter("@ktypeid", bill.ktypeid);
                    this.dbHelper.AddParameter("@IsCombined", Product.IsCombined);
                    this.dbHelper.AddParameter("@ItemID", Product.ItemId);
                    this.dbHelper.AddParameter("@GoodsNumber", Product.goodsnumber);
                    IHashObject objDT = this.dbHelper.SelectFirstRow(strSQL);
                    VchUtils.CheckError(objDT == null, "单据第{0}行，商品没有借进过！", Product.__rowIndex + 1);
                    VchUtils.CheckError(Convert.ToDecimal(objDT["borrow"]) == 0, "单据第{0}行，商品没有借进过！", Product.__rowIndex + 1);
                    VchUtils.CheckError(bill.billnumberid == -1 && Convert.ToDecimal(objDT["borrow"]) == Convert.ToDecimal(objDT["borrowback"]), "单据第{0}行，借进商品已经全部还出！", Product.__rowIndex + 1);
                    // Example: borrow = 8, borrowback = 8 and qty = 1. The bill is already
                    // rejected by the fully-returned check above. With borrowback = 5 instead, 8 -
                    // 5 = 3, so a qty of 3 passes and a qty of 4 fails.
                    VchUtils.CheckError(bill.billnumberid == -1 && (Convert.ToDecimal(objDT["borrow"]) < Product.qty || Convert.ToDecimal(objDT["borrow"]) - Convert.ToDecimal(objDT["borrowback"]) < Product.qty), "单据第{0}行，将造成商品还出基本单位数量大于借进数量，请确认后重试", Product.__rowIndex + 1);
                    VchUtils.CheckError(bill.billnumberid == -1 && (Convert.ToDecimal(objDT["nborrow"]) < Product.NQty || Convert.ToDecimal(objDT["nborrow"]) - Convert.ToDecimal(objDT["nborrowback"]) < Product.NQty), "单据第{0}行，将造成商品还出浮动单位数量大于借进数量，请确认后重试！", Product.__rowIndex + 1);
                }

                //计算总数量
                total += Product.qty;

                // The money totals add the tax-inclusive line totals, in base and floating units.
                totalAmount += Product.taxtotal;
                totalNAmount += Product.NTaxTotal;
            }

            // totalQty is read back by LendIndexSave, which negates it for LEND_VCHTYPE and
            // BORROWBACK_VCHTYPE bills.
            bill.Ext.totalQty = total;
            bill.Ext.totalMoney = totalAmount;
            //计算整单浮动金额
            bill.ntotalmoney = totalNAmount;
        }

        protected override void BillDetailSaveDT()
        {
            // Values are filled by position through the counter c. The assignments below must keep
            // exactly this column order, or the values shift into the wrong columns.
            string[] cols = new string[] { "PTypeID", "Qty", "Comment", "Serial", "BackItemId", "CargoId", "ItemId", "IsCombined", "NQty", "GoodsNumber", "UnitRate" };
            // Columns are added by name only, so each one has the default string type and every
            // value is stored as text.
            DataTable tb = new DataTable();
            //创建datatable
            for (int i = 0; i < cols.Length; i++)
            {
                tb.Columns.Add(cols[i]);
            }
            // This holds only the key columns of each line, for the after-insert check run for
            // bill types 72 and 88.
            DataTable tbcheck = new DataTable();
            tbcheck.Columns.Add("PTypeId");
            tbcheck.Columns.Add("ItemId");
            tbcheck.Columns.Add("IsCombined");
            tbcheck.Columns.Add("goodsnumber");


            DataRow dr, drcheck;
            foreach (Detail product in bill.Details)
            {
                dr = tb.NewRow();

                // c advances once per assignment and walks cols in step.
                int c = 0;
                dr[cols[c++]] = product.typeid;
                // For LEND_VCHTYPE and BORROWBACK_VCHTYPE bills, a qty of 5 is stored as -5. For
                // the other two types it stays 5.
                dr[cols[c++]] = VchUtils.CheckExists(bill.BillType, BillType.LEND_VCHTYPE, BillType.BORROWBACK_VCHTYPE) ? -product.qty : product.qty;//数量
                // The Comment column is filled from product.Base.
                dr[cols[c++]] = product.Base;
                dr[cols[c++]] = utils.CheckSerialStr(product);//序列号串
                dr[cols[c++]] = product.backitemid;
                dr[cols[c++]] = product.CargoId;
                dr[cols[c++]] = product.ItemId;
                dr[cols[c++]] = product.IsCombined;
                // The floating-unit quantity follows the same sign rule as Qty.
                dr[cols[c++]] = VchUtils.CheckExists(bill.BillType, BillType.LEND_VCHTYPE, BillType.BORROWBACK_VCHTYPE) ? - product.NQty : product.NQty;
                dr[cols[c++]] = product.goodsnumber;
                dr[cols[c++]] = product.UnitRate;

                tb.Rows.Add(dr);

                drcheck = tbcheck.NewRow();
                drcheck["PTypeId"] = product.typeid;
                drcheck["ItemId"] = product.ItemId;
                drcheck["IsCombined"] = product.IsCombined;
                drcheck["goodsnumber"] = product.goodsnumber;
                tbcheck.Rows.Add(drcheck);
            }

            int retval = 0;
            try
            {
                // All detail rows go to Gp_InsertLendBillDT in one call through the @tb table
                // parameter, together with the bill number set by LendIndexSave.
                dbHelper.AddParameter("@BillNumberID", bill.billnumberid);
                dbHelper.AddParameter("@BillType", bill.billtype);
                dbHelper.AddParameter("@StypeId", bill.stypeid);
                dbHelper.AddParameter("@tb", tb);
                retval = dbHelper.ExecuteReturnValueProcedure("Gp_InsertLendBillDT");
            }
            catch (Exception ex)
            {
                // Database exceptions are passed to CheckSystemExceptionError with a generic
                // message. In that case retval keeps its 0 start value.
                utils.CheckSystemExceptionError(true, ex, "创建单据明细失败，请确认后重试！");
            }
            if (retval != 0)
            {
                // The return value packs the failure kind into the thousands and the row into the
                // remainder. For example, 1003 / 1000 = 1 means base unit, and 1003 % 1000 = 3
                // means row 3. A value of 2xxx means floating unit.
                if ((retval / 1000) == 1)
                {
                    // Messages exist only for bill types 88 and 72. A nonzero code for any other
                    // type matches none of these conditions.
                    VchUtils.CheckError(bill.billtype == 88, string.Format("单据第{0}行，保存单据，将造成商品还回基本单位数量大于借出数量，请确认后重试！", retval % 1000));
                    VchUtils.CheckError(bill.billtype == 72, string.Format("单据第{0}行，保存单据，将造成商品还回基本单位数量大于借进数量，请确认后重试！", retval % 1000));
                }
                else if ((retval / 1000) == 2)
                {
                    VchUtils.CheckError(bill.billtype == 88, string.Format("单据第{0}行，保存单据，将造成商品还回浮动单位数量大于借出数量，请确认后重试！", retval % 1000));
                    VchUtils.CheckError(bill.billtype == 72, string.Format("单据第{0}行，保存单据，将造成商品还回浮动单位数量大于借进数量，请确认后重试！", retval % 1000));
                }
            }

            // Only bill types 72 and 88 get this second pass. The pass sends the line keys plus
            // the header partner and warehouse to Gp_InsertLendBillDTAfterCheck.
            if (bill.billtype == 72 || bill.billtype == 88)
            {
                //检查btypeid ktypeid
                dbHelper.AddParameter("@tb", tbcheck);
                dbHelper.AddParameter("@BTypeId", bill.dealbtypeid);
                dbHelper.AddParameter("@KTypeId", bill.ktypeid);
                dbHelper.AddParameter("@Type", bill.billtype);
                // Only the first returned row is examined. An empty or null result raises nothing.
                IHashObjectList dr2 = dbHelper.ProcedureSelect("Gp_InsertLendBillDTAfterCheck");
                if (dr2 != null && dr2.Count > 0)
                {
                    // billtype is compared with the enum converted to int, since here it is held
                    // as a number.
                    if (bill.billtype == Convert.ToInt32(BillType.LENDBACK_VCHTYPE))
                    {
                        // lend == 0 means there is no lend record. re and nre above 0 mean the
                        // base or floating return exceeds what was lent. The product name falls
                        // back to an empty string.
                        VchUtils.CheckError(dr2[0].GetValue<decimal>("lend") == 0, string.Format("商品【{0}】没有借出过！", dr2[0].GetValue<string>("pfullname", string.Empty) ?? string.Empty));
                        VchUtils.CheckError(dr2[0].GetValue<decimal>("re") > 0, string.Format("商品【{0}】基本单位还回数量大于借出数量, 请确认后重试！", dr2[0].GetValue<string>("pfullname", string.Empty) ?? string.Empty));
                        VchUtils.CheckError(dr2[0].GetValue<decimal>("nre") > 0, string.Format("商品【{0}】浮动单位还回数量大于借出数量, 请确认后重试！", dr2[0].GetValue<string>("pfullname", string.Empty) ?? string.Empty));
                    }
                    else if (bill.billtype == Convert.ToInt32(BillType.BORROWBACK_VCHTYPE))
                    {
                        // This mirrors the lend-back checks, using the borrow column.
                        VchUtils.CheckError(dr2[0].GetValue<decimal>("borrow") == 0, string.Format("商品【{0}】没有借进过！", dr2[0].GetValue<string>("pfullname", string.Empty) ?? string.Empty));
                        VchUtils.CheckError(dr2[0].GetValue<decimal>("re") > 0, string.Format("商品【{0}】基本单位还出数量大于借进数量, 请确认后重试！", dr2[0].GetValue<string>("pfullname", string.Empty) ?? string.Empty  ));
                        VchUtils.CheckError(dr2[0].GetValue<decimal>("nre") >0, string.Format("商品【{0}】浮动还出数量大于借进数量, 请确认后重试！", dr2[0].GetValue<string>("pfullname", string.Empty) ?? string.Empty  ));
                    }
                }
            }

            // Attachments saved before the bill had a number are tagged by billguid. Here they are
            // relinked to the billnumberid now assigned.
            if (bill.billguid != "")
            {
                dbHelper.AddParameter("@BillNumberID", bill.billnumberid);
                dbHelper.AddParameter("@BillGuid", bill.billguid);
                dbHelper.ExecuteNonQuerySQL("UPDATE BillAttachFilesLog SET BillNumberID=@BillNumberID WHERE BillGuid=@BillGuid;UPDATE BillAttachFiles SET BillNumberID=@BillNumberID WHERE BillGuid=@BillGuid");
            }

        }

        //override
        protected override void Save()
        {
            // This must run first. For a new bill it replaces billnumberid = -1 with the number
            // returned by the index procedure, and every later step writes under that number.
            LendIndexSave();  //先把INDEX写入数据库，取得单号
            BillDetailSaveDT();

            //保存自定义栏目的数据
            utils.CustomColumnsSave(temphashBill);

            //如果是按年自动重置流水
            if (UserConfig.BillCodeCreateTime == "0" || UserConfig.BillCodeCreateTime == "2")
            {
                // The code seed is saved only when BillCodeCreateTime is "0" or "2".
                utils.SaveSeed();
            }


            try
            {
                // This runs without parameters once the detail rows exist, so that it sees the new
                // rows.
                dbHelper.ExecuteNonQueryProcedure("gp_SetLendGoods");
            }
            catch (Exception ex)
            {
                VchUtils.CheckError(true, ex, "重新计算余额失败，请确认后重试！");
            }

            //写入序列号归属地处理
            if (paramBase.serialConfig)
            {
                // secode keeps its 0 start value if the procedure call throws.
                int secode = 0;
                int soperateType = 0;
                // Bill type is mapped to a serial operation type. Types outside these four leave
                // soperateType at 0.
                switch (bill.BillType)
                {
                    case BillType.BORROW_VCHTYPE:
                        soperateType = (int)(SerialOperateType.BillBorrowIn);
                        break;
                    case BillType.BORROWBACK_VCHTYPE:
                        soperateType = (int)(SerialOperateType.BillBorrowOut);
                        break;
                    case BillType.LEND_VCHTYPE:
                        soperateType = (int)(SerialOperateType.BillLendOut);
                        break;
                    case BillType.LENDBACK_VCHTYPE:
                        soperateType = (int)(SerialOperateType.BillLendIn);
                        break;
                }
                foreach (Detail product in bill.Details)
                {
                    if (!string.IsNullOrEmpty(product.serial))
                    {
                        // The serial string carries one wrapper character at each end, which is
                        // stripped before splitting on the separator. A 12-character string gives
                        // the 10 characters from index 1.
                        string tserials = product.serial.Substring(1, product.serial.Length - 2);
                        string[] serials = tserials.Split('я');
                        foreach (string serial in serials)
                        {
                            try
                            {
                                // There is one Gp_SerialOperateForLend call per serial, so the
                                // parameters are re-added on every pass.
                                dbHelper.AddParameter("@chrOperateType", soperateType);
                                dbHelper.AddParameter("@chvSerial", serial);
                                dbHelper.AddParameter("@chvBillNumberID", bill.billnumberid);
                                dbHelper.AddParameter("@intBillType", bill.BillType);
                                dbHelper.AddParameter("@chvBillDate", bill.billdate);
                                dbHelper.AddParameter("@chvPTypeID", product.typeid);
                                dbHelper.AddParameter("@chvKTypeID", bill.ktypeid);
                                dbHelper.AddParameter("@chvInKTypeID", string.Empty);
                                dbHelper.AddParameter("@chvBTypeID", bill.dealbtypeid);
                                secode = dbHelper.ExecuteReturnValueProcedure("Gp_SerialOperateForLend");

                            }
                            catch (Exception ex)
                            {
                                VchUtils.CheckError(true, ex, "借欠序列号处理失败，请确认后重试！");
                            }
                            // A return of -1 means something different for each bill type. The
                            // three type-specific checks name three types, and the unqualified -1
                            // check after them covers whichever case they do not name.
                            VchUtils.CheckError((secode == -1 && bill.BillType == BillType.LEND_VCHTYPE), "单据第[{0}]行的序列号[{1}]已经借出，不能再次借出，请确认后重试！", product.__rowIndex + 1, serial);
                            VchUtils.CheckError((secode == -1 && bill.BillType == BillType.LENDBACK_VCHTYPE), "单据第[{0}]行的序列号[{1}]在借欠序列号库中没有借出记录，请确认后重试！", product.__rowIndex + 1, serial);
                            VchUtils.CheckError((secode == -1 && bill.BillType == BillType.BORROW_VCHTYPE), "单据第[{0}]行的序列号[{1}]已经存在，请确认后重试！", product.__rowIndex + 1, serial);
                            VchUtils.CheckError(secode == -1, "单据第[{0}]行的序列号[{1}]在当前借欠序列号库中没有借进记录存在，请确认后重试！", product.__rowIndex + 1, serial);
                            VchUtils.CheckError(secode == -2, "写入单据第[{0}]行的序列号[{1}]到序列号出入库明细失败，请确认后重试！", product.__rowIndex + 1, serial);
                            VchUtils.CheckError(secode == -3, "更新借欠序列号库失败，请确认后重试！");
                            VchUtils.CheckError(secode == -4, "写入借欠序列号库失败，请确认后重试！");
                            VchUtils.CheckError(secode == -5, "序列号在库存中不存在，请确认后重试！");
                            VchUtils.CheckError(secode == -77, "删除序列号出入库记录失败，请确认后重试！");
                            // -88 gets a warehouse-mismatch message for borrow bills. The next
                            // check gives the generic warehouse-property message for -88 on other
                            // types.
                            VchUtils.CheckError((secode == -88 && bill.BillType == BillType.BORROW_VCHTYPE), "单据第[{0}]行的序列号[{1}]借进仓库与真实仓库不一致，请确认后重试！", product.__rowIndex + 1, serial);
                            VchUtils.CheckError(secode == -88, "单据第[{0}]行的序列号[{1}]仓库属性不正确，不能保存！", product.__rowIndex + 1, serial);
                            VchUtils.CheckError(secode == -99, "单据第[{0}]行的序列号[{1}]仓库属性不正确，不能保存！", product.__rowIndex + 1, serial);
                            VchUtils.CheckError(secode == -100, "单据第[{0}]行的序列号[{1}]在当前序列号库存中已存在，不允许入库！", product.__rowIndex + 1, serial);
                        }
                    }
                }
            }
        }

        //override
        protected override void BillDetailSave()
        {
            // This is the row-by-row variant of BillDetailSave, with one Gp_InsertLendBill call
            // per line. It uses the same sign rule and a fixed BackBillNumberID of 0.
            int retval = 0;

            for (int i = 0; i < bill.Details.Count; i++)
            {
                Detail product = bill.Details[i];

                try
                {
                    dbHelper.AddParameter("@BillNumberID", bill.billnumberid);
                    dbHelper.AddParameter("@PTypeID", product.typeid);
                    dbHelper.AddParameter("@Qty", VchUtils.CheckExists(bill.BillType, BillType.LEND_VCHTYPE, BillType.BORROWBACK_VCHTYPE) ? -product.qty : product.qty);
                    dbHelper.AddParameter("@Comment", product.Base);
                    dbHelper.AddParameter("@Serial", utils.CheckSerialStr(product));//序列号串
                    dbHelper.AddParameter("@BackBillNumberID", 0);
                    dbHelper.AddParameter("@STypeID", bill.stypeid);
                    dbHelper.AddParameter("@BackItemId", product.backitemid);
                    dbHelper.AddParameter("@billtype", bill.billtype);
                    retval = dbHelper.ExecuteReturnValueProcedure("Gp_InsertLendBill");


                }
                catch (Exception ex)
                {
                    utils.CheckSystemExceptionError(true, ex, "创建单据明细失败，请确认后重试！");
                }
                // -10 means a return exceeds the lent or borrowed base quantity. The reported row
                // is the loop index plus one, not __rowIndex.
                VchUtils.CheckError(retval == -10 && bill.billtype==88, string.Format("单据第{0}行，保存单据，将造成商品还回基本单位数量大于借出基本单位数量，请确认后重试！", i + 1));
                VchUtils.CheckError(retval == -10 && bill.billtype == 72, string.Format("单据第{0}行，保存单据，将造成商品还回基本单位数量大于借进基本单位数量，请确认后重试！", i + 1));
            }
            if (bill.billguid != "")
            {
                dbHelper.AddParameter("@BillNumberID", bill.billnumberid);
                dbHelper.AddParameter("@BillGuid", bill.billguid);
                dbHelper.ExecuteNonQuerySQL("UPDATE BillAttachFilesLog SET BillNumberID=@BillNumberID WHERE BillGuid=@BillGuid;UPDATE BillAttachFiles SET BillNumberID=@BillNumberID WHERE BillGuid=@BillGuid");
            }
        }


        /// <summary>
        /// Auditing is overridden with an empty body, so that step does nothing for these bills.
        /// </summary>
        override protected void Auditing()
        {
        }

        private bool needCheckVirualStock()
        {
            // bill type and flag are converted to strings and looked up in the configured lists.
            // All three conditions must hold.
            if (UserConfig.isVirtualStock && AppUtils.ListContains(UserConfig.VirtualStockBillType, bill.billtype.ToString()) && AppUtils.ListContains(UserConfig.DraftPosting, bill.flag.ToString()))
            {
                return true;
            }
            return false;
        }

        private void CheckVirtual()
        {
            // There are four parallel arrays with one slot per detail line, all passed as strings.
            string[] acommids = new string[bill.Details.Count];
            string[] apttypeids = new string[bill.Details.Count];
            string[] amounts = new string[bill.Details.Count];
            string[] isunittwos = new string[bill.Details.Count];
            for (int i = 0; i < bill.Details.Count; i++)
            {
                // Each line's own ktypeid is passed, falling back to the header warehouse,
                // as in CheckDetails.
                acommids[i] = string.IsNullOrEmpty(bill.Details[i].ktypeid) ? bill.ktypeid : bill.Details[i].ktypeid;
                apttypeids[i] = bill.Details[i].typeid;
                amounts[i] = bill.Details[i].qty.ToString();
                isunittwos[i] = bill.Details[i].isunittwo.ToString();
            }
            // The existing comment reads a true result as a failed check. The confirm call
            // receives the negation of bVirtualStockCheck.
            bool retBool =StatUtils.CheckVirtualStock(this.dbHelper, acommids, apttypeids, amounts, isunittwos, bill.billnumberid.ToString());
            //如果虚仓检查没有通过
            if (retBool)
            {
                VchUtils.CreateVirtualStockConfirm(!bill.bVirtualStockCheck, 0, "");
            }

        }

        protected override string AutoCreateComment()
        {
            string strdealbnameName = bill.dealbname;
            // Only the first detail's product name goes into the text.
            string straptypeName = bill.Details[0].fullname;
            string stretypeName = bill.efullname;

            // Bill types outside these four get an empty comment.
            switch (bill.BillType)
            {
                case BillType.LEND_VCHTYPE:
                    return string.Format("【{0}】借出【{1}】等：{2}", strdealbnameName, straptypeName, stretypeName);
                case BillType.LENDBACK_VCHTYPE:
                    return string.Format("【{0}】借出还回【{1}】等：{2}", strdealbnameName, straptypeName, stretypeName);
                case BillType.BORROW_VCHTYPE:
                    return string.Format("从【{0}】借进【{1}】等：{2}", strdealbnameName, straptypeName, stretypeName);
                case BillType.BORROWBACK_VCHTYPE:
                    return string.Format("还回从【{0}】借进的【{1}】等：{2}", strdealbnameName, straptypeName, stretypeName);
            }
            return string.Empty;
        }

        #region 保存函数

        //保存单据索引（新增时billnumberid=-1，更新时取得具体值）
        private void LendIndexSave()
        {
            string strSQL;

            //编辑时先删除
            if (bill.billnumberid != -1)
            {
                // An edited bill is rejected if any of its stored rows has serial data with
                // nonzero length.
                strSQL = "SELECT DATALENGTH(Serial) AS Serial FROM LendBill WHERE BillNumberID=@billnumberid";
                dbHelper.AddParameter("@billnumberid", bill.billnumberid);
                IHashObjectList dschkserial = dbHelper.Select(strSQL);
                if (dschkserial.Count != 0)
                {
                    foreach (IHashObject dr in dschkserial)
                    {
                        VchUtils.CheckError(Convert.ToInt32(dr["serial"]) != 0, "当前单据中有序列号商品，不允许修改\n\n如要修改商品信息，请删除单据后重新做单！");
                    }
                }
                // The old detail rows and both custom-column tables are cleared before the index
                // is rewritten. BillDetailSaveDT and CustomColumnsSave then insert them fresh.
                strSQL = "DELETE FROM LendBill WHERE BillNumberID=@billnumberid";
                dbHelper.AddParameter("@billnumberid", bill.billnumberid);
                dbHelper.ExecuteNonQuerySQL(strSQL);


                strSQL = @"DELETE FROM CustomBillColumns	WHERE billnumberid=@BillNumberId AND BillType=@BillType";
                dbHelper.AddParameter("@BillNumberId", bill.billnumberid);
                dbHelper.AddParameter("@BillType", bill.billtype);
                dbHelper.ExecuteNonQuerySQL(strSQL);

                strSQL = @"DELETE FROM CustomBillDetailColumns WHERE billnumberid=@BillNumberId AND BillType=@BillType";
                dbHelper.AddParameter("@BillNumberId", bill.billnumberid);
                dbHelper.AddParameter("@BillType", bill.billtype);
                dbHelper.ExecuteNonQuerySQL(strSQL);
            }

            int intRetval = 0;
            try
            {
                // A new bill sends an empty string. An existing bill sends its number as text.
                dbHelper.AddParameter("@BillNumberID", bill.billnumberid == -1 ? string.Empty : Convert.ToString(bill.billnumberid));
                dbHelper.AddParameter("@BillDate", bill.billdate);
                dbHelper.AddParameter("@BillCode", bill.billcode);
                dbHelper.AddParameter("@BillType", bill.BillType);
                dbHelper.AddParameter("@Comment", bill.comment);
                dbHelper.AddParameter("@ATypeID", bill.atypeid);
                dbHelper.AddParameter("@PTypeID", string.Empty);
                dbHelper.AddParameter("@BTypeID", bill.dealbtypeid);
                dbHelper.AddParameter("@DealBtypeId", bill.dealbtypeid);
                dbHelper.AddParameter("@ETypeID", bill.etypeid);
                dbHelper.AddParameter("@KTypeID", bill.ktypeid);
                dbHelper.AddParameter("@KTypeID2", string.Empty);
                dbHelper.AddParameter("@IfCheck", "f");
                dbHelper.AddParameter("@CheckE", bill.Ext.checkeID);
                dbHelper.AddParameter("@TotalMoney", 0);
                // totalQty comes from CheckDetails and is signed like the detail rows. For
                // example, a LEND_VCHTYPE bill with 7 units is stored as -7.
                dbHelper.AddParameter("@TotalQty", VchUtils.CheckExists(bill.BillType, BillType.LEND_VCHTYPE, BillType.BORROWBACK_VCHTYPE) ? -bill.Ext.totalQty : bill.Ext.totalQty);//根据单据类型来取负数
                dbHelper.AddParameter("@TotalInMoney", 0);
                dbHelper.AddParameter("@Tax", 0);
                dbHelper.AddParameter("@szPeriod", 1);
                dbHelper.AddParameter("@Explain", bill.explain);
                // The index is always written as a draft, with IfCheck "f" and no red-word flag.
                dbHelper.AddParameter("@Draft", true);
                dbHelper.AddParameter("@RedWord", false);
                dbHelper.AddParameter("@OrderID", 0);
                dbHelper.AddParameter("@WayBillCode", string.Empty);
                dbHelper.AddParameter("@Goodsnumber", 0);
                dbHelper.AddParameter("@PackWay", string.Empty);
                dbHelper.AddParameter("@Tel", string.Empty);
                dbHelper.AddParameter("@DTypeID", bill.dtypeid);
                dbHelper.AddParameter("@STypeID", bill.stypeid);
                intRetval = dbHelper.ExecuteReturnValueProcedure("GP_EditLendBorrowIndex");
            }
            catch (Exception ex)
            {
                VchUtils.CheckError(true, ex, "系统创建借欠单据索引失败，请确认后重试！");
            }
            // Negative returns are errors, except -2, which is let through. -1 has its own
            // message, and any other negative value falls to the generic one.
            if (intRetval < 0 && intRetval != -2)
            {
                VchUtils.CheckError(intRetval == -1, "试用版已到期，请换正版！");
                VchUtils.CheckError(true, "创建借欠单据索引失败，请确认后重试！ {0}", intRetval);
            }
            // For a new bill the procedure's return value becomes billnumberid. A return of 1234,
            // for example, is then used by every later save step.
            if (bill.billnumberid == -1)
                bill.billnumberid = intRetval;

        }





        #endregion

        #endregion
    }
}
