/*
 * Posts a comma-separated list of draft bills in two passes inside one database transaction. In
 * the first pass every bill is loaded from BillIndex and validated; in the second each bill is
 * loaded again and posted. Both passes reuse the single bill field and build a new utils helper
 * for each id. After the first loop, the helper and the bill therefore describe the last id in the
 * list, and the period check and the result message both use that last bill. A
 * PassVch_CheckException from any bill rolls back the whole batch and its Result is returned; any
 * other exception is rethrown after the rollback.
 */
using System;
using Galbenia.Web.Script;
using Galbenia.Web.Common;
using CarpaServer.Common;

namespace CarpaServer.Vch
{
    /// <summary>
    /// 批量过单
    /// </summary>
    public class PassVchBatch
    {
        /// <summary>
        /// Prefix text whose {0} is filled with the bill code by VchUtils.CheckError, which
        /// receives the code as the argument after the message. Each check appends its own reason
        /// to this prefix.
        /// </summary>
        private readonly string msg = "单据编号【{0}】的草稿，";
        /// <summary>
        /// Assigned by the using statement in BatchPass, so every query of the batch runs on this
        /// one helper after BeginTransaction.
        /// </summary>
        private Galbenia.Web.Script.DbHelper dbHelper;
        /// <summary>
        /// Rebuilt for each bill in both loops. After CheckBills it holds the helper of the last
        /// id, which BatchPass then uses for CheckPeriod.
        /// </summary>
        private PassVchBatch_Helper utils = null;
        /// <summary>
        /// Built once per batch from dbHelper and handed to every helper, so all bills share the
        /// same parameter settings.
        /// </summary>
        private ParamBase paramBase = null;
        /// <summary>
        /// One instance is reused for every id: FromHash overwrites it as each row is loaded, and
        /// CheckDetailNewCol and GetCargoId read its current values.
        /// </summary>
        private Bill bill = new Bill();

        public PassVchBatch()
        {
        }

        /// <summary>
        /// billIDs is split on commas with no trimming, so each piece is passed to the queries
        /// exactly as given. Every id is validated before any id is posted, so a failing last bill
        /// stops the batch before the first one is posted.
        /// </summary>
        public IHashObject BatchPass(string billIDs)
        {
            // Fails the whole call unless the operator has LIMIT_PASS or the current bill type is
            // QP_BACKINGOUT_VCHTYPE. This check runs before any id has been loaded.
            VchUtils.CheckError(!Limit.LIMIT_PASS && !(this.bill.BillType == CarpaServer.Common.BillType.QP_BACKINGOUT_VCHTYPE), "您没有单据过账的权限！");

            using (this.dbHelper = AppUtils.CreateDbHelper())
            {
                // Set before the transaction opens, because every query of the whole batch goes
                // through this helper.
                this.dbHelper.CommandTimeout = 2000;
                this.paramBase = new ParamBase(this.dbHelper);
                // One transaction spans validation and posting of all ids, and nothing is
                // committed until every bill has been posted.
                dbHelper.BeginTransaction();
                try
                {
                    CheckValidateAccount();
                    // string.Split always returns at least one element, so an empty billIDs still
                    // yields one empty id to look up.
                    string[] ary = billIDs.Split(',');
                    CheckBills(ary);
                    // Runs after the validation loop, so the period is checked with the helper
                    // built for the last id.
                    utils.CheckPeriod();
                    AuditingBills(ary);

                    dbHelper.CommitTransaction();
                    // The message is read from bill.Ext of the last bill posted.
                    return VchUtils.CreateAuditOkResult(this.bill.Ext.okResultMsg);
                }
                catch (Exception ex)
                {
                    // The rollback comes first, so no bill of the batch stays posted, whichever
                    // exception type is handled next.
                    dbHelper.RollbackTransaction();
                    if (ex is PassVch_CheckException)
                    {
                        // Only check failures that wrap another exception are logged; plain
                        // validation failures just return their Result.
                        if (ex.InnerException != null)
                        {
                            WebUtils.LogError("BatchPass Error", ex);
                        }
                        return ((PassVch_CheckException)ex).Result;
                    }
                    else
                    {
                        // throw; keeps the original stack trace for the caller.
                        throw;
                    }
                }
            }
        }

