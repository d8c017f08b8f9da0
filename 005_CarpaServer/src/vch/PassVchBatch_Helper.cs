/*
 * Validates and posts one draft bill during a batch post, with every query going through the
 * DbHelper and Bill passed to the constructor. Most Check methods look up the bill's rows by
 * billnumberid or call a stored procedure, then hand the condition and a message to
 * VchUtils.CheckError; the bill code fills {0} in every message. The BatchPass methods and
 * UpdateWXBillState write related rows, and Auditing runs Gp_Auditing, turns its return code into
 * a message, then may save the bill-code seed and always writes an operation log row.
 * GetDataTableName maps a bill type to its detail table and lookup table, which CheckWXBill,
 * UpdateWXBillState, CheckSerial and CheckDbType build SQL from. The caller must set paramBase
 * before calling any method that reads it.
 */
using System;
using System.Data;
using System.Linq;
using Galbenia.Web.Script;
using CarpaServer.Common;
using System.Web;

namespace CarpaServer.Vch
{
    /// <summary>
    /// 批量过账验证帮助方法类
    /// </summary>
    public class PassVchBatch_Helper
    {
        /// <summary>
        /// Shared message prefix whose {0} takes the bill code. Messages built as msg + text pass
        /// bill.billcode as the first argument, so any further placeholders in the appended text
        /// start at {1}. For a bill coded XS-001 the prefix reads 单据编号【XS-001】的草稿，.
        /// </summary>
        private static readonly string msg = "单据编号【{0}】的草稿，";
        /// <summary>
        /// Single helper used by every instance method. Each query adds its parameters just before
        /// it runs, so a new query here should get its own AddParameter calls rather than rely on
        /// ones added for an earlier statement.
        /// </summary>
        private DbHelper dbHelper = null;
        private Bill bill = null;
        /// <summary>
        /// Public and not set by the constructor, so it stays null until the caller assigns it.
        /// CheckOrderToBill, CheckInvalidGoodsNumber, BatchPassBackQty, CheckBillDate, Auditing,
        /// CheckBTypeAll, CheckSaleBackRelateSaleAndRetail, CheckSerial and CheckDbType all read
        /// it.
        /// </summary>
        public ParamBase paramBase = null;
        /// <summary>
        /// Only stores the helper and the bill. No query runs until a Check or BatchPass method is
        /// called.
        /// </summary>
        public PassVchBatch_Helper(DbHelper dbHelper, Bill bill)
        {
            this.dbHelper = dbHelper;
            this.bill = bill;
        }

        public void CheckOtherType()
        {
            // GP_OtherInOutBillOperationCheck receives the bill type, branch, current operator and
            // other in/out category. Its first row's deleted column decides the outcome of both
            // checks below.
            this.dbHelper.AddParameter("@BillType", bill.billtype);
            this.dbHelper.AddParameter("@stypeid", this.bill.stypeid);
            this.dbHelper.AddParameter("@OperatorId", UserInfo.UserID);
            this.dbHelper.AddParameter("@othertypeid", bill.otherinouttype);
            IHashObjectList hs = this.dbHelper.ProcedureSelect("GP_OtherInOutBillOperationCheck");
            // The first check fails when the procedure returns no rows or an empty deleted value.
            // The message treats that as a missing category, a category that does not match the
            // branch, or an operator without rights to its account subject. The bill code fills
            // {0} of the msg prefix.
            VchUtils.CheckError(hs == null || hs.Count == 0 || string.IsNullOrEmpty(hs[0].GetValue<string>("deleted", string.Empty)), msg + "所选业务类别不存在或与所选分支机构不匹配或操作员没有对应会计科目权限！", this.bill.billcode);
            // Only a deleted value of exactly "1" fails here, meaning the linked subject is
            // disabled or removed. Any other non-empty value passes both checks.
            VchUtils.CheckError(hs.Count > 0 && hs[0].GetValue<string>("deleted") == "1", msg + "业务类别所关联的会计科目已被停用或删除！", this.bill.billcode);
        }

        /// <summary>
        /// Returns true when the bill's discount exceeds the limit of the employee in
        /// BillIndex.Checke. The query only matches the bill types in its IN list and employees
        /// whose MaxPre is not the constant it excludes. ISNULL turns a missing PreferenceMoney
        /// into 0. With PreferenceMoney 50 and MaxPre 30, T is 20 and the method returns true; with
        /// MaxPre 60, T is -10 and it returns false.
        /// </summary>
        public bool CheckPreferenceMoney()
        {
            string Sql=@"SELECT TOP 1 ISNULL(PreferenceMoney,0)-MaxPre AS T FROM BillIndex b ,Employee e WHERE b.BillnumberID = @billnumberid
                AND b.BillType IN (11,45,34,6,305,4,66,160,161,167,168,170,172,178) AND b.Checke=e.TypeID AND e.MaxPre<>-999999999918.99";
            this.dbHelper.AddParameter("@billnumberid", this.bill.billnumberid);
            IHashObject hs = dbHelper.SelectFirstRow(Sql);
            if (hs != null)
            {
                if ((decimal)hs["t"] > 0)
                {
                    return true;
                }
                
            }
            // Also reached when no row comes back, for example for a bill type outside the list,
            // so those bills never count as over the limit.
            return false;
        }

        /// <summary>
        /// 检查库存信息
        /// </summary>
        public void CheckStockEmpty()
        {
            // The warehouse counts as missing when VchUtils.CheckExists matches ktypeid against
            // the ",10000" argument, the type carries stock per BillTypesHelper.IfHaveStock, and
            // the type is neither WX_SELF nor WX_GOTO. WX_SELF is covered by the next check and
            // WX_GOTO is exempt.
            VchUtils.CheckError((VchUtils.CheckExists(this.bill.ktypeid, ",10000") && BillTypesHelper.IfHaveStock(this.bill.BillType) && !VchUtils.CheckExists(this.bill.BillType, BillType.WX_SELF_VCHTYPE, BillType.WX_GOTO_VCHTYPE)), msg + "仓库不能为空！", new object[] { bill.billcode });
            // WX_SELF bills also need the repair-goods warehouse in ktypeid3. The comparison is
            // with string.Empty exactly.
            VchUtils.CheckError((bill.BillType == BillType.WX_SELF_VCHTYPE && bill.ktypeid3 == string.Empty), msg + "维修品仓库不能为空！", new object[] { bill.billcode });
        }
        /// <summary>
        /// 检查往来单位
        /// </summary>
        public void CheckBTypeEmpty()
        {
            // Fails only when btypeid is exactly empty and BillTypesHelper.IfHaveBType says the
            // type needs a business unit.
            VchUtils.CheckError((bill.btypeid == string.Empty && BillTypesHelper.IfHaveBType(bill.BillType)), msg + "往来单位不能为空！", new object[] { bill.billcode });
        }


        /// <summary>
        /// 检查零售单
        /// </summary>
        public void CheckRetailBill()
        {
            // All three checks apply only to retail bills and compare amounts within a tolerance
            // of 0.0011, so differences from rounding to cents pass.
            if (bill.BillType == BillType.RETAILSALE_VCHTYPE)
            {
                // Bill total must equal receivable plus the rounding-off amount. Total 100.00 with
                // receivable 99.50 and rounding 0.50 gives a difference of 0 and passes;
                // receivable 99.40 leaves 0.10 and fails. The amounts in the message are formatted
                // to two decimals.
                VchUtils.CheckError((Math.Abs(bill.ntotalmoney - bill.ntotalinmoney - bill.npreferencemoney) > (decimal)0.0011), "单据编号【{0}】的零售单草稿，单据金额【{1}】不等于应收金额【{2}】与抹零金额【{3}】之和！\n\n" +
                        "请将此单据修改后，再过账。\n或不选中此张单据，将其单独处理！", 
                        bill.billcode, AppUtils.FormatNumberZero(bill.ntotalmoney, 2), AppUtils.FormatNumberZero(bill.ntotalinmoney, 2), AppUtils.FormatNumberZero(bill.npreferencemoney, 2));
                // On retail bills the change amount is kept in bill.tel and parsed with
                // Convert.ToDecimal, and it must not be negative.
                VchUtils.CheckError((Convert.ToDecimal(bill.tel) < 0), "单据编号【{0}】的零售单草稿，找零金额不能为负！\n\n请将此单据修改后，再过账。\n或不选中此张单据，将其单独处理！", bill.billcode);
                // Cash received, kept in bill.packway, must equal change plus receivable. Cash
                // 100.00 with change 0.50 and receivable 99.50 passes. Arguments {1}, {2} and {3}
                // are cash, receivable and change, matching their order in the text.
                VchUtils.CheckError((Math.Abs(Convert.ToDecimal(bill.packway) - Convert.ToDecimal(bill.tel) - bill.ntotalinmoney) > (decimal)0.0011), "单据编号【{0}】的零售单草稿，收现金额【{1}】不等于应收金额【{2}】与找零金额【{3}】之和！\n\n" +
                        "请将此单据修改后，再过账。\n或不选中此张单据，将其单独处理！", 
                        bill.billcode, AppUtils.FormatNumberZero(Convert.ToDecimal(bill.packway), 2), AppUtils.FormatNumberZero(bill.ntotalinmoney, 2), AppUtils.FormatNumberZero(Convert.ToDecimal(bill.tel), 2));
            }
        }

        /// <summary>
        /// 调入草稿批量选择时验证是否引用订单
        /// </summary>
        public void CheckOrderToBill()
        {
            // Only sale and buy bills are checked, and only when paramBase requires that such
            // bills be built from orders. Any other type, or a cleared flag, returns without a
            // query.
            string sql = string.Empty;
            if (this.bill.BillType == BillType.SALE_VCHTYPE)
            {
                if (paramBase.ordertosalebillaudit == true)
                {
                    // OrderID = -1 marks a detail line typed in directly rather than drawn from an
                    // order. TOP 1 returns the first such product name for the message.
                    sql = "SELECT TOP 1 b.FullName FROM SaleBill a,PType b WHERE a.BillnumberID=@billnumberid AND a.OrderID=-1 AND a.PTypeID=b.TypeID";
                    dbHelper.AddParameter("@billnumberid", bill.billnumberid);
                    IHashObject hash = dbHelper.SelectFirstRow(sql);
                    // The argument list indexes hash only when it is not null, since the arguments
                    // are evaluated even when the check passes.
                    VchUtils.CheckError(hash != null, "单据编号【{0}】的销售出库单草稿，由于当前系统配置中设置了“只有通过引用订单的销售出库单才允许过账”" +
                        "\n\n单据中的商品【{1}】不是引用订单的记录，请删除该记录后继续！", bill.billcode, hash == null ? string.Empty : hash["fullname"]);

                    //商品已经不存在依据订单生成的销售业务
                    sql = "SELECT TOP 1 b.FullName FROM SaleBill a,PType b WHERE a.BillNumberID=@billnumberid AND a.OrderID<>-1" +
                        " AND a.OrderID NOT IN (SELECT OrderID FROM OrderBill) AND a.PTypeID=b.TypeID";
                    // The same parameter is added again because each query is given its own
                    // parameters.
                    dbHelper.AddParameter("@billnumberid", bill.billnumberid);
                    // This query finds lines that name an order (OrderID not -1) whose OrderID no
                    // longer appears in OrderBill, meaning the referenced order was deleted or
                    // changed.
                    hash = dbHelper.SelectFirstRow(sql);
                    VchUtils.CheckError(hash != null, "单据编号【{0}】的销售出库单草稿，商品【{1}】引用的订单记录已被删除或修改，请确认后重试！", 
                        bill.billcode, hash == null ? string.Empty : hash["fullname"]);
                }
            }
            else if (this.bill.BillType == BillType.BUY_VCHTYPE)
            {
                if (paramBase.ordertobuybillaudit == true)
                {
                    // Same pair of checks for buy bills against BuyBill, controlled by the
                    // separate ordertobuybillaudit flag.
                    sql = "SELECT TOP 1 b.FullName FROM BuyBill a,PType b WHERE a.BillnumberID=@billnumberid AND a.OrderID=-1 AND a.PTypeID=b.TypeID";
                    dbHelper.AddParameter("@billnumberid", bill.billnumberid);
                    IHashObject hash = dbHelper.SelectFirstRow(sql);
                    VchUtils.CheckError(hash != null, "单据编号【{0}】的采购入库单草稿，由于当前系统配置中设置了“只有通过引用订单的采购入库单才允许过账”" +
                        "\n\n单据中的商品【{1}】不是引用订单的记录，请删除该记录后继续！", bill.billcode, hash == null ? string.Empty : hash["fullname"]);

                    //商品已经不存在依据订单生成的采购业务
                    sql = "SELECT TOP 1 b.FullName FROM BuyBill a,PType b WHERE a.BillNumberID=@billnumberid AND a.OrderID<>-1" +
                        " AND a.OrderID NOT IN (SELECT OrderID FROM OrderBill) AND a.PTypeID=b.TypeID";
                    dbHelper.AddParameter("@billnumberid", bill.billnumberid);
                    hash = dbHelper.SelectFirstRow(sql);
                    VchUtils.CheckError(hash != null, "单据编号【{0}】的采购入库单草稿，商品【{1}】引用的订单记录已被删除或修改，请确认后重试！",
                        bill.billcode, hash == null ? string.Empty : hash["fullname"]);
                }
            }
        }

        /// <summary>
        /// 检查是否存在超效期的商品批次
        /// </summary>
        public void CheckInvalidGoodsNumber()
        {
            // All four conditions must hold: edition not "1", costing "3", the
            // forbid-sale-of-expired flag set, and a bill type that
            // BillTypesHelper.IfCheckValidDate accepts.
            if (paramBase.edition != "1" && paramBase.costing == "3" && paramBase.InvalidGoodsForbidSale == true && BillTypesHelper.IfCheckValidDate(bill.BillType))
            {
                string billTableName, billTypeName;
                // Maps the type to its detail table and a display name for the message. Types
                // outside the five cases leave both names empty.
                switch (bill.BillType)
                {
                    case BillType.SALE_VCHTYPE:
                        billTableName = "SaleBill";
                        billTypeName = "销售出库单";
                        break;
                    case BillType.COMMISSION_SALE_SEND_VCHTYPE:
                        billTableName = "CommissionBill";
                        billTypeName = "委托发货单";
                        break;
                    case BillType.GIVE_VCHTYPE:
                        billTableName = "GiveBill";
                        billTypeName = "赠送单";
                        break;
                    case BillType.RETAILSALE_VCHTYPE:
                        billTableName = "RetailBill";
                        billTypeName = "零售单";
                        break;
                    case BillType.SALEGOODS_EXCHANGE_VCHTYPE:
                        billTableName = "SaleGoodsExchangeBill";
                        billTypeName = "销售换货单";
                        break;
                    default:
                        billTableName = string.Empty;
                        billTypeName = string.Empty;
                        break;
                }

                // The right side rebuilds today's date from year, month and day, so it has no time
                // part. Only batches whose ValidDate is strictly earlier than today fail: a batch
                // dated yesterday fails, one dated today passes. Rows with an empty ValidDate are
                // skipped.
                string sql = "SELECT TOP 1 a.PTypeID,a.GoodsNumber,b.FullName FROM " + billTableName + @" a,PType b WHERE a.BillNumberID=@billnumberid
                    AND a.ValidDate <> '' AND CAST(a.ValidDate AS datetime) < CAST((CAST(YEAR(GETDATE()) AS varchar(10)) + '-' + CAST(MONTH(GETDATE()) AS varchar(10)) + '-'
                    + CAST(DAY(GETDATE()) AS varchar(10))) AS datetime) AND a.PTypeID = b.TypeID";
                dbHelper.AddParameter("@billnumberid", bill.billnumberid);
                IHashObject hash = dbHelper.SelectFirstRow(sql);
                // {3} shows the batch number wrapped in quotes, or nothing when the row has no
                // batch number, so the sentence still reads correctly.
                VchUtils.CheckError(hash != null, "单据编号【{0}】的{1}草稿，商品【{2}】的批次{3}已过效期，不允许过账，请重选批次！", 
                    this.bill.billcode, billTypeName, hash == null ? string.Empty : hash["fullname"], 
                    hash == null ? string.Empty : Convert.ToString(hash["goodsnumber"]) == string.Empty ? string.Empty : "“" + Convert.ToString(hash["goodsnumber"]) + "”");
            }
        }