        private void CheckValidateAccount()
        {
            PassVch_Helper.CheckValidateAccount();
        }

        //批量过单前的校验
        private void CheckBills(string[] billIDs)
        {
            foreach (string id in billIDs)
            {
                // Besides the full row, the query exposes ktypeid as ktypeidout only for bill type
                // 173 and ktypeid2 as ktypeidin only for type 174, and gives an empty string
                // otherwise. CheckDetailNewCol passes these values to CheckBillIndexCargo.
                string sql = "SELECT TOP 1 *,preferenceMoney AS preference,CASE WHEN BillType=173 THEN ktypeid ELSE '' END AS ktypeidout,CASE WHEN BillType=174 THEN ktypeid2 ELSE '' END AS ktypeidin  FROM BillIndex WHERE BillNumberID=@billnumberid";
                // The parameter is added right before the query on each iteration, so every lookup
                // carries its own id.
                dbHelper.AddParameter("@billnumberid", id);
                IHashObject hashBill = dbHelper.SelectFirstRow(sql);
                // A draft deleted since it was selected stops the whole batch here.
                VchUtils.CheckError(hashBill == null, "您选择的草稿中有部份已被删除！\n\n请确认后重试！");

                bill.FromHash(hashBill);
                // This is an unboxing cast, so totalmoney must come back as a decimal. Any other
                // value throws InvalidCastException, which BatchPass rethrows rather than
                // returning as a check result.
                bill.Ext.totalMoney = (decimal)hashBill["totalmoney"];
                // A new helper for each bill binds it to this bill's state, while paramBase is
                // shared rather than rebuilt.
                utils = new PassVchBatch_Helper(dbHelper, bill);
                utils.paramBase = this.paramBase;

                VchUtils.CheckError(bill.billcode == "", "您选择的草稿中有单据编号为空的，请对应修改后再过账！");
                VchUtils.CheckError(bill.billtype == 11 && string.IsNullOrEmpty(bill.etypeid), string.Format("单据编号【{0}】的草稿未填写经手人", bill.billcode));
                if (bill.billtype == 201 || bill.billtype == 202)
                    utils.CheckOtherType();

                // Bill types for which a bill with a deal unit must also carry AtypeId1, but only
                // when the accounting module is in use and is not run alone.
                int[] report = { 11, 45, 160, 141, 34, 6, 161, 145, 167, 170, 172, 116, 115, 128,
                                 129, 189, 190, 148, 150, 149, 151, 4, 66, 181, 85, 84, 36, 93 };
                VchUtils.CheckError(!SysData.aloneusebsys && SysData.isuseacsystem && Array.IndexOf(report, bill.billtype) != -1 && !string.IsNullOrEmpty(bill.dealbtypeid) && string.IsNullOrEmpty(bill.AtypeId1), string.Format("单据编号【{0}】的草稿，往来科目不能为空", bill.billcode));
                if (!UserConfig.BillCodeAllowRepeat)
                {
                    //验证所选的草稿是否存在编号重复的情况
                    VchUtils.CheckError(utils.CheckReSelBillCode(billIDs, id), msg + "在您选择的草稿中存在编号重复的情况！\n\n请检查一下是否选择了单据编号相同的多张草稿！", bill.billcode);
                    //验证是否和系统中已过账单据有重复
                    VchUtils.CheckError(utils.CheckReBillCode(), msg + "在系统中检查到有编号相同且已过账的单据存在！\n\n请将此草稿编号修改后，再过账。\n或不选中此张草稿，将其单独处理！", bill.billcode);
                }

                utils.CheckCid(bill.AtypeId1, bill.stypeid, bill.cid);

                // GetBillLimit returning LIMIT_NULL rejects the type outright. Otherwise the same
                // limit feeds the operator check below, whose {1} is filled with the text from
                // AppUtils.CheckBillInfo.
                VchUtils.CheckError(PassVchBatch_Helper.GetBillLimit(bill.BillType) == OperatorLimit.LIMIT_NULL, msg + "是无效的单据类型！", bill.billcode);

                //校验过操作员权限
                VchUtils.CheckError(!Limit.CheckLimit(PassVchBatch_Helper.GetBillLimit(bill.BillType)), msg + "无法过账，您没有“{1}”的过账权限！",
                    bill.billcode, AppUtils.CheckBillInfo(bill.billtype, 2, 0));

                utils.CheckBillDate();

                // The tax rate must be whole. For 13, 13 - 13 = 0 and the bill passes; 13.5 leaves
                // 0.5 and fails; for -2.5, Floor gives -3, so the difference is again 0.5 and it
                // fails.
                VchUtils.CheckError(System.Math.Abs(bill.tax - Math.Floor(bill.tax)) > 0, msg + "税率必须为整数，请确认后重试！", bill.billcode);

                VchUtils.CheckError(paramBase.BillNeedDepartment && string.IsNullOrEmpty(bill.dtypeid), msg + "没有填写部门！", bill.billcode);


                VchUtils.CheckError(utils.CheckPreferenceMoney(), msg + "抹零金额大于制单人的每单最大抹零金额！", bill.billcode);

                // A handler whose id is "00001" is refused.
                VchUtils.CheckError(bill.etypeid == "00001", msg + "经手人不能是超级用户！", bill.billcode);

                utils.CheckStockEmpty();


                utils.CheckBTypeEmpty();
                utils.CheckBTypeAll();
                // Only bill types 11 and 34 check their source orders: 11 passes "salebill", 34
                // passes "buybill", and any non-empty text that comes back fails the bill.
                if (bill.billtype == 11 || bill.billtype == 34)
                {
                    string type = bill.billtype == 11 ? "salebill" : "buybill";
                    string message = utils.CheckOrderBillIsStop(id, type);
                    VchUtils.CheckError(message != "", string.Format("单据编号为{0}的单据中{1}", bill.billcode, message));
                }
                //校验零售单
                utils.CheckRetailBill();
                //校验来往单据编号和过账状态
                utils.CheckOrderToBill();

                //校验商品序列号
                utils.CheckInvalidGoodsNumber();
                //校验全部退货冲红
                utils.CheckBackBillRedWord();
                //校验价格调价
                utils.CheckPriceProtect();
                //校验销售退货单的销售单是否已经退货或是零售单
                utils.CheckSaleBackRelateSaleAndRetail();
                //检查草稿的审核状态
                utils.CheckBillAuditState();

                utils.CheckWXBill();

                utils.CheckSerial();

                utils.CheckDbType();

                // Detail-column validation runs last for each bill, after all header-level checks.
                CheckDetailNewCol(id);

            }

        }

        //单据明细表
        private string getDetailTableName(int billtype)
        {
            // Maps a bill type to its detail table, e.g. 71 gives LendBill and 141 gives
            // CommissionBill. The result stays null for unlisted types, but every type that
            // CheckDetailNewCol passes in has a case.
            string tableName = null;

            switch (billtype)
            {
                case 187:
                case 188:
                    tableName = "STypeMoveBill";
                    break;
                case 17://移库单
                    tableName = "MoveBill";
                    break;
                case 21://搬运单
                    tableName = "MoveBjBill";
                    break;
                case 9://盘亏单
                    tableName = "LoseBill";
                    break;
                case 14://盘盈单
                    tableName = "OverFlowBill";
                    break;
                case 71:
                case 72:
                case 87:
                case 88:
                    tableName = "LendBill";
                    break;
                case 16://组装拆卸
                    tableName = "DisassembleBill";
                    break;
                case 34://采购入库
                    tableName = "BuyBill";
                    break;
                case 6: //采购退出库
                    tableName = "BuyBackBill";
                    break;
                case 161: //采购换货单
                    tableName = "BuyGoodsExchangeBill";
                    break;
                case 126:
                    tableName = "GivemeBill";
                    break;
                case 140:
                case 141:
                case 142:
                case 143:
                case 144:
                case 145:
                case 146:
                case 147:
                    tableName = "CommissionBill";
                    break;
                case 184://报价单
                    tableName = "QuotePriceBill";
                    break;
                case 11://销售出库
                    tableName = "SaleBill";
                    break;
                case 45://销售退货
                    tableName = "SaleBackBill";
                    break;
                case 160://销售换货
                    tableName = "SaleGoodsExchangeBill";
                    break;
                case 139:
                    tableName = "GiveBill";
                    break;
                case 165:
                    tableName = "wx_Bill_JieJian";
                    break;
                case 166:
                    tableName = "wx_Bill_Self";
                    break;
                case 167:
                    tableName = "wx_Bill_GetBack";
                    break;
                case 168:
                    tableName = "wx_Bill_Replace";
                    break;
                case 169:
                    tableName = "wx_Bill_Send";
                    break;
                case 170:
                    tableName = "wx_Bill_SendBack";
                    break;
                case 171:
                    tableName = "wx_Bill_Call";
                    break;
                case 172:
                    tableName = "wx_Bill_Goto";
                    break;
                case 173:
                    tableName = "wx_Bill_In";
                    break;
                case 174:
                    tableName = "wx_Bill_Out";
                    break;
                case 175:
                    tableName = "wx_Bill_Move";
                    break;
                case 162:
                case 163:
                    tableName = "FaPiaoBill";
                    break;
                case 148:
                case 150:
                    tableName = "Advantage";
                    break;
                case 149:
                case 151:
                    tableName = "PriceProtectBill";
                    break;
                case 183:
                    tableName = "integralexchangebill";
                    break;
                case 201:
                case 202:
                    tableName = "OtherInOutBill";
                    break;
                case 204:
                    tableName = "RequestBill";
                    break;
                case 300:
                case 301:
                    tableName = "OrderBill";
                    break;
                case 305:
                    tableName = "RetailBill";
                    break;
                default:
                    break;
            }

            return tableName;
        }