        /// <summary>
        /// 检查调入的单据是否是红冲单
        /// </summary>
        public void CheckBackBillRedWord()
        {
            // A return bill that names an original bill (OldBillnumberID) whose BillIndex RedWord
            // is not 0 is rejected here. The message sends the user to the single-bill import path
            // instead of the batch.
            string sql = string.Empty;
            if (bill.BillType == BillType.SALEBACK_VCHTYPE)
            {
                sql = "SELECT TOP 1 b.BillCode FROM SaleBackBill a,Billindex b WHERE a.OldBillnumberID=b.BillNumberID AND a.BillNumberid=@billnumberid AND b.Redword<>0";
                dbHelper.AddParameter("@billnumberid", bill.billnumberid);
                IHashObject hash = dbHelper.SelectFirstRow(sql);
                VchUtils.CheckError(hash != null, "单据编号【{0}】的销售退货单草稿所参照的编号为【{1}】的原销售出库单已被红冲！" +
                    "\n\n不能在业务草稿处批量过账,请在单据里面采用【调入草稿】的方式过账！", bill.billcode, hash == null ? null : hash["billcode"]);
            }
            // A separate if rather than else if, but the two types differ, so at most one block
            // runs for a bill.
            if (bill.BillType == BillType.BUYBACK_VCHTYPE)
            {
                sql = "SELECT TOP 1 b.BillCode FROM BuyBackBill a,Billindex b WHERE a.OldBillnumberID=b.BillNumberID AND a.BillNumberid=@billnumberid AND b.Redword<>0";
                dbHelper.AddParameter("@billnumberid", bill.billnumberid);
                IHashObject hash = dbHelper.SelectFirstRow(sql);
                VchUtils.CheckError(hash != null, "单据编号【{0}】的采购退货单草稿所参照的编号为【{1}】的原采购入库单已被红冲！" +
                    "\n\n不能在业务草稿处批量过账,请在单据里面采用【调入草稿】的方式过账！", bill.billcode, hash == null ? null : hash["billcode"]);
            }
        }

        /// <summary>
        /// 检查价保单
        /// </summary>
        public void CheckPriceProtect()
        {
            // Only the two price-protection types reach GP_CheckProtectBill. Other types return
            // without a query.
            if (VchUtils.CheckExists(bill.BillType, BillType.PRICEPROTECT_VCHTYPE, BillType.PRICEPROTECT_GET_VCHTYPE))
            {
                this.dbHelper.AddParameter("@BillnumberID", this.bill.billnumberid);
                // The procedure fills @intRow with the offending detail row. A return value of -1
                // means that row's price notice was not found.
                this.dbHelper.AddOutputParameter("@intRow", 0);
                this.dbHelper.AddOutputParameter("@strBillCode", string.Empty);
                IHashObject hs;
                // hs receives the output parameters by name, which the messages below read as
                // @intRow.
                int check = this.dbHelper.ExecuteOutputParameterProcedureAndReturnValue("GP_CheckProtectBill", out hs);
                
                // The two branches differ only in wording: with SysData.IfSType set, the list of
                // causes also includes a branch mismatch.
                if (SysData.IfSType == true)
                {
                    string billTypeName;
                    switch (bill.BillType)
                    {
                        case BillType.PRICEPROTECT_VCHTYPE:
                            billTypeName = "价保执行单";
                            break;
                        case BillType.PRICEPROTECT_GET_VCHTYPE:
                            billTypeName = "获得价保执行单";
                            break;
                        default :
                            billTypeName = string.Empty;
                            break;
                    }
                    VchUtils.CheckError(check == -1, "单据编号为【{0}】的{1}草稿，第[{2}]行输入的价保通知不存在，可能原因有： " +
                        "\n\n☆ 录入分支机构匹配错误 \n ☆ 录入往来单位匹配错误 \n ☆ 录入商品匹配错误 \n ☆ 录入原价格匹配错误 \n\n■ 建议在单据中删除该行数据再重新录入",
                        bill.billcode, billTypeName, hs["@intRow"]);
                }
                else
                {
                    string billTypeName;
                    switch (bill.BillType)
                    {
                        case BillType.PRICEPROTECT_VCHTYPE:
                            billTypeName = "价保执行单";
                            break;
                        case BillType.PRICEPROTECT_GET_VCHTYPE:
                            billTypeName = "获得价保执行单";
                            break;
                        default :
                            billTypeName = string.Empty;
                            break;
                    }
                    VchUtils.CheckError(check == -1, "单据编号为【{0}】的{1}草稿，第[{2}]行输入的价保通知不存在，可能原因有： " +
                        "\n\n☆ 录入往来单位匹配错误 \n ☆ 录入商品匹配错误 \n ☆ 录入原价格匹配错误 \n\n■ 建议在单据中删除该行数据再重新录入",
                        bill.billcode, billTypeName, hs["@intRow"]);
                }
            }
        }

        /// <summary>
        /// Static lookup from bill type to the operator permission needed to post it; it uses no
        /// instance state and runs no query. Types not listed fall through to LIMIT_NULL.
        /// </summary>
        public static OperatorLimit GetBillLimit(BillType billType)
        {
            switch (billType)
            {
                case BillType.SALE_VCHTYPE: return OperatorLimit.LIMIT_SALE_VCHPASS;
                case BillType.GATHERING_VCHTYPE: return OperatorLimit.LIMIT_GATHERING_VCHPASS;
                case BillType.BUYBACK_VCHTYPE: return OperatorLimit.LIMIT_BUY_BACK_VCHPASS;
                case BillType.SALEBACK_VCHTYPE: return OperatorLimit.LIMIT_SALE_BACK_VCHPASS;
                case BillType.PAYMENT_VCHTYPE: return OperatorLimit.LIMIT_PAY_VCHPASS;
                case BillType.CHANGE_PRICE_VCHTYPE: return OperatorLimit.LIMIT_CHANGE_PRICE_VCHPASS;
                case BillType.ALLOT_VCHTYPE: return OperatorLimit.LIMIT_ALLOT_VCHPASS;
                case BillType.BUY_VCHTYPE: return OperatorLimit.LIMIT_BUY_VCHPASS;
                case BillType.PRICE_ALLOT_VCHTYPE: return OperatorLimit.LIMIT_PRICE_ALLOT_VCHPASS;
                case BillType.LOSE_VCHTYPE: return OperatorLimit.LIMIT_LOSE_VCHPASS;
                case BillType.GET_VCHTYPE: return OperatorLimit.LIMIT_GET_VCHPASS;
                case BillType.FIXED_BUY_VCHTYPE: return OperatorLimit.LIMIT_FIXED_BUY_VCHPASS;
                case BillType.FIXED_SALE_VCHTYPE: return OperatorLimit.LIMIT_FIXED_SALE_VCHPASS;
                case BillType.FIXED_DEPRECIATION_VCHTYPE: return OperatorLimit.LIMIT_FIXED_DEPRECIATION_VCHPASS;
                case BillType.EXPENSE_HAPPEN_VCHTYPE: return OperatorLimit.LIMIT_EXPENSE_HAPPEN_VCHPASS;
                case BillType.EXPENSE_ALLOCATE_VCHTYPE: return OperatorLimit.LIMIT_EXPENSE_ALLOCATE_VCHPASS;
                case BillType.MONEY_CHANGE_VCHTYPE: return OperatorLimit.LIMIT_MONEY_CHANGE_VCHPASS;
                case BillType.PRODUCE_VCHTYPE: return OperatorLimit.LIMIT_PRODUCT_VCHPASS;
                case BillType.EXPENSE_VCHTYPE: return OperatorLimit.LIMIT_EXPENSE_VCHPASS;
                case BillType.GIVE_VCHTYPE: return OperatorLimit.LIMIT_GIVE_VCHPASS;
                case BillType.GIVEME_VCHTYPE: return OperatorLimit.LIMIT_GIVEME_VCHPASS;
                case BillType.GETMONEY_ADD_VCHTYPE: return OperatorLimit.LIMIT_GATHERING_ADD_VCHPASS;
                case BillType.GETMONEY_REDUCE_VCHTYPE: return OperatorLimit.LIMIT_GATHERING_REDUCE_VCHPASS;
                case BillType.PUTMONEY_REDUCE_VCHTYPE: return OperatorLimit.LIMIT_PAY_REDUCE_VCHPASS;
                case BillType.PUTMONEY_ADD_VCHTYPE: return OperatorLimit.LIMIT_PAY_ADD_VCHPASS;
                case BillType.COMMISSION_SALE_SEND_VCHTYPE: return OperatorLimit.LIMIT_COMMISSION_SALE_SEND_VCHPASS;
                case BillType.COMMISSION_SALE_GATHERING_VCHTYPE: return OperatorLimit.LIMIT_COMMISSION_SALE_GATHERING_VCHPASS;
                case BillType.COMMISSION_SALE_BACK_VCHTYPE: return OperatorLimit.LIMIT_COMMISSION_SALE_BACK_VCHPASS;
                case BillType.COMMISSION_SALE_CHANGE_PRICE_VCHTYPE: return OperatorLimit.LIMIT_COMMISSION_SALE_CHANGE_PRICE_VCHPASS;
                case BillType.COMMISSION_BUY_SEND_VCHTYPE: return OperatorLimit.LIMIT_COMMISSION_BUY_SEND_VCHPASS;
                case BillType.COMMISSION_BUY_GATHERING_VCHTYPE: return OperatorLimit.LIMIT_COMMISSION_BUY_GATHERING_VCHPASS;
                case BillType.COMMISSION_BUY_BACK_VCHTYPE: return OperatorLimit.LIMIT_COMMISSION_BUY_BACK_VCHPASS;
                case BillType.COMMISSION_BUY_CHANGE_PRICE_VCHTYPE: return OperatorLimit.LIMIT_COMMISSION_BUY_CHANGE_PRICE_VCHPASS;
                case BillType.OTHER_INCOME_VCHTYPE: return OperatorLimit.LIMIT_OTHER_INCOME_VCHPASS;
                case BillType.RETAILSALE_VCHTYPE: return OperatorLimit.LIMIT_RETAILSALE_VCHPASS;
                case BillType.ADVANTAGE_VCHTYPE: return OperatorLimit.LIMIT_ADVANTAGE_VCHPASS;
                case BillType.PRICEPROTECT_VCHTYPE: return OperatorLimit.LIMIT_PRICEPROTECT_VCHPASS;
                case BillType.ADVANTAGE_GET_VCHTYPE: return OperatorLimit.LIMIT_ADVANTAGE_GET_VCHPASS;
                case BillType.PRICEPROTECT_GET_VCHTYPE: return OperatorLimit.LIMIT_GETPRICEPROTECT_VCHPASS;
                case BillType.GOOGS_EXCHANGE_VCHTYPE: return OperatorLimit.LIMIT_GOODS_EXCHANGE_PASS;
                case BillType.GOODS_REPAIR_DEAL_VCHTYPE: return OperatorLimit.LIMIT_REPAIR_DEAL_PASS;
                case BillType.EXPENSE_CASH_VCHTYPE: return OperatorLimit.LIMIT_CASH_EXPENSE_VCHPASS;
                case BillType.ACCOUNT_CREDENCE_VCHTYPE: return OperatorLimit.LIMIT_ACCOUNT_CREDENCE_VCHPASS;
                case BillType.SALEGOODS_EXCHANGE_VCHTYPE: return OperatorLimit.LIMIT_SALE_GOODSEXCHANGE_PASS;
                case BillType.BUYGOODS_EXCHANGE_VCHTYPE: return OperatorLimit.LIMIT_BUY_GOODSEXCHANGE_PASS;
                //门店登记订单过账权限处理
                case BillType.WX_JIEJIAN_VCHTYPE: return OperatorLimit.LIMIT_WX_ENGAGE_BILL_VCHPASS;
                case BillType.WX_SELF_VCHTYPE: return OperatorLimit.LIMIT_WX_SELF_BILL_VCHPASS;
                case BillType.WX_REPLACE_VCHTYPE: return OperatorLimit.LIMIT_WX_REPLACE_BILL_VCHPASS;
                case BillType.WX_GETBACK_VCHTYPE: return OperatorLimit.LIMIT_WX_GETBACK_BILL_VCHPASS;
                case BillType.WX_SEND_VCHTYPE: return OperatorLimit.LIMIT_WX_SEND_BILL_VCHPASS;
                case BillType.WX_SENDBACK_VCHTYPE: return OperatorLimit.LIMIT_WX_SENDBACK_BILL_VCHPASS;
                case BillType.WX_CALL_VCHTYPE: return OperatorLimit.LIMIT_WX_CALL_BILL_VCHPASS;
                case BillType.WX_GOTO_VCHTYPE: return OperatorLimit.LIMIT_WX_GOTO_BILL_VCHPASS;
                case BillType.WX_IN_VCHTYPE: return OperatorLimit.LIMIT_WX_IN_BILL_VCHPASS;
                case BillType.WX_OUT_VCHTYPE: return OperatorLimit.LIMIT_WX_OUT_BILL_VCHPASS;
                case BillType.WX_MOVE_VCHTYPE: return OperatorLimit.LIMIT_WX_MOVE_BILL_VCHPASS;
                case BillType.QP_WX_QUICKREPAIR_VCHTYPE: return OperatorLimit.LIMIT_QP_FIRSTREPAIR_VCHPASS;
                case BillType.QP_WX_WASH_VCHTYPE: return OperatorLimit.LIMIT_QP_CARWASH;
                case BillType.QP_CENTCHANGE_VCHTYPE: return OperatorLimit.LIMIT_QP_CENTCHANGE_VCHPASS;
                case BillType.QP_INSURANCEBILL_VCHTYPE: return OperatorLimit.LIMIT_INSURANCEBILL_VCHPASS;
                case BillType.QP_VIP_CZMONEY_VCHTYPE: return OperatorLimit.LIMIT_QP_VIPCZ_BILL;
                case BillType.QP_VIP_WASHTIME_VCHTYPE: return OperatorLimit.LIMIT_QP_VIPXCCZ_BILL;
                case BillType.STYPE_ALLOTIN_VCHTYPE: return OperatorLimit.STYPE_ALLOTIN_VCHTYPE_VCHPASS;
                case BillType.STYPE_ALLOTOUT_VCHTYPE: return OperatorLimit.STYPE_ALLOTOUT_VCHTYPE_VCHPASS;
                //资金预存预占点
                case BillType.PREGATHER_VCHTYPE: return OperatorLimit.PREGATHER_VCHTYPE_VCHPASS;
                case BillType.PREPAY_VCHTYPE: return OperatorLimit.PREPAY_VCHTYPE_VCHPASS;
                //库房领料单过账权限处理
                case BillType.QP_PICKING_VCHTYPE: return OperatorLimit.LIMIT_MATERIALOUTSTOCK_VCHPASS;
                case BillType.QP_PICKINGBACK_VCHTYPE: return OperatorLimit.LIMIT_MATERIALBACKSTOCK_VCHPASS;

                // Several mapped permissions do not follow the LIMIT_..._VCHPASS naming, such as
                // LIMIT_QP_CARWASH here and earlier, so search by the bill type when changing a
                // mapping.
                case BillType.QP_SUCCOR_VCHTYPE: return OperatorLimit.LIMIT_QP_SUCCORBILL_VCHPASS;
                case BillType.QP_ThreePacketsBill_VCHTYPE: return OperatorLimit.LIMIT_QP_THREEPACKETSBILL_VCHPASS;
                case BillType.QP_RECEPTIONREG_VCHTYPE: return OperatorLimit.LIMIT_QP_REPAIRBALANCEBILL_VCHPASS;

                case BillType.OTHERINBILLL_VCHTYPE: return OperatorLimit.LIMIT_OTHERINBILLL_VCHTYPE_VCHPASS;
                case BillType.OTHEROUTBILL_VCHTYPE: return OperatorLimit.LIMIT_OTHEROUTBILL_VCHTYPE_VCHPASS;
                //手续费
                case BillType.BUYSHAREFEEBILL_VCHTYPE: return OperatorLimit.LIMIT_BUYSHAREFEEBILL_VCHTYPE_VCHPASS;
                case BillType.SALESHAREFEEBILL_VCHTYPE: return OperatorLimit.LIMIT_SALESHAREFEEBILL_VCHTYPE_VCHPASS;

            }
            // Reached for any bill type missing from the switch, including any type added later
            // without a case here.
            return OperatorLimit.LIMIT_NULL;
        }