        //检查单据明细列的合法性
        private void CheckDetailNewCol(string billId)
        {
            // The three flags given to utils.CheckDetailNewCol are the goods-number setting
            // (forced false for the third group), the free-item setting and a per-group third
            // flag. The array stays null when the type is in no group, which skips the detail
            // check.
            bool[] isUserTableFields = null;
            string tableName = null;
            // Stays 0 for the notUsearNumber group; every other group sets a value from 1 to 5.
            int submitFlag = 0;

            // Membership is tested by splitting these lists and matching billtype.ToString(). For
            // example, type 17 becomes "17", is found here and in the 17,21,187,188 list, and so
            // gets MoveBill with submitFlag 2.
            string isSendUnitNumberBillType = "17,21,187,188,201,202,87,71,88,72,16,34,6,161,126,144,146,140,142,11,45,160,139,162,163,301,300,305,166,168,172,183";
            string xpszDj = "173,174,141,145,184,148,150,149,151";
            string notUsearNumber = "204,165,167,169,170,171,175";
            string ifWXBillType = "9,14";

            if (Array.IndexOf(isSendUnitNumberBillType.Split(','), bill.billtype.ToString()) != -1)
            {
                isUserTableFields = new bool[] { UserConfig.IfUseGoodsNumber, SysData.IsFreeItem, true };
                tableName = this.getDetailTableName(bill.billtype);

                if (Array.IndexOf("126,139,305".Split(','), bill.billtype.ToString()) != -1)
                {
                    submitFlag = 3;
                }
                else if (Array.IndexOf("17,21,187,188".Split(','), bill.billtype.ToString()) != -1)
                {
                    submitFlag = 2;
                }
                else if (Array.IndexOf("172,166".Split(','), bill.billtype.ToString()) != -1)
                {
                    submitFlag = 4;
                }
                else if (bill.billtype == 168)
                {
                    submitFlag = 5;
                }
                else
                {
                    submitFlag = 1;
                }
            }
            else if (Array.IndexOf(xpszDj.Split(','), bill.billtype.ToString()) != -1)
            {
                // Types 174 and 173 check the header warehouse against the CargoId from their own
                // detail table. They then return without any detail-column check.
                if (bill.billtype == 174)
                {
                    utils.CheckBillIndexCargo(bill.ktypeidin, this.GetCargoId(bill.billnumberid, bill.billtype), bill.billcode);
                    return;
                }
                else if (bill.billtype == 173)
                {
                    utils.CheckBillIndexCargo(bill.ktypeidout, this.GetCargoId(bill.billnumberid, bill.billtype), bill.billcode);
                    return;
                }
                // The remaining types of this group get a false third flag and submitFlag 1.
                isUserTableFields = new bool[] { UserConfig.IfUseGoodsNumber, SysData.IsFreeItem, false };
                tableName = this.getDetailTableName(bill.billtype);
                submitFlag = 1;
            }
            else if (Array.IndexOf(notUsearNumber.Split(','), bill.billtype.ToString()) != -1)
            {
                isUserTableFields = new bool[] { false, SysData.IsFreeItem, false };
                tableName = this.getDetailTableName(bill.billtype);
            }
            else if (Array.IndexOf(ifWXBillType.Split(','), bill.billtype.ToString()) != -1)
            {
                // For types 9 and 14 the third flag is true only when ifWX is 0; both cases use
                // submitFlag 3.
                if (bill.ifWX == 0)
                {
                    isUserTableFields = new bool[] { UserConfig.IfUseGoodsNumber, SysData.IsFreeItem, true };
                }
                else
                {
                    isUserTableFields = new bool[] { UserConfig.IfUseGoodsNumber, SysData.IsFreeItem, false };
                }
                tableName = this.getDetailTableName(bill.billtype);
                submitFlag = 3;
            }

            // Convert.ToInt32 throws FormatException if the id text is not numeric.
            if (isUserTableFields != null)
                utils.CheckDetailNewCol(isUserTableFields, tableName, Convert.ToInt32(billId), bill.billcode, submitFlag);
        }