        /// <summary>
        /// 检查单据编号是否重复
        /// </summary>
        public bool CheckReBillCode()
        {
            // Counts posted bills (IfCheck = 't') with the same code. The collation ignores case
            // but respects accents and character width, so "ab" matches "AB" while a full-width
            // code does not match its half-width form.
            string Sql = "SELECT COUNT(BillCode) AS BillCount FROM BillIndex WHERE IfCheck='t' AND BillCode=@billcode COLLATE CHINESE_PRC_CI_AS_WS";
            dbHelper.AddParameter("@billcode", bill.billcode);
            IHashObject hash = dbHelper.SelectFirstRow(Sql);
            if (hash != null)
            {
                // COUNT returns an int, hence the Int32 cast. Any count of 1 or more means the
                // code is already taken.
                if ((Int32)hash["billcount"] >= 1)
                {
                    return true;
                }
            }
            return false;
        }

        public void BatchPassPriceTrack()
        {
            // Price tracking runs only for sale, retail and buy bills, through GP_BatchPassPT. Any
            // non-zero return fails the pass.
            if (VchUtils.CheckExists(bill.BillType, BillType.SALE_VCHTYPE, BillType.RETAILSALE_VCHTYPE, BillType.BUY_VCHTYPE))
            {
                dbHelper.AddParameter("@billnumberid", bill.billnumberid);
                dbHelper.AddParameter("@billtype", bill.billtype);
                int ret = dbHelper.ExecuteReturnValueProcedure("GP_BatchPassPT");
                VchUtils.CheckError(ret != 0, msg + "价格跟踪处理失败！\n", bill.billcode);
            }
        }

        public void BatchPassBackQty()
        {
            // Back quantities are updated for sale and buy returns only when their paramBase flags
            // are set, and always for the four commission types listed.
            if ((bill.BillType == BillType.SALEBACK_VCHTYPE && paramBase.QtySaleBack == true) ||
                (bill.BillType == BillType.BUYBACK_VCHTYPE && paramBase.QtyBuyBack == true) ||
                VchUtils.CheckExists(bill.BillType, BillType.COMMISSION_SALE_BACK_VCHTYPE, BillType.COMMISSION_BUY_BACK_VCHTYPE, BillType.COMMISSION_SALE_GATHERING_VCHTYPE, BillType.COMMISSION_BUY_GATHERING_VCHTYPE)
                )
            {
                dbHelper.AddParameter("@billnumberid", bill.billnumberid);
                int ret = dbHelper.ExecuteReturnValueProcedure("Gp_UpdateBackQTY");
                // Return codes from Gp_UpdateBackQTY: 1 means the draft is missing and 2 means a
                // return quantity exceeds the original bill.
                VchUtils.CheckError(ret == 1, "单据编号【{0}】的草稿不存在！", bill.billcode);
                VchUtils.CheckError(ret == 2 && bill.BillType == BillType.BUYBACK_VCHTYPE, msg + "按单退货的商品数量不能大于原采购入库的商品数量，请修改后重试！", bill.billcode);
                VchUtils.CheckError(ret == 2 && bill.BillType == BillType.SALEBACK_VCHTYPE, msg + "按单退货的商品数量不能大于原销售出库的商品数量，请修改后重试！", bill.billcode);
                // Catches every other non-zero code, including 2 for the commission types, since
                // the two specific code-2 messages above cover only buy and sale returns.
                VchUtils.CheckError((ret != 0), msg + "发生未知错误，无法过账！", bill.billcode);
            }
        }

        /// <summary>
        /// 检查开单日期和本期开始日期
        /// </summary>
        public void CheckBillDate()
        {
            // Reads the start date of the period row whose MonthNo is 本期. Bills dated before that
            // start cannot be posted.
            string sql = "SELECT Startdate FROM MonthProc WHERE MonthNo='本期'";
            IHashObject hs = dbHelper.SelectFirstRow(sql);
            // Fails when that row is missing, before the next line reads startdate from it.
            VchUtils.CheckError(hs == null, "系统开账日期有误！");
            VchUtils.CheckError(bill.billdate < (DateTime)hs["startdate"], msg + "录单日期小于本期开始日期，不能过账！", bill.billcode);
            // With PassOneDay set, the bill date must equal a reference date. Bills that BillUtils
            // reports as in the Auditing state skip this rule through the halt flag.
            if (paramBase.PassOneDay == true)
            {

                int halt = 0;
                if (BillUtils.GetBillState(bill.billnumberid.ToString(), bill.billtype) == BillState.Auditing)
                {
                    halt = 1;
                }
                if (halt == 0)
                {
                    // The reference date is today, unless AuditingBill has a row for this bill
                    // with BillIndexType '2', whose BillDate is used instead.
                    DateTime date = DateTime.Today;
                    sql = "SELECT BillDate FROM AuditingBill WHERE BillNumberID=@billnumberid AND BillIndexType='2'";
                    dbHelper.AddParameter("@billnumberid", bill.billnumberid);
                    hs = dbHelper.SelectFirstRow(sql);
                    if (hs != null)
                    {
                        date = (DateTime)hs["billdate"];
                    }
                    // DateTime.Today has no time part and the comparison is exact, so a bill date
                    // carrying a time of day fails even on the same calendar day.
                    VchUtils.CheckError(bill.billdate != date, "系统要求开单日期必须与当前日期一致！\n\n单据【{0}】的草稿，开单日期不是当前日期，不能过账！", bill.billcode);
                }
            }
        }

        public void BatchPassGiveFromSaleOrBuy()
        {
            // For the two gift types, every GiveFromSaleOrBuy row that points at this bill as its
            // destination is marked checked.
            if (VchUtils.CheckExists(bill.BillType, BillType.GIVEME_VCHTYPE, BillType.GIVE_VCHTYPE))
            {
                dbHelper.AddParameter("@billnumberid", bill.billnumberid);
                dbHelper.ExecuteNonQuerySQL("UPDATE GiveFromSaleOrBuy SET IfCheck='t' WHERE DestBillNumberID=@billnumberid");
            }
        }

        public void BatchPassSetRedWord()
        {
            // Runs for every bill type and clears RedWord on this bill's BillIndex row.
            dbHelper.AddParameter("billnumberid", bill.billnumberid);
            dbHelper.ExecuteNonQuerySQL("UPDATE BillIndex SET RedWord=0 WHERE BillNumberID=@billnumberid");
        }

        public void BatchPassBlance()
        {
            // Settlement runs only for gathering and payment bills, through GP_BatchPassBlance.
            if (VchUtils.CheckExists(bill.BillType, BillType.GATHERING_VCHTYPE, BillType.PAYMENT_VCHTYPE))
            {
                dbHelper.AddParameter("@billnumberid", bill.billnumberid);
                int ret = dbHelper.ExecuteReturnValueProcedure("GP_BatchPassBlance"); 
                // Codes 1, 2, 3, 4, 9 and 8 each have their own message. Any other value,
                // including 0, passes this method without error.
                VchUtils.CheckError(ret == 1, msg + "指定结算单据不存在！", bill.billcode);
                VchUtils.CheckError(ret == 2, msg + "系统写数据发生错误！", bill.billcode);
                VchUtils.CheckError(ret == 3, msg + "结算金额不能大于未结算金额！", bill.billcode);
                VchUtils.CheckError(ret == 4, msg + "商品结算数量不能大于未结算数量！", bill.billcode);
                VchUtils.CheckError(ret == 9, msg + "结算明细存在“本次结算金额”大于“未结算金额”的明细", bill.billcode);
                // The wording of code 8 depends on the type: 收款 for gathering bills, 付款 for
                // payments.
                VchUtils.CheckError(ret == 8, msg + "被按单结算的单据已被停止" + (bill.BillType == BillType.GATHERING_VCHTYPE ? "收款" : "付款") + "，不能过账！", bill.billcode); 
            }
        }

        public void Auditing()
        {
            int result = 0;
            IHashObject out_param = new HashObject();
            try
            {
                // Inputs are the bill id, the checker id from bill.Ext.checkeID, the current
                // operator and the bill type. @szPId, @KTypeID and @voucherMsg come back as
                // outputs in out_param.
                dbHelper.AddParameter("@nBillID", bill.billnumberid);
                dbHelper.AddParameter("@szCheckMan", bill.Ext.checkeID);
                dbHelper.AddOutputParameter("@szPId", string.Empty);
                dbHelper.AddParameter("@chvOpID", UserInfo.UserID);
                dbHelper.AddOutputParameter("@KTypeID", string.Empty);
                dbHelper.AddOutputParameter("@voucherMsg", string.Empty);
                dbHelper.AddParameter("@billtype", bill.billtype);
                result = dbHelper.ExecuteOutputParameterProcedureAndReturnValue("Gp_Auditing", out out_param);
            }
            catch
            {
                throw;
            }
            // Any non-zero return code is a failure or a note. Zero goes to the else branch.
            if (result != 0)
            {
                string sql = string.Empty;
                // Depending on the code, szPId carries a product id for the lookup below, ready
                // message text (codes -18, -460 and -900 or lower), or an account nid (code 918).
                string szPId = out_param["@szPId"] as string;
                string KTypeID = out_param["@KTypeID"] as string;
                string usercode = string.Empty;
                string fullname = string.Empty;
                string KTypeStr = string.Empty;
                // For two-grid bill types, {3} in the stock messages names the outbound grid. For
                // other types it stays empty.
                if (BillTypesHelper.IfDoubleGrid(bill.BillType))
                    KTypeStr = "出库表格";

                // Product name and code are looked up only for a leaf (SonNum = 0), non-deleted
                // product. With no match both stay empty and the messages show blanks.
                sql = "SELECT TOP 1 FullName,UserCode FROM PType WHERE SonNum=0 AND Deleted=0 AND typeid=@szPId";
                dbHelper.AddParameter("@szPId", szPId);
                IHashObject hs = dbHelper.SelectFirstRow(sql);
                if (hs != null)
                {
                    usercode = (string)hs["usercode"];
                    fullname = (string)hs["fullname"];
                }
                string ostockusercode = string.Empty;
                string ostockname = string.Empty;
                // The warehouse returned in @KTypeID is looked up the same way, leaf and not
                // deleted.
                sql = "SELECT TOP 1 FullName,UserCode FROM Stock WHERE SonNum=0 AND Deleted=0 AND typeid=@KTypeID";
                dbHelper.AddParameter("@KTypeID", KTypeID);
                hs = dbHelper.SelectFirstRow(sql);
                if (hs != null)
                {
                    ostockusercode = (string)hs["usercode"];
                    ostockname = (string)hs["fullname"];
                }
                // Order matters: when costing is "3", code -1 is reported with the
                // batch-or-negative-stock wording and this check ends the pass, so the next check
                // only sees -1 under other costing settings. Commission types get wording about
                // the real stock going negative.
                VchUtils.CheckError(result == -1 && paramBase.costing == "3", msg + "单据{3}中的商品 [{1}]{2} " + (BillTypesHelper.IfCommission(bill.BillType) ? "，没有指定批次 或 过账后会造成真实库产生负库存" : "没有指定批次 或 产生负库存") + "，过账失败，请确认后重试！",
                    bill.billcode, usercode, fullname, KTypeStr);
                VchUtils.CheckError(result == -1, msg + "单据{3}中的商品 [{1}]{2} " + (BillTypesHelper.IfCommission(bill.BillType) ? "，过账后会造成真实库产生负库存" : "产生负库存") + "，过账失败，请确认后重试！",
                    bill.billcode, usercode, fullname, KTypeStr);
                // Code -61 is the same negative-stock failure for the repair-goods warehouse.
                VchUtils.CheckError(result == -61, msg + "单据{3}中的商品 [{1}]{2}，过账后会造成维修库产生负库存，过账失败，请确认后重试！",
                    bill.billcode, usercode, fullname, KTypeStr);
                VchUtils.CheckError(result == 3, "系统还没有开账，不能过账！");
                // For -18 the procedure supplies the whole message text in szPId.
                VchUtils.CheckError(result == -18, szPId);
                VchUtils.CheckError(result == -4, "商品 [ {0} ] 库存数量不够，不能过账！", fullname);
                // Codes -5, -15 and -16 mean a missing or negative cost price, for the single
                // grid, the outbound grid and the inbound grid respectively. The user has to enter
                // costs on the bill page.
                VchUtils.CheckError(result == -5, msg + "商品[{1}]没有成本单价，或成本单价小于0，不能在批量过账处理！\n\n请在单据页面过账时输入成本！", bill.billcode, fullname);
                VchUtils.CheckError(result == -15, msg + "出库表格中\n\n商品[{1}]没有成本单价，或成本单价小于0，不能在批量过账处理！\n\n请在单据页面过账时输入成本！", bill.billcode, fullname);
                VchUtils.CheckError(result == -16, msg + "入库表格中\n\n商品[{1}]没有成本单价，或成本单价小于0，不能在批量过账处理！\n\n请在单据页面过账时输入成本！", bill.billcode, fullname);
                VchUtils.CheckError(result == -300, msg + "本单所需积分总数大于当前会员卡积分，不允许过账！", bill.billcode);
                VchUtils.CheckError(result == -350, msg + "会员卡积分必须大于积分消费基数才能兑换积分，不允许过账！", bill.billcode);
                // Any code at or below -900, such as -901 or -950, is a serial-number failure
                // whose detail text comes from szPId.
                VchUtils.CheckError(result <= -900, msg + "\n\n{1}\n\n商品序列号没有过账！", bill.billcode, szPId);
                VchUtils.CheckError(result == 1688, "系统中的操作员数，超过了软件狗授权用户数，不允许过账！请确认后重试！");
                // Codes from -401 to -454 are rules of the repair, claim, insurance and
                // fee-allocation flows, each with a fixed message and no bill code.
                VchUtils.CheckError(result == -401, "对应维修单已经完工待结算或已结算或终止维修，本领料出库单不允许过账!");
                VchUtils.CheckError(result == -403, "对应维修单已经完工待结算或已结算或终止维修，本领料退回单不允许过账!");
                VchUtils.CheckError(result == -402, "领料退回单的数量不能超过对应的领料出库单的可退货数量，本领料退回单不允许过账!");
                VchUtils.CheckError(result == -410, "三包索赔单对应的维修结算单或快修单已索赔，本三包索赔单不允许过账!");
                VchUtils.CheckError(result == -411, "保险理赔单对应的维修结算单或快修单已理赔，本保险理赔单不允许过账!");
                VchUtils.CheckError(result == -412, "对应的领料出库单已红冲，本领料退回单不允许过账!");
                VchUtils.CheckError(result == -418, "维修结算单的商品明细已被红冲!");
                VchUtils.CheckError(result == -420, "对应的快修单或维修结算单已红冲，本保险理赔单不允许过账,请重新调单!");
                VchUtils.CheckError(result == -444, "部分商品或维修项目已被索赔，本三包索赔单不允许过账,请重新调单!");
                VchUtils.CheckError(result == -450, "部分费用单或物流单据已被分摊，本销售费用分摊单不允许过账,请重新调单!");
                VchUtils.CheckError(result == -451, "部分费用单或物流单据已被分摊，本采购费用分摊单不允许过账,请重新调单!");
                VchUtils.CheckError(result == -452, "部分费用单或物流单据已被红冲，本销售费用分摊单不允许过账,请重新调单!");
                VchUtils.CheckError(result == -453, "部分费用单或物流单据已被红冲，本采购费用分摊单不允许过账,请重新调单!");
                VchUtils.CheckError(result == -454, "本费用分摊单不允许分摊月结前的单据,请重新调单!");
                VchUtils.CheckError(result == -460, "{0}", szPId);
                // Code 918 means an account would go negative. The account is looked up by nid
                // from szPId, and the message is raised only when that account exists; otherwise
                // the code reaches the generic failure at the end.
                if (result == 918)
                {
                    sql = "SELECT TOP 1 FullName FROM ac_items WHERE SonNum=0 AND Deleted=0 AND nid=@szPId";
                    dbHelper.AddParameter("@szPId", szPId);
                    hs = dbHelper.SelectFirstRow(sql);
                    VchUtils.CheckError(hs != null, msg + "如果过账将会造成单据中的账户[{1}]余额为负，请确认后重试！", bill.billcode, hs == null ? string.Empty : hs["fullname"]);
                }
                VchUtils.CheckError(result == 818, "单据过账过程中，在进行数据完整性检测时出现问题，请确认后重试！");
                VchUtils.CheckError(result == -7, msg + "商品【{1}】过账后会造成代销库产生负库存，请确认后重试！", bill.billcode, fullname);

                // Codes 701 to 704 are member-card failures: invalid card, card without stored
                // value, negative amount on a stored-value account, and stored value too low.
                VchUtils.CheckError(result == 701, msg + "输入的会员卡无效，原因如下：\n\n1)卡号不存在\n\n2)该会员卡不是正常的启用状态\n\n3)单据日期不能大于会员卡的有效期\n\n4)会员卡类型不存在或已删除\n\n请确认后重试！", bill.billcode);
                VchUtils.CheckError(result == 702, msg + "输入的会员卡无效，原因是该会员卡不是会员储值卡，账户不能填写『会员储值』！", bill.billcode);
                VchUtils.CheckError(result == 703, msg + "账户选择了『会员储值』，实收或实付金额不能为负数！", bill.billcode);
                VchUtils.CheckError(result == 704, msg + "输入的会员卡会员储值余额不够支付，请调整支付方式！", bill.billcode);
                VchUtils.CheckError(result == 1018, msg + "单价或金额为0，不允许过账！", bill.billcode);

                VchUtils.CheckError(result == -215, "后续物流单据中存在已经生成凭证的单据，不能分摊！");
                // Codes -210 to -226, other than -215 above, are voucher-generation failures.
                // Their text is appended to bill.Ext.okResultMsg and the check below does not
                // fire, so posting continues. For -218 the note about a missing voucher word is
                // added and the seed and log steps still run.
                string vchmsg = "";
                if (result == -210) { vchmsg = string.Format("单据【{0}】不存在默认模板，生成凭证失败！\n", bill.billcode); }
                if (result == -211) { vchmsg = string.Format("单据【{0}】凭证写入出错，生成凭证失败！\n", bill.billcode); }
                if (result == -212) { vchmsg = string.Format("单据【{0}】单据往来科目获取失败，凭证生成失败!\n", bill.billcode); }
                if (result == -213) { vchmsg = string.Format("单据【{0}】模板中有会计科目外币核算与单据币种不符，生成凭证失败!\n", bill.billcode); }
                if (result == -214) { vchmsg = string.Format("单据【{0}】模板对应单据金额全部为0，无法生成凭证！\n如单据金额字段不是全部为0，请检查模板后重新生成！\n模板中存在项目的请同时检查项目管理是否配置项目对应科目。", bill.billcode); }
                if (result == -216) { vchmsg = string.Format("单据【{0}】辅助核算获取失败，生成凭证失败！\n", bill.billcode); }
                if (result == -217) { vchmsg = string.Format("单据【{0}】凭证不符合保存规则，生成凭证失败，请检查模板！\n", bill.billcode); }
                if (result == -218) { vchmsg = string.Format("单据【{0}】凭证字不存在，生成凭证失败！\n", bill.billcode); }
                if (result == -219) { vchmsg = string.Format("单据【{0}】每行凭证分录必有摘要，模板不符，生成凭证失败！\n", bill.billcode); }
                if (result == -220) { vchmsg = string.Format("单据【{0}】模板不存在，生成凭证失败！\n", bill.billcode); }
                if (result == -221) { vchmsg = string.Format("单据【{0}】生成凭证要求录入现金流量，自动生成失败！\n", bill.billcode); }
                if (result == -222) { vchmsg = string.Format("单据【{0}】生成凭证科目不全，请检查项目设置！", bill.billcode); }
                if (result == -223) { vchmsg = "您使用的是试用版，凭证数量不能大于200\n"; }
                if (result == -226) { vchmsg = "生成凭证处于第13期，无法生成！"; }
                bill.Ext.okResultMsg += vchmsg;
                // Any non-zero code that none of the checks above stopped and that set no voucher
                // note ends with the generic posting failure.
                VchUtils.CheckError(vchmsg == "", msg + "过账失败，请确认后重试！", bill.billcode);
            }
            else
            {
                // On success a non-empty @voucherMsg output adds a voucher-created note to the
                // same okResultMsg text.
                string voucherMsg = out_param.GetValue<string>("@voucherMsg");
                if (voucherMsg != "")
                {
                    bill.Ext.okResultMsg += string.Format("单据【{0}】生成凭证成功！\n", bill.billcode);
                }
            }
            // When bill codes are generated at posting time (BillCodeCreateTime "2"), the code
            // seed is saved for every bill that reaches this point, including those that only got
            // a voucher note.
            if (UserConfig.BillCodeCreateTime == "2")
            {
                this.SaveSeed();
            }
            // The log row is written under the current user with the 过账 (post) action.
            this.InsertOperateLog(UserInfo.UserID, "过账");
        }
        /// <summary>
        /// Inserts one BillOperateLog row with server time from GETDATE and the client address from
        /// HttpContext.Current, so it needs a live web request. Any failure, including a missing
        /// request, comes out as a plain Exception with the fixed message.
        /// </summary>
        public void InsertOperateLog(string etypeid, string operateType)
        {
            try
            {

                //记录实务单据日志
                int n;
                string sql = "INSERT INTO BillOperateLog(billnumberid,operatetype,etypeid,OperateTime,ip) values(@billnumberid,@operatetype,@etypeid,GETDATE(),@ip)";
                dbHelper.AddParameter("@billnumberid", this.bill.billnumberid);
                dbHelper.AddParameter("@operatetype", operateType);
                dbHelper.AddParameter("@etypeid", etypeid);
                dbHelper.AddParameter("@ip", HttpContext.Current.Request.UserHostAddress);
                n = dbHelper.ExecuteNonQuerySQL(sql);
            }
            catch
            {
                throw new Exception("操作日志保存失败!");
            }

        }