        //获取单据的仓库id
        private int GetCargoId(int billNumberId, int billType)
        {
            string sql = string.Empty;
            // Only called for types 173 and 174, so each call selects one of the two queries.
            if (billType == 173)
                sql = " SELECT TOP 1 CargoId FROM wx_Bill_In WHERE BillNumberId=@id ";
            else if (billType == 174)
                sql = " SELECT TOP 1 CargoId FROM wx_Bill_Out WHERE BillNumberId=@id ";
            dbHelper.AddParameter("@id", billNumberId);
            object obj = dbHelper.ExecuteScalerSQL(sql);
            // A null scalar converts to 0, while a DBNull value would throw InvalidCastException.
            return Convert.ToInt32(obj);
        }

        //批量过账
        private void AuditingBills(string[] billIDs)
        {
            // Each id is reloaded and fully posted before the next one is read, all inside the
            // same transaction, so a failure on any bill undoes the bills posted before it.
            foreach (string id in billIDs)
            {
                // Unlike the validation query, this one does not add the ktypeidout and ktypeidin
                // columns.
                string sql = "SELECT TOP 1 *,preferenceMoney AS preference FROM BillIndex WHERE BillNumberID=@billnumberid";
                dbHelper.AddParameter("@billnumberid", id);
                IHashObject hashBill = dbHelper.SelectFirstRow(sql);
                VchUtils.CheckError(hashBill == null, "您选择的草稿中有部份已被删除，无法批量过账！\n\n请确认后重试！");

                bill.FromHash(hashBill);
                // This is a cast, not a conversion, so a DBNull checke value throws
                // InvalidCastException.
                bill.Ext.checkeID = (string)hashBill["checke"];
                bill.Ext.totalMoney = (decimal)hashBill["totalmoney"];
                utils = new PassVchBatch_Helper(dbHelper, bill);
                utils.paramBase = this.paramBase;

                utils.BatchPassBackQty();
                utils.BatchPassBlance();
                utils.BatchPassGiveFromSaleOrBuy();
                utils.BatchPassSetRedWord();
                utils.CheckWXBill();
                utils.Auditing();
                //处理来往单据的调价
                utils.BatchPassPriceTrack();
                utils.UpdateWXBillState();
            }
        }

    }
}