        /// <summary>
        /// Returns true as soon as another selected bill has the same code as this bill. For
        /// billIDs {"5","7"} with billNumberId "5", only bill 7 is queried. An empty array returns
        /// false. The code comparison is exact and case-sensitive, unlike the collation used in
        /// CheckReBillCode.
        /// </summary>
        public bool CheckReSelBillCode(string[] billIDs, string billNumberId)
        {
            foreach (string selBillID in billIDs)
            {
                if (selBillID != billNumberId)
                {
                    string Sql = "SELECT TOP 1 BillCode FROM BillIndex WHERE BillnumberID=@billnumberid";
                    dbHelper.AddParameter("@billnumberid", selBillID);
                    IHashObject hash = dbHelper.SelectFirstRow(Sql);
                    if (hash != null)
                    {
                        if ((string)hash["billcode"] == bill.billcode)
                        {
                            return true;
                        }
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// 往来单位属性判断
        /// </summary>
        public void CheckBTypeAll()
        {
            // Applies only when paramBase.bTypeAll is false and the type is one that
            // BillTypesHelper.IfNotBTypeAllBill selects.
            if (paramBase.bTypeAll == false && BillTypesHelper.IfNotBTypeAllBill(bill.BillType) == true)
            {
                // The unit's kind is read from the first five characters of its id: client bills
                // need a prefix of 00001 and supplier bills 00002.
                VchUtils.CheckError(BillTypesHelper.IfClientBill(bill.BillType) && AppUtils.Left(bill.btypeid, 5) != "00001", msg + "往来单位不是客户类型，请修改后再过账！", bill.billcode);
                VchUtils.CheckError(BillTypesHelper.IfSupplierBill(bill.BillType) && AppUtils.Left(bill.btypeid, 5) != "00002", msg + "往来单位不是供货商类型，请修改后再过账！", bill.billcode);
                // The unit must also exist as a leaf (SonNum = 0) that is not deleted.
                string sql = "select top 1 1 from btype where sonnum = 0 and deleted = 0 and typeid = @btypeid";
                dbHelper.AddParameter("@btypeid", bill.btypeid);
                IHashObject hs = dbHelper.SelectFirstRow(sql);
                VchUtils.CheckError(hs == null, msg + "往来单位不正确，请修改后再过账！", bill.billcode);
            }
        }

        /// <summary>
        /// 检查按单退货的销售出库或零售单是否在一个单据里
        /// </summary>
        public void CheckSaleBackRelateSaleAndRetail()
        {
            // Applies to sale returns when paramBase.gridType is 1, which the message calls the
            // tax-rate format.
            if (this.bill.BillType == BillType.SALEBACK_VCHTYPE && paramBase.gridType == 1)
            {
                // Counts the distinct bill types among the original bills this return points at,
                // ignoring lines whose OldBillNumberID is 0.
                string sql = @"SELECT COUNT(DISTINCT BillType) AS BillTypeNum FROM BillIndex WHERE BillNumberID IN
                    (SELECT DISTINCT OldBillNumberID FROM SaleBackBill WHERE BillNumberID=@billnumberid AND OldBillNumberID<>0)";
                dbHelper.AddParameter("billnumberid", this.bill.billnumberid);
                IHashObject hash = dbHelper.SelectFirstRow(sql);
                // A count of 2 means the return draws on both sale and retail bills at once, which
                // fails.
                VchUtils.CheckError(hash != null && (Int32)hash["billtypenum"] == 2, "税率格式下，销售退货单不允许同时关联销售出库单与零售单进行按单退货，请确认后重试！");
            }
        }

        /// <summary>
        /// 检查单据审核状态
        /// </summary>
        public void CheckBillAuditState()
        {
            dbHelper.AddParameter("@billnumberid", bill.billnumberid);
            dbHelper.AddParameter("@operatorid", UserInfo.UserID);
            dbHelper.AddParameter("@billindextype", 2);
            // GP_BillAudtingCheckReason returns one row per audit condition for this bill, the
            // current operator and index type 2.
            IHashObjectList hsList = dbHelper.ProcedureSelect("GP_BillAudtingCheckReason");
            bool passFlag = true;
            // Any row with passflag false blocks posting, and the loop stops at the first one. An
            // empty list counts as passed.
            if (hsList.Count > 0)
            {
                foreach (Galbenia.Web.Script.IHashObject hs in hsList)
                {
                    if ((bool)hs["passflag"] == false)
                    {
                        passFlag = false;
                        break;
                    }
                }
            }
            VchUtils.CheckError(!passFlag, msg + "需要审核通过之后才能过账，请确认后重试！", bill.billcode);
        }

        /// <summary>
        /// 维修明细型单据检查
        /// </summary>
        public void CheckWXBill()
        {
            string sql = string.Empty;
            IHashObject hash = null;
            if (bill.BillType == BillType.WX_SELF_VCHTYPE)
            {
                // A self-repair bill needs its header product in the repair warehouse (ktypeid3)
                // with quantity 1 or more.
                sql = @"SELECT TOP 1 1 FROM wx_GoodsStocks WHERE PTypeID=@PTypeID AND KTypeID=@KTypeID AND Qty>=1";
                dbHelper.AddParameter("@PTypeID", bill.pTypeId);
                dbHelper.AddParameter("@KTypeID", bill.ktypeid3);
                hash = dbHelper.SelectFirstRow(sql);
                VchUtils.CheckError(hash == null, msg + "表头的待维修商品在维修品库中的数量小于 1，请确认后重试！", bill.billcode);
            }
            // A linked intake bill (id not -1) must exist as a posted BillIndex row: bill type
            // 165, not a draft, IfCheck 't' and RedWord 0.
            if (bill.BillType == BillType.WX_SELF_VCHTYPE && bill.jieJianBillNumberID != -1)
            {
                sql = @"SELECT TOP 1 1 FROM BillIndex WHERE BillNumberID=@JieJianBillNumberID AND BillType=165 AND Draft=0 AND IfCheck='t' AND RedWord=0";
                dbHelper.AddParameter("@JieJianBillNumberID", bill.jieJianBillNumberID);
                hash = dbHelper.SelectFirstRow(sql);
                VchUtils.CheckError(hash == null, msg + "调入的接件单无效，请确认后重试！", bill.billcode);
                // The intake detail row must match product and ID, with RepairMode 0 or 1 and
                // State 0, 2 or 4. The message names these as an empty or repair mode and the
                // pending, repaired or returned-from-outside states.
                sql = @"SELECT TOP 1 1 FROM wx_Bill_JieJian WHERE BillNumberID=@JieJianBillNumberID AND PTypeID=@PTypeID AND ID=@ID AND RepairMode IN (0,1) AND State IN (0,2,4)";
                dbHelper.AddParameter("@JieJianBillNumberID", bill.jieJianBillNumberID);
                dbHelper.AddParameter("@PTypeID", bill.pTypeId);
                dbHelper.AddParameter("@ID", bill.jieJianID);
                hash = dbHelper.SelectFirstRow(sql);
                VchUtils.CheckError(hash == null, msg + "调入的接件单商品无效，要求其维修方式为“空”或“维修”，并且当前状态为“待修理”、“维修完成”或“已送修返回”！", bill.billcode);
            }
            // Go-to-site repairs tied to a report bill (id not -1) need a posted bill of type 171,
            // and a matching wx_Bill_Call row with State 0.
            if (bill.BillType == BillType.WX_GOTO_VCHTYPE && bill.baoXiuBillNumberID != -1)
            {
                sql = @"SELECT TOP 1 1 FROM BillIndex WHERE BillNumberID=@BaoXiuBillNumberID AND BillType=171 AND Draft=0 AND IfCheck='t' AND RedWord=0";
                dbHelper.AddParameter("@BaoXiuBillNumberID", bill.baoXiuBillNumberID);
                hash = dbHelper.SelectFirstRow(sql);
                VchUtils.CheckError(hash == null, msg + "调入的报修单无效，请确认后重试！", bill.billcode);
                sql = @"SELECT TOP 1 1 FROM wx_Bill_Call WHERE BillNumberID=@BaoXiuBillNumberID AND PTypeID=@PTypeID AND ID=@ID AND State=0";
                dbHelper.AddParameter("@BaoXiuBillNumberID", bill.baoXiuBillNumberID);
                dbHelper.AddParameter("@PTypeID", bill.pTypeId);
                dbHelper.AddParameter("@ID", bill.baoXiuID);
                hash = dbHelper.SelectFirstRow(sql);
                VchUtils.CheckError(hash == null, msg + "调入的报修单商品无效，要求其当前状态为“待上门维修”，请确认后重试！", bill.billcode);
            }
            // The four per-row types read their detail table from GetDataTableName, ordered by ID
            // so that i + 1 is the row number shown in the messages.
            if (VchUtils.CheckExists(bill.BillType, BillType.WX_REPLACE_VCHTYPE, BillType.WX_GETBACK_VCHTYPE, BillType.WX_SEND_VCHTYPE, BillType.WX_SENDBACK_VCHTYPE))
            {
                string dataTableName = GetDataTableName(bill.BillType).GetValue<string>("dbname");
                sql = @"SELECT * FROM " + dataTableName + " WHERE BillNumberID=@billnumberid ORDER BY [ID]";
                dbHelper.AddParameter("@billnumberid", bill.billnumberid);
                DataTable dataDetail = dbHelper.ExecuteSQL(sql);
                for (int i = 0; i < dataDetail.Rows.Count; i++)
                {
                    DataRow dataRow = dataDetail.Rows[i];
                    if (bill.BillType == BillType.WX_REPLACE_VCHTYPE)
                    {
                        // Every replace row must name an intake bill. Its intake line needs
                        // RepairMode 0 or 3 and State 0, 2 or 4.
                        VchUtils.CheckError((int)dataRow["jiejianbillnumberid"] == -1, msg + "单据第 [ {1} ] 行，没有调入接件单，请确认后重试！", bill.billcode, i + 1);
                        sql = @"SELECT TOP 1 1 FROM BillIndex WHERE BillNumberID=@BillNumberID AND BillType=165 AND Draft=0 AND ifCheck='t' AND RedWord=0";
                        dbHelper.AddParameter("@BillNumberID", (int)dataRow["jiejianbillnumberid"]);
                        hash = dbHelper.SelectFirstRow(sql);
                        VchUtils.CheckError(hash == null, msg + "单据第 [ {1} ] 行，调入的接件单无效，请确认后重试！", bill.billcode, i + 1);
                        sql = @"SELECT TOP 1 1 FROM wx_Bill_JieJian WHERE BillNumberID=@JieJianBillNumberID AND PTypeID=@PTypeID AND ID=@ID AND RepairMode IN (0,3)
                            AND State IN (0,2,4)";
                        dbHelper.AddParameter("@JieJianBillNumberID", (int)dataRow["jiejianbillnumberid"]);
                        dbHelper.AddParameter("@PTypeID", (string)dataRow["jiejianptypeid"]);
                        dbHelper.AddParameter("@ID", (int)dataRow["jiejianid"]);
                        hash = dbHelper.SelectFirstRow(sql);
                        VchUtils.CheckError(hash == null, msg + "单据第 [ {1} ] 行，调入的接件单商品无效，要求维修方式为“空”或“换机”，并且当前状态为“待修理”、“维修完成”或“已送修返回”！", bill.billcode, i + 1);
                    }
                    if (bill.BillType == BillType.WX_GETBACK_VCHTYPE)
                    {
                        // Get-back rows must also name an intake bill, but accept any RepairMode
                        // as long as State is 0, 2 or 4.
                        VchUtils.CheckError((int)dataRow["jiejianbillnumberid"] == -1, msg + "单据第 [ {1} ] 行，没有调入接件单，请确认后重试！", bill.billcode, i + 1);
                        sql = @"SELECT TOP 1 1 FROM BillIndex WHERE BillNumberID=@BillNumberID AND BillType=165 AND Draft=0 AND ifCheck='t' AND RedWord=0";
                        dbHelper.AddParameter("@BillNumberID", (int)dataRow["jiejianbillnumberid"]);
                        hash = dbHelper.SelectFirstRow(sql);
                        VchUtils.CheckError(hash == null, msg + "单据第 [ {1} ] 行，调入的接件单无效，请确认后重试！", bill.billcode, i + 1);
                        sql = @"SELECT TOP 1 1 FROM wx_Bill_JieJian WHERE BillNumberID=@JieJianBillNumberID AND PTypeID=@PTypeID AND ID=@ID AND State IN (0,2,4)";
                        dbHelper.AddParameter("@JieJianBillNumberID", (int)dataRow["jiejianbillnumberid"]);
                        dbHelper.AddParameter("@PTypeID", (string)dataRow["jiejianptypeid"]);
                        dbHelper.AddParameter("@ID", (int)dataRow["jiejianid"]);
                        hash = dbHelper.SelectFirstRow(sql);
                        VchUtils.CheckError(hash == null, msg + "单据第 [ {1} ] 行，调入的接件单商品无效，要求其当前状态为“待修理”、“维修完成”或“已送修返回”！", bill.billcode, i + 1);
                    }
                    // For send rows the intake bill is optional. When one is named, its line needs
                    // RepairMode 0 or 2.
                    if (bill.BillType == BillType.WX_SEND_VCHTYPE && (int)dataRow["jiejianbillnumberid"] != -1)
                    {
                        sql = @"SELECT TOP 1 1 FROM BillIndex WHERE BillNumberID=@BillNumberID AND BillType=165 AND Draft=0 AND ifCheck='t' AND RedWord=0";
                        dbHelper.AddParameter("@BillNumberID", (int)dataRow["jiejianbillnumberid"]);
                        hash = dbHelper.SelectFirstRow(sql);
                        VchUtils.CheckError(hash == null, msg + "单据第 [ {1} ] 行，调入的接件单无效，请确认后重试！", bill.billcode, i + 1);
                        sql = @"SELECT TOP 1 1 FROM wx_Bill_JieJian WHERE BillNumberID=@JieJianBillNumberID AND PTypeID=@PTypeID AND ID=@ID AND RepairMode IN (0,2)
                            AND State IN (0,2,4)";
                        dbHelper.AddParameter("@JieJianBillNumberID", (int)dataRow["jiejianbillnumberid"]);
                        dbHelper.AddParameter("@PTypeID", (string)dataRow["jiejianptypeid"]);
                        dbHelper.AddParameter("@ID", (int)dataRow["jiejianid"]);
                        hash = dbHelper.SelectFirstRow(sql);
                        VchUtils.CheckError(hash == null, msg + "单据第 [ {1} ] 行，调入的接件单商品无效，要求维修方式为“空”或“送修”，并且当前状态为“待修理”、“维修完成”或“已送修返回”！", bill.billcode, i + 1);
                    }
                    if (bill.BillType == BillType.WX_SENDBACK_VCHTYPE)
                    {
                        // Send-back rows must name a send bill, which must be a posted bill of
                        // type 169.
                        VchUtils.CheckError((int)dataRow["sendbillnumberid"] == -1, msg + "单据第 [ {1} ] 行，没有调入送修单，请确认后重试！", bill.billcode, i + 1);
                        sql = @"SELECT TOP 1 1 FROM BillIndex WHERE BillNumberID=@BillNumberID AND BillType=169 AND Draft=0 AND ifCheck='t' AND RedWord=0";
                        dbHelper.AddParameter("@BillNumberID", (int)dataRow["sendbillnumberid"]);
                        hash = dbHelper.SelectFirstRow(sql);
                        VchUtils.CheckError(hash == null, msg + "单据第 [ {1} ] 行，调入的送修单无效，请确认后重试！", bill.billcode, i + 1);
                        // The send row must still have an unreturned quantity (Qty - SendBackQty
                        // not 0). Qty and SendBackQty are read for the two limits below.
                        sql = @"SELECT TOP 1 JieJianBillNumberID,Qty,SendBackQty FROM wx_Bill_Send
                            WHERE BillNumberID=@SendBillNumberID AND PTypeID=@PTypeID AND ID=@ID AND Qty-SendBackQty<>0";
                        dbHelper.AddParameter("@SendBillNumberID", (int)dataRow["sendbillnumberid"]);
                        dbHelper.AddParameter("@PTypeID", (string)dataRow["sendptypeid"]);
                        dbHelper.AddParameter("@ID", (int)dataRow["sendid"]);
                        hash = dbHelper.SelectFirstRow(sql);
                        VchUtils.CheckError(hash == null, msg + "单据第 [ {1} ] 行，调入的送修单商品明细，其未返回数量为0，不允许调入！", bill.billcode, i + 1);
                        // A send row tied to an intake bill must come back in full: sent 5 means
                        // this row's qty must be 5.
                        VchUtils.CheckError((int)hash["jiejianbillnumberid"] != -1 && (decimal)dataRow["qty"] != (decimal)hash["qty"], "单据第 [ {1} ] 行，调入的送修单商品明细关联了维修接件单，返回数量必须要等于送修数量，请确认后重试！", bill.billcode, i + 1);
                        // Without an intake link, partial returns are allowed up to what remains.
                        // Sent 5 with 2 already returned leaves 3: a row qty of 4 fails and 3
                        // passes.
                        VchUtils.CheckError((int)hash["jiejianbillnumberid"] == -1 && (decimal)dataRow["qty"] > (decimal)hash["qty"] - (decimal)hash["sendbackqty"], "单据第 [ {1} ] 行，调入的送修单商品明细，返回数量不能大于未返回数量，请确认后重试！", bill.billcode, i + 1);
                    }
                }
            }
        }
        /// <summary>
        /// 获得当前过账单据所对应的数据库表名
        /// </summary>
        /// <returns>各项表名称</returns>
        public HashObject GetDataTableName(BillType billType)
        {
            // Returns a HashObject with dbname, dbtype, dbtypeid and ifhaveserial. The lookup
            // table defaults to PType/PTypeID and the serial flag to 0; each case overrides only
            // what differs.
            string dbName = string.Empty;
            string dbType = "PType";
            string dbTypeId = "PTypeID";
            int ifHaveSerial = 0;
            switch (billType)
            {
                case BillType.GATHERING_VCHTYPE://收款单
                    dbName = "GatheringBill";
                    dbType = "AC_items";
                    dbTypeId = "ATypeID";
                    break;
                case BillType.PAYMENT_VCHTYPE://付款单
                    dbName = "PayBill";
                    dbType = "AC_items";
                    dbTypeId = "ATypeID";
                    break;
                // The four receivable and payable adjustment types share AdDebtBill and look up
                // business units in BType by BTypeID.
                case BillType.GETMONEY_ADD_VCHTYPE:
                    dbName = "AdDebtBill";
                    dbType = "BType";
                    dbTypeId = "BTypeID";
                    break;
                case BillType.GETMONEY_REDUCE_VCHTYPE:
                    dbName = "AdDebtBill";
                    dbType = "BType";
                    dbTypeId = "BTypeID";
                    break;
                case BillType.PUTMONEY_ADD_VCHTYPE:
                    dbName = "AdDebtBill";
                    dbType = "BType";
                    dbTypeId = "BTypeID";
                    break;
                case BillType.PUTMONEY_REDUCE_VCHTYPE:
                    dbName = "AdDebtBill";
                    dbType = "BType";
                    dbTypeId = "BTypeID";
                    break;
                case BillType.ALLOT_VCHTYPE://商品调拨单
                    dbName = "MoveBill";
                    dbType = "PType";
                    dbTypeId = "PTypeID";
                    ifHaveSerial = 1;
                    break;
                case BillType.PRODUCE_VCHTYPE://组装、拆卸单
                    dbName = "DisassembleBill";
                    dbType = "PType";
                    dbTypeId = "PTypeID";
                    break;
                case BillType.CHANGE_PRICE_VCHTYPE://价格调整单
                    dbName = "AdPriceBill";
                    dbType = "PType";
                    dbTypeId = "PTypeID";
                    break;
                case BillType.BUY_VCHTYPE://采购入库单
                    dbName = "BuyBill";
                    dbType = "PType";
                    dbTypeId = "PTypeID";
                    ifHaveSerial = 1;
                    break;
                case BillType.BUYBACK_VCHTYPE://采购退货单
                    dbName = "BuyBackBill";
                    dbType = "PType";
                    dbTypeId = "PTypeID";
                    ifHaveSerial = 1;
                    break;
                case BillType.GET_VCHTYPE://报溢单
                    dbName = "OverFlowBill";
                    dbType = "PType";
                    dbTypeId = "PTypeID";
                    ifHaveSerial = 1;
                    break;
                case BillType.LOSE_VCHTYPE://报损单
                    dbName = "LoseBill";
                    dbType = "PType";
                    dbTypeId = "PTypeID";
                    ifHaveSerial = 1;
                    break;
                case BillType.PRICE_ALLOT_VCHTYPE://价格调拨单
                    dbName = "MoveBjBill";
                    dbType = "PType";
                    dbTypeId = "PTypeID";
                    break;
                case BillType.SALE_VCHTYPE://销售出库单
                    dbName = "SaleBill";
                    dbType = "PType";
                    dbTypeId = "PTypeID";
                    ifHaveSerial = 1;
                    break;
                case BillType.SALEBACK_VCHTYPE://销售退货单
                    dbName = "SaleBackBill";
                    dbType = "PType";
                    dbTypeId = "PTypeID";
                    ifHaveSerial = 1;
                    break;
                // Expense-type bills share MoneyBill and reference accounts in AC_items by
                // ATypeID. CheckDbType then joins on the nid column.
                case BillType.EXPENSE_HAPPEN_VCHTYPE://费用单
                    dbName = "MoneyBill";
                    dbType = "AC_items";
                    dbTypeId = "ATypeID";
                    break;
                case BillType.EXPENSE_ALLOCATE_VCHTYPE://费用分摊单
                    dbName = "MoneyBill";
                    dbType = "AC_items";
                    dbTypeId = "ATypeID";
                    break;
                case BillType.EXPENSE_VCHTYPE:
                    dbName = "MoneyBill";
                    dbType = "AC_items";
                    dbTypeId = "ATypeID";
                    break;
                case BillType.FIXED_BUY_VCHTYPE://固定资产购入转费用单
                    dbName = "MoneyBill";
                    dbType = "AC_items";
                    dbTypeId = "ATypeID";
                    break;
                case BillType.FIXED_SALE_VCHTYPE://固定资产出售转收入单
                    dbName = "MoneyBill";
                    dbType = "AC_items";
                    dbTypeId = "ATypeID";
                    break;
                case BillType.FIXED_DEPRECIATION_VCHTYPE://折旧费用单
                    dbName = "MoneyBill";
                    dbType = "AC_items";
                    dbTypeId = "ATypeID";
                    break;
                case BillType.MONEY_CHANGE_VCHTYPE://现金银行转账单
                    dbName = "MoveMoneyBill";
                    dbType = "AC_items";
                    dbTypeId = "ATypeID";
                    break;
                case BillType.OTHER_INCOME_VCHTYPE://其他收入单
                    dbName = "MoneyBill";
                    dbType = "AC_items";
                    dbTypeId = "ATypeID";
                    break;
                // The promotion and price-protection cases set only the table, so they keep the
                // PType/PTypeID defaults.
                case BillType.ADVANTAGE_GET_VCHTYPE://商家促销执行单
                    dbName = "Advantage";
                    break;
                case BillType.ADVANTAGE_VCHTYPE://获得商家促销执行单
                    dbName = "Advantage";
                    break;
                case BillType.PRICEPROTECT_GET_VCHTYPE://获得厂商促销执行单
                    dbName = "PriceProtectBill";
                    break;
                case BillType.PRICEPROTECT_VCHTYPE://厂商促销执行单
                    dbName = "PriceProtectBill";
                    break;
                case BillType.RETAILSALE_VCHTYPE:
                    dbName = "RetailBill";
                    dbType = "PType";
                    dbTypeId = "PTypeID";
                    ifHaveSerial = 1;
                    break;
                // All commission types share CommissionBill. Only the two change-price types leave
                // ifhaveserial at 0.
                case BillType.COMMISSION_SALE_SEND_VCHTYPE:
                    dbName = "CommissionBill";
                    ifHaveSerial = 1;
                    break;
                case BillType.COMMISSION_SALE_GATHERING_VCHTYPE:
                    dbName = "CommissionBill";
                    ifHaveSerial = 1;
                    break;
                case BillType.COMMISSION_SALE_BACK_VCHTYPE:
                    dbName = "CommissionBill";
                    ifHaveSerial = 1;
                    break;
                case BillType.COMMISSION_SALE_CHANGE_PRICE_VCHTYPE:
                    dbName = "CommissionBill";
                    break;
                case BillType.COMMISSION_BUY_SEND_VCHTYPE:
                    dbName = "CommissionBill";
                    ifHaveSerial = 1;
                    break;
                case BillType.COMMISSION_BUY_GATHERING_VCHTYPE:
                    dbName = "CommissionBill";
                    ifHaveSerial = 1;
                    break;
                case BillType.COMMISSION_BUY_BACK_VCHTYPE:
                    dbName = "CommissionBill";
                    ifHaveSerial = 1;
                    break;
                case BillType.COMMISSION_BUY_CHANGE_PRICE_VCHTYPE:
                    dbName = "CommissionBill";
                    break;
                case BillType.GIVE_VCHTYPE:
                    dbName = "GiveBill";
                    break;
                case BillType.GIVEME_VCHTYPE:
                    dbName = "GiveMeBill";
                    ifHaveSerial = 1;
                    break;
                case BillType.SALEGOODS_EXCHANGE_VCHTYPE://销售换货单
                    dbName = "SaleGoodsExchangeBill";
                    ifHaveSerial = 1;
                    break;
                case BillType.BUYGOODS_EXCHANGE_VCHTYPE://采购换货单
                    dbName = "BuyGoodsExchangeBill";
                    ifHaveSerial = 1;
                    break;
                case BillType.QP_WX_QUICKREPAIR_VCHTYPE://快修单
                    dbName = "QP_QuickRepairBill_PType";
                    dbType = "PType";
                    dbTypeId = "PTypeID";
                    ifHaveSerial = 0;
                    break;
                case BillType.WX_CALL_VCHTYPE:
                    dbName = "wx_Bill_Call";
                    break;
                case BillType.WX_GETBACK_VCHTYPE:
                    dbName = "wx_Bill_GetBack";
                    ifHaveSerial = 1;
                    break;
                case BillType.WX_GOTO_VCHTYPE:
                    dbName = "wx_Bill_Goto";
                    ifHaveSerial = 1;
                    break;
                case BillType.WX_IN_VCHTYPE:
                    dbName = "wx_Bill_In";
                    ifHaveSerial = 1;
                    break;
                case BillType.WX_JIEJIAN_VCHTYPE:
                    dbName = "wx_Bill_JieJian";
                    ifHaveSerial = 1;
                    break;
                case BillType.WX_MOVE_VCHTYPE:
                    dbName = "wx_Bill_Move";
                    ifHaveSerial = 1;
                    break;
                case BillType.WX_OUT_VCHTYPE:
                    dbName = "wx_Bill_Out";
                    ifHaveSerial = 1;
                    break;
                case BillType.WX_REPLACE_VCHTYPE:
                    dbName = "wx_Bill_Replace";
                    ifHaveSerial = 1;
                    break;
                case BillType.WX_SELF_VCHTYPE:
                    dbName = "wx_Bill_Self";
                    ifHaveSerial = 1;
                    break;
                case BillType.WX_SEND_VCHTYPE:
                    dbName = "wx_Bill_Send";
                    ifHaveSerial = 1;
                    break;
                case BillType.WX_SENDBACK_VCHTYPE:
                    dbName = "wx_Bill_SendBack";
                    ifHaveSerial = 1;
                    break;
                case BillType.PREGATHER_VCHTYPE:
                    dbName = "PreBill";
                    dbType = "AC_items";
                    dbTypeId = "ATypeID";
                    break;
                case BillType.PREPAY_VCHTYPE:
                    dbName = "PreBill";
                    dbType = "AC_items";
                    dbTypeId = "ATypeID";
                    break;
                case BillType.STYPE_ALLOTIN_VCHTYPE://分店调入单
                    dbName = "STypeMoveBill";
                    ifHaveSerial = 1;
                    break;
                case BillType.STYPE_ALLOTOUT_VCHTYPE://分店调出单
                    dbName = "STypeMoveBill";
                    ifHaveSerial = 1;
                    break;
                case BillType.QP_PICKING_VCHTYPE://领料出库单
                    dbName = "Qp_PickingBill";
                    dbType = "PType";
                    dbTypeId = "PTypeID";
                    ifHaveSerial = 0;
                    break;
                case BillType.QP_PICKINGBACK_VCHTYPE://领料退回单
                    dbName = "Qp_PickingBackBill";
                    dbType = "PType";
                    dbTypeId = "PTypeID";
                    ifHaveSerial = 0;
                    break;
                case BillType.QP_SUCCOR_VCHTYPE://自救报销单
                    dbName = "Qp_SuccorBill_PType";
                    ifHaveSerial = 0;
                    break;
                case BillType.QP_ThreePacketsBill_VCHTYPE://三包索赔单
                    dbName = "Qp_ThreePacketsBill_PType";
                    dbType = "PType";
                    dbTypeId = "PTypeID";
                    ifHaveSerial = 0;
                    break;
                case BillType.QP_RECEPTIONREG_VCHTYPE://维修结算单
                    dbName = "Qp_ReceptionBill_PType";
                    ifHaveSerial = 0;
                    break;
                case BillType.OTHEROUTBILL_VCHTYPE://物料零售单
                    dbName = "OtherInOutBill";
                    dbType = "PType";
                    dbTypeId = "PTypeID";
                    ifHaveSerial = 0;
                    break;
                case BillType.OTHERINBILLL_VCHTYPE://配件零售退回单
                    dbName = "OtherInOutBill";
                    dbType = "PType";
                    dbTypeId = "PTypeID";
                    ifHaveSerial = 0;
                    break;
                case BillType.ACCOUNT_CREDENCE_VCHTYPE://记凭证单
                    dbName = "AccountCredence";
                    dbType = "AC_items";
                    dbTypeId = "ATypeID";
                    break;
                case BillType.EXPENSE_CASH_VCHTYPE://现金支出单
                    dbName = "MoneyBill";
                    dbType = "AC_items";
                    dbTypeId = "ATypeID";
                    break;
                case BillType.QP_CENTCHANGE_VCHTYPE://换积分消费卡
                    dbName = "IntegralExchangeBill";
                    dbType = "PType";
                    dbTypeId = "PTypeID";
                    ifHaveSerial = 1;
                    break;
                case BillType.QP_INSURANCEBILL_VCHTYPE://保险理赔单
                    dbName = "QP_InsuranceBill_PType";
                    dbType = "PType";
                    dbTypeId = "PTypeID";
                    ifHaveSerial = 0;
                    break;
                // Car-wash bills reference employees, so CheckDbType checks EType by ETypeID.
                case BillType.QP_WX_WASH_VCHTYPE://洗车单
                    dbName = "QP_WashCarBill";
                    dbType = "EType";
                    dbTypeId = "ETypeID";
                    break;
                // Unmapped types get an empty dbname while the type defaults remain. CheckSerial
                // and CheckDbType test dbname for empty before building SQL.
                default:
                    dbName = string.Empty;
                    break;
            }

            // Callers read the values back by these exact lowercase keys.
            Galbenia.Web.Script.HashObject hs = new Galbenia.Web.Script.HashObject();
            hs["dbname"] = dbName;
            hs["dbtype"] = dbType;
            hs["dbtypeid"] = dbTypeId;
            hs["ifhaveserial"] = ifHaveSerial;
            return hs;
        }

        /// <summary>
        /// 更新维修明细型单据的接件明细的业务状态
        /// </summary>
        public void UpdateWXBillState()
        {
            string sql = string.Empty;
            // The state codes set below are written to wx_Bill_JieJian.State through
            // UpdateJieJianPTypeState.
            int billState = -1;
            if (bill.BillType == BillType.WX_SELF_VCHTYPE && bill.jieJianBillNumberID != -1)
            {
                // Self-repair sets the linked intake line to state 2 and adds the bill's total to
                // its AddTotal.
                billState = 2;
                UpdateJieJianPTypeState(bill.jieJianBillNumberID, bill.pTypeId, bill.jieJianID, billState, bill.Ext.totalMoney, "wx_Bill_Self", bill.billnumberid, "");
            }
            if (bill.BillType == BillType.WX_GOTO_VCHTYPE && bill.baoXiuBillNumberID != -1 && bill.baoXiuID != -1)
            {
                // The report line is set to state 1. ifYearBillDisplay is 1 only when the report
                // bill has ifYearBill = 1.
                int BaoXiuPTypeState = 1;

                int YearBill = 0;
                sql = "SELECT TOP 1 1 FROM BillIndex WHERE BillNumberID=@BaoXiuBillNumberID AND BillType=171 AND ifYearBill=1";
                dbHelper.AddParameter("@BaoXiuBillNumberID", bill.baoXiuBillNumberID);
                IHashObject hs = dbHelper.SelectFirstRow(sql);
                if (hs != null)
                    YearBill = 1;
                sql = @"UPDATE wx_Bill_Call SET State=@BaoXiuPTypeState,ifYearBillDisplay=@ifYearBillDisplay
                    WHERE BillNumberID=@BaoXiuBillNumberID AND PTypeID=@PTypeID AND ID=@BaoXiuID";
                dbHelper.AddParameter("@BaoXiuBillNumberID", bill.baoXiuBillNumberID);
                dbHelper.AddParameter("@PTypeID", bill.pTypeId);
                dbHelper.AddParameter("@BaoXiuID", bill.baoXiuID);
                dbHelper.AddParameter("@BaoXiuPTypeState", BaoXiuPTypeState);
                dbHelper.AddParameter("@ifYearBillDisplay", YearBill);
                dbHelper.ExecuteNonQuerySQL(sql);
            }
            // Row-based types reuse the detail table from GetDataTableName, in the same ID order
            // as CheckWXBill.
            if (VchUtils.CheckExists(bill.BillType, BillType.WX_REPLACE_VCHTYPE, BillType.WX_GETBACK_VCHTYPE, BillType.WX_SEND_VCHTYPE, BillType.WX_SENDBACK_VCHTYPE))
            {
                string dataTableName = GetDataTableName(bill.BillType).GetValue<string>("dbname");
                sql = @"SELECT * FROM " + dataTableName + " WHERE BillNumberID=@billnumberid ORDER BY [ID]";
                dbHelper.AddParameter("@billnumberid", bill.billnumberid);
                DataTable dataDetail = dbHelper.ExecuteSQL(sql);
                for (int i = 0; i < dataDetail.Rows.Count; i++)
                {
                    DataRow dataRow = dataDetail.Rows[i];
                    if (bill.BillType == BillType.WX_REPLACE_VCHTYPE)
                    {
                        // Replace rows set state 1, get-back rows 5 and send rows 3. Each passes
                        // its own table name so the row's JieJianState is also refreshed.
                        billState = 1;
                        UpdateJieJianPTypeState((int)dataRow["jiejianbillnumberid"], (string)dataRow["jiejianptypeid"], (int)dataRow["jiejianid"], billState, 0, "wx_Bill_Replace", bill.billnumberid, (string)dataRow["ptypeid"]);
                    }
                    if (bill.BillType == BillType.WX_GETBACK_VCHTYPE)
                    {
                        billState = 5;
                        UpdateJieJianPTypeState((int)dataRow["jiejianbillnumberid"], (string)dataRow["jiejianptypeid"], (int)dataRow["jiejianid"], billState, 0, "wx_Bill_GetBack", bill.billnumberid, (string)dataRow["ptypeid"]);
                    }
                    if (bill.BillType == BillType.WX_SEND_VCHTYPE)
                    {
                        billState = 3;
                        // A send row may hold -1 as its intake id, and UpdateJieJianPTypeState
                        // then does nothing.
                        UpdateJieJianPTypeState((int)dataRow["jiejianbillnumberid"], (string)dataRow["jiejianptypeid"], (int)dataRow["jiejianid"], billState, 0, "wx_Bill_Send", bill.billnumberid, (string)dataRow["ptypeid"]);
                    }
                    if (bill.BillType == BillType.WX_SENDBACK_VCHTYPE)
                    {
                        // Send-back rows use state 4. Rows without a send bill or send ID are
                        // skipped.
                        billState = 4;
                        if ((int)dataRow["sendbillnumberid"] != -1 && (int)dataRow["sendid"] != -1)
                        {
                            sql = @"SELECT TOP 1 JieJianBillNumberID,JieJianID,JieJianPTypeID FROM wx_Bill_Send WHERE BillNumberID=@SendBillNumberID AND PTypeID=@PTypeID AND ID=@ID";
                            dbHelper.AddParameter("@SendBillNumberID", (int)dataRow["sendbillnumberid"]);
                            dbHelper.AddParameter("@PTypeID", (string)dataRow["sendptypeid"]);
                            dbHelper.AddParameter("@ID", (int)dataRow["sendid"]);
                            IHashObject hash = dbHelper.SelectFirstRow(sql);
                            if (hash != null)
                            {
                                // Adds this row's quantity to the send row's returned total:
                                // SendBackQty 2 plus a row qty of 3 gives 5.
                                sql = @"UPDATE wx_Bill_Send SET SendBackQty=SendBackQty+@SendBackQty WHERE BillNumberID=@SendBillNumberID AND PTypeID=@PTypeID AND ID=@ID";
                                dbHelper.AddParameter("@SendBackQty", (decimal)dataRow["qty"]);
                                dbHelper.AddParameter("@SendBillNumberID", (int)dataRow["sendbillnumberid"]);
                                dbHelper.AddParameter("@PTypeID", (string)dataRow["sendptypeid"]);
                                dbHelper.AddParameter("@ID", (int)dataRow["sendid"]);
                                dbHelper.ExecuteNonQuerySQL(sql);
                                int jieJianBillNumberID = (int)hash["jiejianbillnumberid"];
                                int jieJianID = (int)hash["jiejianid"];
                                string jieJianPTypeID = (string)hash["jiejianptypeid"];
                                // When the send row came from an intake line, that line gets state
                                // 4 with an empty table name, so no JieJianState copy is made. The
                                // returned product id and serial are stored on the intake line.
                                if (jieJianBillNumberID != -1)
                                {
                                    UpdateJieJianPTypeState(jieJianBillNumberID, jieJianPTypeID, jieJianID, billState, 0, "", -1, "");
                                    sql = @"UPDATE wx_Bill_JieJian SET SendBackPTypeID=@SendBackPTypeID,SendBackSerial=@SendBackSerial
                                    WHERE BillNumberID=@jieJianBillNumberID AND ID=@jieJianID AND PTypeID=@jieJianPTypeID";
                                    dbHelper.AddParameter("@SendBackPTypeID", (string)dataRow["ptypeid"]);
                                    dbHelper.AddParameter("@SendBackSerial", (string)dataRow["serial"]);
                                    dbHelper.AddParameter("@jieJianBillNumberID", jieJianBillNumberID);
                                    dbHelper.AddParameter("@jieJianID", jieJianID);
                                    dbHelper.AddParameter("@jieJianPTypeID", jieJianPTypeID);
                                    dbHelper.ExecuteNonQuerySQL(sql);
                                }
                            }

                        }
                    }
                }
            }
        }


        /// <summary>
        /// 更新接件单明细的业务状态
        /// </summary>
        public void UpdateJieJianPTypeState(int jieJianBillNumberID, string jieJianPTypeID, int jieJianID, int jieJianPTypeState, decimal addTotal, string dataTableName, int billNumberID, string pTypeID)
        {
            // Does nothing when either intake id is -1, which lets callers pass unlinked rows
            // without checking first.
            if (jieJianBillNumberID != -1 && jieJianID != -1)
            {
                string sql = string.Empty;
                // With a table name given, the intake line's current State is read before this
                // method updates it. That earlier value is copied into JieJianState: on the bill's
                // BillIndex row for wx_Bill_Self, otherwise on the matching detail row of the
                // named table.
                if (dataTableName != string.Empty)
                {
                    sql = "SELECT TOP 1 State FROM wx_Bill_JieJian WHERE BillNumberID=@jieJianBillNumberID AND PTypeID=@PTypeID AND ID=@JieJianID";
                    dbHelper.AddParameter("@JieJianBillNumberID", jieJianBillNumberID);
                    dbHelper.AddParameter("@PTypeID", jieJianPTypeID);
                    dbHelper.AddParameter("@JieJianID", jieJianID);
                    IHashObject hash = dbHelper.SelectFirstRow(sql);
                    // The cast expects the intake line to exist.
                    int state = (int)hash["state"];
                    if (dataTableName == "wx_Bill_Self")
                    {
                        sql = @"UPDATE BillIndex SET JieJianState=@JieJianState WHERE BillNumberID=@BillNumberID";
                        dbHelper.AddParameter("@JieJianState", state);
                        dbHelper.AddParameter("@BillNumberID", billNumberID);
                        dbHelper.ExecuteNonQuerySQL(sql);
                    }
                    else
                    {
                        sql = @"UPDATE " + dataTableName + @" SET JieJianState=@JieJianState WHERE BillNumberID=@BillNumberID AND PTypeID=@PTypeID
                            AND JieJianBillNumberID=@JieJianBillNumberID AND JieJianPTypeID=@JieJianPTypeID AND JieJianID=@JieJianID";
                        dbHelper.AddParameter("@JieJianState", state);
                        dbHelper.AddParameter("@BillNumberID", billNumberID);
                        dbHelper.AddParameter("@PTypeID", pTypeID);
                        dbHelper.AddParameter("@JieJianBillNumberID", jieJianBillNumberID);
                        dbHelper.AddParameter("@JieJianPTypeID", jieJianPTypeID);
                        dbHelper.AddParameter("@JieJianID", jieJianID);
                        dbHelper.ExecuteNonQuerySQL(sql);

                    }
                }

                // Self-repair also adds addTotal to AddTotal, with ISNULL treating a missing value
                // as 0: AddTotal NULL plus 120 gives 120.
                if (dataTableName == "wx_Bill_Self")
                {
                    sql = @"UPDATE wx_Bill_JieJian SET State=@JieJianPTypeState, AddTotal=ISNULL(AddTotal,0)+@AddTotal
                    WHERE BillNumberID=@JieJianBillNumberID AND PTypeID=@JieJianPTypeID AND ID=@JieJianID";
                    dbHelper.AddParameter("@AddTotal", addTotal);
                }
                else
                {
                    // For other callers ifYearBillDisplay becomes 1 only when the intake bill has
                    // ifYearBill = 1 and the new state is 1 or 5. Any other update resets it to 0.
                    int ifYearBillDisplay = 0;
                    sql = "SELECT TOP 1 1 FROM BillIndex WHERE BillNumberID=@JieJianBillNumberID AND BillType=165 AND ifYearBill=1";
                    dbHelper.AddParameter("@JieJianBillNumberID", jieJianBillNumberID);
                    IHashObject hs = dbHelper.SelectFirstRow(sql);
                    if (hs != null && (jieJianPTypeState == 1 || jieJianPTypeState == 5))
                        ifYearBillDisplay = 1;

                    sql = @"UPDATE wx_Bill_JieJian SET State=@JieJianPTypeState,ifYearBillDisplay=@ifYearBillDisplay
                        WHERE BillNumberID=@JieJianBillNumberID AND PTypeID=@JieJianPTypeID AND ID=@JieJianID";
                    dbHelper.AddParameter("ifYearBillDisplay", ifYearBillDisplay);
                }
                // Both UPDATE forms use these four parameter names, so they are added once after
                // the branch-specific ones.
                dbHelper.AddParameter("@JieJianBillNumberID", jieJianBillNumberID);
                dbHelper.AddParameter("@JieJianPTypeID", jieJianPTypeID);
                dbHelper.AddParameter("@JieJianID", jieJianID);
                dbHelper.AddParameter("@JieJianPTypeState", jieJianPTypeState);
                dbHelper.ExecuteNonQuerySQL(sql);
            }

        }

        /// <summary>
        /// 保存种子数据
        /// </summary>
        public void SaveSeed()
        {
            // Skipped when billnumberid is -1. Otherwise GP_SaveBillCode_Seed receives the bill's
            // id, date, type and code.
            if(bill.billnumberid != -1)
            {
                try
                {
                    dbHelper.AddParameter("@intBillNumberID", bill.billnumberid);
                    dbHelper.AddParameter("@dBillDate", bill.billdate);
                    dbHelper.AddParameter("@intBillType", bill.billtype);
                    dbHelper.AddParameter("@strBillCode", bill.billcode);
                    dbHelper.ExecuteNonQueryProcedure("GP_SaveBillCode_Seed");
                }
                catch (Exception ep)
                {
                    // The condition passed is true, so any exception from the procedure is
                    // reported with the seed-failure message.
                    this.CheckSystemExceptionError(true, ep, "单据编号种子数生成失败！");
                }
            }            
        }

        /// <summary>
        /// 抛出系统异常信息
        /// </summary>
        /// <param name="condition">提示条件</param>
        /// <param name="e">异常</param>
        /// <param name="err">错误提示信息</param>
        /// <param name="args">动态提示信息参数</param>     
        public void CheckSystemExceptionError(bool condition, Exception e, string err, params object[] args)
        {
            // Only an exception whose type is exactly System.Exception has its Message appended
            // after a blank line. Subclasses such as database exceptions keep just err, and the
            // exception object is still passed on to CheckError.
            if (e.GetType() == typeof(Exception))//如果是系统错误类型
            {
                err = err + "\n\n" + e.Message;
            }
            VchUtils.CheckError(condition, e, err, args);
        }

        /// <summary>
        /// 序列号管理检查
        /// </summary>
        public void CheckSerial()
        {
            // Runs only when both serial settings are on, and only for tables whose
            // GetDataTableName entry has ifhaveserial 1.
            if (paramBase.serialConfig == true && paramBase.sysmngserial == true)
            {
                HashObject hs = GetDataTableName(bill.BillType);
                string tableName = hs.GetValue<string>("dbname");
                int ifHaveSerial = hs.GetValue<int>("ifhaveserial");
                if (tableName != string.Empty && ifHaveSerial == 1)
                {
                    // DATALENGTH > 0 skips NULL and empty serials. A row fails when it holds a
                    // serial for a product whose IfSerial is '0'.
                    string sql = @"SELECT TOP 1 b.FullName FROM " + tableName + @" a,PType b
                        WHERE a.BillNumberID=@billnumberid AND DATALENGTH(a.Serial)>0 AND a.PTypeID=b.TypeID AND b.IfSerial='0'";
                    dbHelper.AddParameter("@billnumberid", bill.billnumberid);
                    IHashObject hash = dbHelper.SelectFirstRow(sql);
                    VchUtils.CheckError(hash != null, msg + "单据明细中的商品 [{1}] 没有采用序列号强制管理，不能录入序列号，请确认后重试！",
                        bill.billcode, hash == null ? string.Empty : hash["fullname"]);
                }
            }
        }

        /// <summary>
        /// 检查基本信息是否停用
        /// </summary>
        public void CheckDbType()
        {
            HashObject hs = GetDataTableName(bill.BillType);
            string tableName = hs.GetValue<string>("dbname");

            // Types without a detail table mapping return without any query.
            if (tableName == "")
                return;
            string dbType = hs.GetValue<string>("dbtype");
            string dbTypeTypeID = hs.GetValue<string>("dbtypeid");
            // Accounts in AC_items are keyed by nid; every other lookup table is keyed by TypeID.
            string dbTypeNID = dbType == "AC_items" ? "nid" : "TypeID";
            string sql = string.Empty;
            IHashObject hash = null;
            // In AccountCredence, TypeATypeID decides which table ATypeID points to: the four
            // codes in the second query mean BType, '28' means SType, and any other code means
            // AC_items. Each part rejects entries that have child entries (SonNum not 0) or are
            // deleted.
            if (tableName == "AccountCredence")
            {
                sql = @"SELECT TOP 1 b.UserCode,b.FullName FROM " + tableName + @" a," + dbType + @" b
                    WHERE a.BillNumberID=@billnumberid AND a.TypeATypeID NOT IN ('33','27','39','35','28') AND a." + dbTypeTypeID + @"=b." + dbTypeNID + @" AND (b.SonNum<>0 OR b.Deleted=1)";
                dbHelper.AddParameter("@billnumberid", bill.billnumberid);
                hash = dbHelper.SelectFirstRow(sql);
                VchUtils.CheckError(hash != null, msg + "单据明细中的 [{1}]{2} 已被分类或停用，不能过账，请确认后重试！",
                    bill.billcode, hash == null ? string.Empty : hash["usercode"], hash == null ? string.Empty : hash["fullname"]);
                sql = @"SELECT TOP 1 b.UserCode,b.FullName FROM " + tableName + @" a,BType b
                    WHERE a.BillNumberID=@billnumberid AND a.TypeATypeID IN ('33','27','39','35') AND a." + dbTypeTypeID + @"=b.TypeID AND (b.SonNum<>0 OR b.Deleted=1)";
                dbHelper.AddParameter("@billnumberid", bill.billnumberid);
                hash = dbHelper.SelectFirstRow(sql);
                VchUtils.CheckError(hash != null, msg + "单据明细中的 [{1}]{2} 已被分类或停用，不能过账，请确认后重试！",
                    bill.billcode, hash == null ? string.Empty : hash["usercode"], hash == null ? string.Empty : hash["fullname"]);
                // When paramBase.bTypeAll is false, codes '33' and '39' may not point at a unit
                // whose id starts with 00002, and '27' and '35' may not point at one starting with
                // 00001.
                if (paramBase.bTypeAll == false)
                {
                    sql = @"SELECT TOP 1 b.UserCode,b.FullName FROM " + tableName + @" a,BType b
                        WHERE a.BillNumberID=@billnumberid AND a.TypeATypeID IN ('33','27','39','35') AND a." + dbTypeTypeID + @"=b.TypeID ";

                    sql += " AND ((a.TypeATypeID IN ('33','39') AND b.TypeID LIKE '00002%') OR (a.TypeATypeID IN ('27','35') AND b.TypeID LIKE '00001%')) ";
                    dbHelper.AddParameter("@billnumberid", bill.billnumberid);
                    hash = dbHelper.SelectFirstRow(sql);
                    VchUtils.CheckError(hash != null, msg + "单据明细中的 [{1}]{2} 不是一个有效的往来单位明细，不能过账，请确认后重试！",
                        bill.billcode, hash == null ? string.Empty : hash["usercode"], hash == null ? string.Empty : hash["fullname"]);
                }
                sql = @"SELECT TOP 1 b.UserCode,b.FullName FROM " + tableName + @" a,SType b
                    WHERE a.BillNumberID=@billnumberid AND a.TypeATypeID IN ('28') AND a." + dbTypeTypeID + @"=b.TypeID AND (b.SonNum<>0 OR b.Deleted=1)";
                dbHelper.AddParameter("@billnumberid", bill.billnumberid);
                hash = dbHelper.SelectFirstRow(sql);
                VchUtils.CheckError(hash != null, msg + "单据明细中的 [{1}]{2} 已被分类或停用，不能过账，请确认后重试！",
                    bill.billcode, hash == null ? string.Empty : hash["usercode"], hash == null ? string.Empty : hash["fullname"]);
            }
            else
            {
                // Every other table gets one check: the referenced entry must be a leaf that is
                // not deleted.
                sql = @"SELECT TOP 1 b.UserCode,b.FullName FROM " + tableName + @" a," + dbType + @" b
                    WHERE a.BillNumberID=@billnumberid AND a." + dbTypeTypeID + @"=b." + dbTypeNID + @" AND (b.SonNum<>0 OR b.Deleted=1)";
                dbHelper.AddParameter("@billnumberid", bill.billnumberid);
                hash = dbHelper.SelectFirstRow(sql);
                VchUtils.CheckError(hash != null, msg + "单据明细中的 [{1}]{2} 已被分类或停用，不能过账，请确认后重试！",
                   bill.billcode, hash == null ? string.Empty : hash["usercode"], hash == null ? string.Empty : hash["fullname"]);
            }
            // Second stage: any detail reference missing entirely from its lookup table blocks the
            // batch. For AccountCredence the lookup table again follows TypeATypeID.
            if (tableName == "AccountCredence")
                sql = "SELECT TOP 1 1 FROM AccountCredence WHERE BillNumberID=@billnumberid AND\r\n                    ( (ATypeID NOT IN (SELECT nid FROM AC_items) AND TypeATypeID NOT IN ('33','27','39','35','28'))\r\n                    OR (ATypeID NOT IN (SELECT TypeID FROM BType) AND TypeATypeID IN ('33','27','39','35'))\r\n                    OR (ATypeID NOT IN (SELECT TypeID FROM SType) AND TypeATypeID IN ('28')) )";
            else
                sql = @"SELECT TOP 1 1 FROM " + tableName + @" WHERE BillNumberID=@billnumberid AND " + dbTypeTypeID + @" NOT IN (SELECT "
                    + dbTypeNID + @" FROM " + dbType + @")";//检查是否存在基础档案已经被删除的商品
            dbHelper.AddParameter("@billnumberid", bill.billnumberid);
            hash = dbHelper.SelectFirstRow(sql);
            VchUtils.CheckError(hash != null, msg + "单据明细中的基本信息有被删除的情况，不能批量过账，请单独在单据中调入该草稿过账！", bill.billcode);

            //快修明细检查
            if (tableName == "QP_QuickRepairBill_PType")
                sql = "SELECT TOP 1 b.UserCode,b.FullName FROM  QP_QuickRepairBill_RepairItems a,QP_RepairItems  b\r\n                    WHERE a.BillNumberID=@billnumberid AND a.RepairItemsTypeID=b.TypeID AND (b.SonNum<>0)";
            // For quick-repair bills, a repair item line whose item has child items (SonNum not 0)
            // fails.
            dbHelper.AddParameter("@billnumberid", bill.billnumberid);
            hash = dbHelper.SelectFirstRow(sql);
            VchUtils.CheckError(hash != null, msg + "单据明细中的 [{1}]{2} 已被分类，不能过账，请确认后重试！",
                bill.billcode, hash == null ? string.Empty : hash["usercode"], hash == null ? string.Empty : hash["fullname"]);

            //保险理赔单明细检查
            if (tableName == "QP_InsuranceBill_PType")
                sql = "SELECT TOP 1 b.UserCode,b.FullName FROM  QP_InsuranceBill_RepairItems a,QP_RepairItems  b\r\n                    WHERE a.BillNumberID=@billnumberid AND a.RepairItemsTypeID=b.TypeID AND (b.SonNum<>0)";
            // Same repair-item check for insurance-claim bills.
            dbHelper.AddParameter("@billnumberid", bill.billnumberid);
            hash = dbHelper.SelectFirstRow(sql);
            VchUtils.CheckError(hash != null, msg + "单据明细中的 [{1}]{2} 已被分类，不能过账，请确认后重试！",
                bill.billcode, hash == null ? string.Empty : hash["usercode"], hash == null ? string.Empty : hash["fullname"]);

            //基本信息停止采购检查--采购入库单
            if (bill.BillType == BillType.BUY_VCHTYPE)
            {
                // Buy bills may not contain entries marked StopBuy = 1.
                sql = @"SELECT TOP 1 b.UserCode,b.FullName FROM " + tableName + @" a," + dbType + @" b
                    WHERE a.BillNumberID=@billnumberid AND a." + dbTypeTypeID + @"=b." + dbTypeNID + @" AND (b.StopBuy=1)";
                dbHelper.AddParameter("@billnumberid", bill.billnumberid);
                hash = dbHelper.SelectFirstRow(sql);
                VchUtils.CheckError(hash != null, msg + "单据明细中的 [{1}]{2} 已被停止采购，不能过账，请确认后重试！",
                    bill.billcode, hash == null ? string.Empty : hash["usercode"], hash == null ? string.Empty : hash["fullname"]);
            }
            else if (bill.BillType == BillType.BUYGOODS_EXCHANGE_VCHTYPE)//采购换货单
            {
                // Exchange bills check only their inbound rows (InOrOut 'I'), since only those are
                // purchased.
                sql = @"SELECT TOP 1 b.UserCode,b.FullName FROM " + tableName + @" a," + dbType + @" b
                    WHERE a.BillNumberID=@billnumberid AND a.InOrOut='I' AND a." + dbTypeTypeID + @"=b." + dbTypeNID + @" AND (b.StopBuy=1)";
                dbHelper.AddParameter("@billnumberid", bill.billnumberid);
                hash = dbHelper.SelectFirstRow(sql);
                VchUtils.CheckError(hash != null, msg + "单据明细中的 [{1}]{2} 已被停止采购，不能过账，请确认后重试！",
                    bill.billcode, hash == null ? string.Empty : hash["usercode"], hash == null ? string.Empty : hash["fullname"]);
            }

        }

        /// <summary>
        /// userConfig index 0 turns on the batch-number check, 1 the free-item check and 2 the
        /// cargo-slot check, so the array needs at least three elements.
        /// </summary>
        public void CheckDetailNewCol(bool[] userConfig, string tablename, int billNumberID, string billcode, int gridType)
        {
            if (userConfig[0])//批号管理
                CheckGoodsNumber(tablename, billNumberID, billcode);
            if (userConfig[1])//自由项管理
                CheckItemId(tablename, billNumberID, billcode);
            if (userConfig[2])
                CheckCargo(tablename, billNumberID, billcode, gridType);

        }

        /// <summary>
        /// 检查总期间
        /// </summary>
        public void CheckPeriod()
        {
            // Compares the number of Ac_Period rows with the highest period in MonthProc, taken
            // from the first row of the descending sort.
            string sql = "SELECT COUNT(PeriodId) AS periodid  FROM Ac_Period ";
            IHashObject sqldate = dbHelper.SelectFirstRow(sql);
            sql = "SELECT period FROM MonthProc ORDER BY period desc";
            IHashObject bbmonth = dbHelper.SelectFirstRow(sql);
            // With 12 defined periods and a current period of 13, posting is refused; the message
            // says drafts can still be saved.
            VchUtils.CheckError((Convert.ToInt32(bbmonth["period"]) > Convert.ToInt32(sqldate["periodid"])), "当前期间大于系统设置的总期间，能够保持草稿，不能过账。");
            
        }

        /// <summary>
        /// 单据明细列是否采用严格批号管理
        /// </summary>
        /// <param name="tablename">表名称</param>
        /// <param name="billNumberID">单据ID</param>
        /// <param name="billcode">单据编号</param>
        public void CheckGoodsNumber(string tablename, int billNumberID, string billcode)
        {
            string sqlstr = "";
            // Only lines whose product has IfUseGoodsNum = 1 are read.
            sqlstr= " SELECT a.ptypeid,p.FullName,a.GoodsNumber  FROM " + tablename + @" a 
                         INNER JOIN ptype p ON a.ptypeid=p.typeid WHERE BillNumberId= @billNumberID AND p.IfUseGoodsNum=1";
            dbHelper.AddParameter("@billNumberID", billNumberID);
            IHashObjectList hs = dbHelper.Select(sqlstr);
            if (hs != null && hs.Count > 0)
            {
                foreach (HashObject ht in hs)
                {
                    // ToString on a database NULL gives an empty string, so NULL and blank batch
                    // numbers both fail. The first such line ends the check.
                    VchUtils.CheckError(string.IsNullOrEmpty(ht["goodsnumber"].ToString()) == true, string.Format("【{0}】单据中商品【{1}】采用严格批号管理，请填写批号信息", billcode, ht["fullname"].ToString()));
                }
            }
        }

        /// <summary>
        /// 单据明细列是否采用自由项管理
        /// </summary>
        /// <param name="tablename">表名称</param>
        /// <param name="billNumberID">单据ID</param>
        /// <param name="billcode">单据编号</param>
        public void CheckItemId(string tablename, int billNumberID, string billcode)
        {
            string sqlstr = "SELECT p.customitemid,a.itemid,p.FullName FROM " + tablename + @" a INNER JOIN ptype p ON a.ptypeid=p.typeid WHERE BillNumberId=@billNumberID";
            dbHelper.AddParameter("@tablename", tablename);
            dbHelper.AddParameter("@billNumberID", billNumberID);
            IHashObjectList hs = dbHelper.Select(sqlstr);
            if (hs != null && hs.Count > 0)
            {
                foreach (HashObject ht in hs)
                {
                    // A line fails when its product defines a customitemid and the line's itemid
                    // is still 0.
                    VchUtils.CheckError((!string.IsNullOrEmpty(ht["customitemid"].ToString()) && ht["itemid"].ToString() == "0"), string.Format("【{0}】单据中商品【{1}】属于自由项管理，请填写自由项信息", billcode, ht["fullname"].ToString()));
                }
            }
        }

        /// <summary>
        /// 检查货位是否正确，是否停用
        /// </summary>
        /// <param name="tablename">表名称</param>
        /// <param name="billNumberID">单据ID</param>
        /// <param name="billcode">单据编号</param>
        /// <param name="gridType">单据类型</param>
        public void CheckCargo(string tablename,int billNumberID,string billcode,int gridType)
        {
            string sqlstr = "";
            IHashObjectList hs = null;
            HashObject ht = null;
            // gridType picks where the warehouse comes from: the line itself (1), each of the two
            // grids (2), or the BillIndex header (3 to 5). Any other value checks nothing.
            switch (gridType)
            {
                case 1: //单表格
                    sqlstr = "SELECT ktypeid,cargoid FROM " + tablename + @" WHERE BillNumberId=@billNumberID";
                    dbHelper.AddParameter("@billNumberID", billNumberID);
                    hs = dbHelper.Select(sqlstr);
                    if (hs != null && hs.Count > 0)
                    {
                        foreach (IHashObject htt in hs)
                        {
                            ht = (HashObject)htt;
                            IHashObject  val = getCargoID(ht["ktypeid"].ToString(), Convert.ToInt32(ht["cargoid"]));
                            // A null result means no CargoType row for that warehouse and slot,
                            // which covers an unfilled slot and a slot belonging to another
                            // warehouse.
                            VchUtils.CheckError(val == null, string.Format("【{0}】单据中商品货位没有填写或不属于该仓库，不能过账", billcode));
                            VchUtils.CheckError(val != null && val["deleted"].ToString() == "1", string.Format("【{0}】单据中商品【{1}】货位已停用，不能过账", billcode, val["fullname"].ToString()));
                        }
                    }
                    break;
                case 2: //双表格
                    sqlstr = "SELECT ktypeid,ktypeid2,outcargoid,incargoid FROM " + tablename + " where BillNumberId=@billNumberID";
                    dbHelper.AddParameter("@billNumberID", billNumberID);
                    hs = dbHelper.Select(sqlstr);
                    if (hs != null && hs.Count > 0)
                    {
                        foreach (IHashObject htt in hs)
                        {
                            ht = (HashObject)htt;
                            // Equal out and in slot ids fail even when the two warehouses differ:
                            // out 3 and in 3 is rejected.
                            VchUtils.CheckError(ht.GetValue<int>("outcargoid") == ht.GetValue<int>("incargoid"), string.Format("【{0}】单据中存在调入货位与调出货位相同的明细，不能保存", billcode));
                            IHashObject val = getCargoID(ht["ktypeid"].ToString(), Convert.ToInt32(ht["outcargoid"]));
                            VchUtils.CheckError(val == null, string.Format("【{0}】单据中商品调出货位没有填写或不属于该仓库，不能过账", billcode));
                            VchUtils.CheckError(val != null && val["deleted"].ToString() == "1", string.Format("【{0}】单据中商品【{1}】调出货位已停用，不能过账", billcode,val["fullname"].ToString()));
                            IHashObject val2 = getCargoID(ht["ktypeid2"].ToString(), Convert.ToInt32(ht["incargoid"]));
                            VchUtils.CheckError(val2 == null, string.Format("【{0}】单据中商品调入货位没有填写或不属于该仓库，不能过账", billcode));
                            VchUtils.CheckError(val2 != null && val2["deleted"].ToString() == "1", string.Format("【{0}】单据中商品【{1}】调出货位已停用，不能过账", billcode, val2["fullname"].ToString()));
                        }
                    }
                    break;
                case 3: //库房领料单
                    sqlstr = "SELECT cargoid FROM " + tablename + @" WHERE BillNumberId=@billNumberID";
                    dbHelper.AddParameter("@billNumberID", billNumberID);
                    hs = dbHelper.Select(sqlstr);
                    // Picking bills take the warehouse from the BillIndex header rather than from
                    // each line.
                    sqlstr = "SELECT ktypeid FROM billindex WHERE BillNumberId=@billNumberID";
                    dbHelper.AddParameter("@billNumberID", billNumberID);
                    IHashObject hold = dbHelper.SelectFirstRow(sqlstr);
                    if (hs != null && hs.Count > 0)
                    {
                        foreach (IHashObject htt in hs)
                        {
                            ht = (HashObject)htt;
                            IHashObject ks = getCargoID(hold["ktypeid"].ToString(), Convert.ToInt32(ht["cargoid"]));
                            VchUtils.CheckError(ks == null, string.Format("【{0}】单据中商品货位没有填写或不属于该仓库，不能过账", billcode));
                            VchUtils.CheckError(ks != null && ks["deleted"].ToString() == "1", string.Format("【{0}】单据中商品【{1}】货位已停用，不能过账", billcode,ks["fullname"].ToString()));
                        }
                    }
                    break;
                case 4: //报修单
                    // Report bills check only lines with wxProperty 0 and InOrOut 'O', against the
                    // header warehouse.
                    sqlstr = "SELECT cargoid FROM " + tablename + @" WHERE BillNumberId=@billNumberID AND wxProperty=0 AND InOrOut='O'";
                    dbHelper.AddParameter("@billNumberID", billNumberID);
                    hs = dbHelper.Select(sqlstr);
                    sqlstr = "SELECT ktypeid FROM billindex WHERE BillNumberId=@billNumberID";
                    dbHelper.AddParameter("@billNumberID", billNumberID);
                    IHashObject ht1 = dbHelper.SelectFirstRow(sqlstr);
                    if (hs != null && hs.Count > 0)
                    {
                        foreach (IHashObject htt in hs)
                        {
                            ht = (HashObject)htt;
                            IHashObject ks = getCargoID(ht1["ktypeid"].ToString(), Convert.ToInt32(ht["cargoid"]));
                            VchUtils.CheckError(ks == null, string.Format("【{0}】单据中商品货位没有填写或不属于该仓库，不能过账", billcode));
                            VchUtils.CheckError(ks != null && ks["deleted"].ToString() == "1", string.Format("【{0}】单据中商品【{1}】货位已停用，不能过账", billcode, ks["fullname"].ToString()));
                        }
                    }
                    break;
                case 5: //其他出入库单
                    // Other in/out bills check lines with wxProperty 0 in either direction.
                    sqlstr = "SELECT cargoid FROM " + tablename + @" WHERE BillNumberId=@billNumberID AND wxProperty=0 ";
                    dbHelper.AddParameter("@billNumberID", billNumberID);
                    hs = dbHelper.Select(sqlstr);
                    sqlstr = "SELECT ktypeid FROM billindex WHERE BillNumberId=@billNumberID";
                    dbHelper.AddParameter("@billNumberID", billNumberID);
                    IHashObject htResult = dbHelper.SelectFirstRow(sqlstr);    
                    if (hs != null && hs.Count > 0)
                    {
                        foreach (IHashObject htt in hs)
                        {
                            ht = (HashObject)htt;
                            IHashObject ks = getCargoID(htResult["ktypeid"].ToString(), Convert.ToInt32(ht["cargoid"]));
                            VchUtils.CheckError(ks == null, string.Format("【{0}】单据中商品货位没有填写或不属于该仓库，不能过账", billcode));
                            VchUtils.CheckError(ks != null && ks["deleted"].ToString() == "1", string.Format("【{0}】单据中商品【{1}】货位已停用，不能过账", billcode, ks["fullname"].ToString()));
                        }
                    }
                    break;
            }
        }
        /// <summary>
        /// 检查表头货位是否正确,是否停用（门店登记入口）
        /// </summary>
        /// <param name="ktypeid">仓库ID</param>
        /// <param name="cargoId">货位ID</param>
        /// <param name="billcode">单据编号</param>
        public void CheckBillIndexCargo(string ktypeid, int cargoId, string billcode)
        {
            // Same slot test applied to the header's warehouse and slot.
            IHashObject  ks = getCargoID(ktypeid, cargoId);
            VchUtils.CheckError(ks == null, string.Format("【{0}】单据中商品货位没有填写或不属于该仓库", billcode));
            VchUtils.CheckError(ks != null && ks["deleted"].ToString() == "1", string.Format("【{0}】单据中商品货位已停用，不能保存", billcode));
        }
        /// <summary>
        /// 获取仓库下的货位信息
        /// </summary>
        /// <param name="ktypeid">仓库ID</param>
        /// <param name="cargoid">货位ID</param>
        /// <returns></returns>
        private IHashObject  getCargoID(string ktypeid, int cargoid)
        {
            // Returns the first CargoType row for the warehouse and slot with its deleted and
            // fullname columns, or null when there is none. Callers treat null as a missing slot
            // and deleted "1" as a disabled one.
            string sql = "SELECT top 1 1,deleted,fullname FROM dbo.CargoType WHERE KtypeID=@ktypeid and cargoid=@cargoid";
            dbHelper.AddParameter("@KtypeID", ktypeid);
            dbHelper.AddParameter("@cargoid", cargoid);
            return dbHelper.SelectFirstRow(sql);
        }
        /// <summary>
        /// 检查被调入的订单是否被中止
        /// </summary>
        /// <param name="billID">原始单据ID</param>
        /// <param name="detailTable">单据明细表名称</param>
        /// <returns></returns>
        public string CheckOrderBillIsStop(string billID,string detailTable)
        {
            // Runs on its own DbHelper from AppUtils.CreateDbHelper, disposed by the using block,
            // not on the shared helper. An empty result means no referenced order is stopped.
            string Msg = "";
            string rowStr = "";
            int k = 0;
            using (DbHelper Dx = AppUtils.CreateDbHelper())
            {
                IHashObject Parameter = new HashObject();
                Parameter["@billNumberID"] = billID;
                // Groups the detail rows by orderid so each order is checked once.
                IHashObjectList Hashlist = Dx.Select(string.Format("SELECT orderid FROM {0} WHERE billNumberID=@billNumberID GROUP BY orderid",detailTable),Parameter);
                int value = 0;
                foreach (IHashObject Hash in Hashlist)
                {
                    // The orderid is read as a string with "-1" as the fallback.
                    Dx.AddParameter("@orderid", Hash.GetValue<string>("orderid", "-1"));
                    value = 0;
                    value = Dx.ExecuteReturnValueProcedure("Web_CheckOrderBillIsStop");
                    // A return of 2 stops the loop at once with a fixed message.
                    if (value == 2)
                    {
                        rowStr = "调用的单据已被中止，禁止过账";
                        return rowStr;
                    }
                    else if (value == 1)
                    {
                        // A return of 1 adds the next counter value to the list. The numbers count
                        // stopped orders rather than positions in the list: with three orders of
                        // which the second and third are stopped, the text lists 1,2.
                        if (k != 0)
                            rowStr += ",";
                        rowStr += (k + 1);
                        k++;
                    }
                }
                if (rowStr != "")
                {
                    Msg = "行数为";
                    Msg += rowStr;
                    Msg += "的明细已被中止，禁止过账！";
                }
            }
            return Msg;
        }

        /// <summary>
        /// 单据往来科目和单据往来单位限制
        /// </summary>
        public void CheckCid(string AtypeId1, string stypeid, int cid)
        {
            // Returns early when AtypeId1 is empty or the bill has no branch.
            if (string.IsNullOrEmpty(AtypeId1) || string.IsNullOrEmpty(bill.stypeid))
            {
                return;
            }
            // AND binds tighter than OR: an account with Cid 0 accepts any currency, Cid -1
            // accepts only currency 1, and any other Cid must equal the bill's currency. The query
            // binds bill.stypeid, bill.cid and bill.AtypeId1.
            string Sql = @" SELECT 1 WHERE EXISTS (SELECT 1 FROM Ac_Account a JOIN Stype b ON a.StypeId=b.VerifyID WHERE b.TypeId=@stypeid AND (a.cid NOT IN (0,-1) AND a.Cid=@cid OR a.Cid=0 OR a.Cid=-1 AND @cid=1) AND a.TypeId=@atypeid1 ) ";
            dbHelper.AddParameter("@stypeid", bill.stypeid);
            dbHelper.AddParameter("@cid", bill.cid);
            dbHelper.AddParameter("@atypeid1", bill.AtypeId1);
            // A null scalar means no account row satisfied the currency rule.
            VchUtils.CheckError(dbHelper.ExecuteScalerSQL(Sql) == null, "单据币种与往来科目核算币种不一致");
        }

        /// <summary>
        /// 表头商品检测货位是否属于该仓库下
        /// </summary>
        /// <param name="billCode">单据编号</param>
        /// <param name="billNumberId">单据Id</param>
        /// <param name="billType">单据类型</param>
        /// <param name="billKtypeId">仓库TYPEID</param>
        public void CheckCargoStockBatch(string billCode, int billNumberId, int billType, string billKtypeId)
        {
            int[] ary = new int[] { 6, 161, 301, 126, 34, 144, 146, 14, 187, 188, 21, 16, 9, 306, 17, 201, 202, 183, 168, 174, 172, 166, 140, 142, 160,
                305, 300, 215, 139, 11,45 };//其他入库单 调出  调拨单 借入单 采购入库单  归还单 采购入库单 报损单  退货单  送修单  维修退回单 返还单 领用单 
                                            //送修返还单 本店维修单 报溢单 换货单出库 换货单入库 调出 调出
            if (System.Array.IndexOf(ary,billType)== -1)
                return;

            dbHelper.AddParameter("@billNumberId", billNumberId);
            dbHelper.AddParameter("@billType", billType);
            dbHelper.AddParameter("@billKtypeId", billKtypeId);
            // Gp_CheckCargoStockBatch receives the bill id, type and header warehouse. Any
            // non-null scalar means at least one line's slot does not belong to its warehouse.
            object row = dbHelper.ExecuteScalerProcedure("Gp_CheckCargoStockBatch");
            VchUtils.CheckError(row != null, "[{0}]单据中存在货位与仓库不对应的明细，请确认后再过账！", billCode);
        }
    }
}
