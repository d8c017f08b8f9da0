/*
 * Validates and saves a commission-rule bill stored in TcBillIndex. CheckBillIndex checks the bill
 * date, that the bill code is unique and, if given, the checker. CheckDetails checks each row's
 * product, employee and formula. It normalises the employee id and writes each row's ConstFlag
 * into detail.Ext. Save then writes the index through TcBillIndexSave, which gives a new bill its
 * BillNumberID. After that, BillDetailSave inserts the rows using that id and the ConstFlag
 * values. Auditing is overridden with an empty body, so this bill type does nothing at that step.
 */
using System;
using CarpaServer.Service;
using Galbenia.Web.Script;
using CarpaServer.Service;
using Galbenia.Web;

namespace CarpaServer.Vch
{
    public class PassOchTc : PassVch
    {
        protected override void CheckBillIndex()
        {
            // Rejects a bill dated before the system start date; the start date comes back from
            // AppUtils and is converted with Convert.ToDateTime before the comparison.
            VchUtils.CheckError(bill.billdate < Convert.ToDateTime(AppUtils.CheckSysStartDate()), "录单日期必须大于等于系统开账日期！");

            // Excluding the bill's own BillNumberID lets an edited bill keep its code; the
            // collation makes the code comparison case-insensitive but accent- and
            // width-sensitive.
            string sql = "SELECT TOP 1 1 FROM TcBillIndex WHERE BillNumberID<>@billnumberid AND BillCode=@BillCode COLLATE CHINESE_PRC_CI_AS_WS";
            dbHelper.AddParameter("@billnumberid", bill.billnumberid);
            dbHelper.AddParameter("@BillCode", bill.billcode);
            // t is null when no other bill has this code; the check that follows blocks saving
            // only when a duplicate exists, repeats are not allowed and the repeat alert is on, so
            // with the alert off a duplicate passes.
            IHashObject t = dbHelper.SelectFirstRow(sql);
            //单据编号重复校验
            utils.CheckReCode(t != null && !UserConfig.BillCodeAllowRepeat && UserConfig.AlertBillCodeRepeat,
                              "系统数据库中已经存在与 [ {0} ] 相同编号的单据，不允许保存！", bill.billcode);

            // The checker is validated only when one was entered; an empty checker skips the
            // employee lookup.
            if (!string.IsNullOrEmpty(bill.checkerID))
            {
                // The checker must be a leaf employee (SonNum=0) that is not deleted and whose
                // TypeID starts with the user's PublicManEty, because the parameter gets a
                // trailing % and makes LIKE a prefix match.
                sql = "SELECT TOP 1 1 FROM Employee WHERE SonNum=0 AND Deleted=0 AND TypeID=@checkerid AND TypeID LIKE @PublicManEty";
                dbHelper.AddParameter("@checkerid", bill.checkerID);
                dbHelper.AddParameter("@PublicManEty", UserInfo.PublicManEty + "%");
                t = dbHelper.SelectFirstRow(sql);
                VchUtils.CheckError(t == null, "您所填写的审核人[ {0} ] 不是一个有效的内部职员，或者该职员不在您的管辖范围内！", bill.efullname);
            }

            //获取审核人
            utils.FetchCheckeid();

        }

        protected override void BillDetailSave()
        {
            // m is the 1-based row number sent as @Row; it is incremented only after a call
            // returns, so the second detail is sent as row 2.
            int m = 1;
            int result = 1;
            foreach (Detail detail in bill.Details)
            {
                IHashObject outParam = null;
                try
                {
                    dbHelper.AddParameter("@StartDate", bill.StartDate);
                    dbHelper.AddParameter("@EndDate", bill.EndDate);
                    dbHelper.AddParameter("@BillNumberID", bill.billnumberid);
                    dbHelper.AddParameter("@PTypeID", detail.typeid);
                    dbHelper.AddParameter("@EtypeID", detail.eTypeId);
                    dbHelper.AddParameter("@SubName", detail.subName);
                    dbHelper.AddParameter("@Sub", detail.sub);
                    dbHelper.AddParameter("@Row", m);
                    dbHelper.AddParameter("@ConstFlag", detail.Ext.constFlag);
                    dbHelper.AddOutputParameter("@returncode_row", string.Empty);
                    // A return of 0 marks a conflict with an existing rule for the same period;
                    // the output parameter @returncode_row then fills the bill-number slot of the
                    // message below.
                    result = dbHelper.ExecuteOutputParameterProcedureAndReturnValue("GP_InsertTcBill", out outParam);
                    m++;
                }
                catch (Exception e)
                {
                    VchUtils.CheckError(true, e, "系统创建提成规则明细失败，请确认后重试！");
                }
                // __rowIndex is 0-based, so a conflict on the detail at index 2 is reported as row
                // 3 in both row slots of the message.
                VchUtils.CheckError(result == 0, "单据编号为{0}的提成规则单，\n\n同样的时间段({1}到{2})已经设置了第{3}行职员、商品、提成公式，\n\n请修改第{4}行的明细后再尝试保存！", outParam["@returncode_row"], AppUtils.DateToStr(bill.StartDate), AppUtils.DateToStr(bill.EndDate), detail.__rowIndex + 1, detail.__rowIndex + 1);
            }
        }

        /// <summary>
        /// The index must be saved first, because for a new bill TcBillIndexSave sets
        /// bill.billnumberid, which BillDetailSave then passes to every row; the code seed is saved
        /// only when BillCodeCreateTime is "0" or "2".
        /// </summary>
        protected override void Save()
        {
            //创建单据索引
            TcBillIndexSave();
            //保存单据明细
            BillDetailSave();
            //保存种子单据编号
            if (UserConfig.BillCodeCreateTime == "0" || UserConfig.BillCodeCreateTime == "2")
            {
                utils.SaveSeed();
            }
        }


        /// <summary>
        /// 创建提成规则索引
        /// </summary>
        private void TcBillIndexSave()
        {
            // fetch holds the procedure's return value: the new BillNumberID on insert, or a
            // negative failure code.
            int fetch = 0;
            // A billnumberid of -1 marks a bill that has not been saved yet, so it is inserted;
            // any other id updates the existing index row.
            if (bill.billnumberid == -1)
            {
                try
                {
                    dbHelper.AddParameter("@BillDate", bill.billdate);
                    dbHelper.AddParameter("@StarDate", bill.StartDate);
                    dbHelper.AddParameter("@EndDate", bill.EndDate);
                    dbHelper.AddParameter("@BillCode", bill.billcode);
                    dbHelper.AddParameter("@EtypeId", bill.checkerID);
                    dbHelper.AddParameter("@checke", bill.Ext.checkeID);
                    dbHelper.AddParameter("@Comment", bill.comment);
                    fetch = dbHelper.ExecuteReturnValueProcedure("GP_InsertTCBillIndex");
                }
                catch (Exception e)
                {
                    VchUtils.CheckError(true, e, "系统创建提成规则索引失败，请确认后重试！");
                }
                // -2 means the bill date is before the current period start and -4 means the date
                // must equal today; if neither specific check stops the save, the final
                // unconditional check reports the generic failure with the raw code, e.g. -1.
                if (fetch < 0) //单据创建失败
                {
                    VchUtils.CheckError(fetch == -2, "录单日期小于本期开始日期，不能保存！");
                    VchUtils.CheckError(fetch == -4, "录单日期必须与当前日期一致，请确认后重试！");
                    VchUtils.CheckError(true, "创建提成规则索引失败，请确认后重试！ {0}", fetch);
                }
                // Storing the new id on the bill is what lets BillDetailSave attach the rows to
                // it.
                bill.billnumberid = fetch;
            }
            else
            {
                try
                {
                    dbHelper.AddParameter("@BillNumberID", bill.billnumberid);
                    dbHelper.AddParameter("@BillDate", bill.billdate);
                    dbHelper.AddParameter("@StarDate", bill.StartDate);
                    dbHelper.AddParameter("@EndDate", bill.EndDate);
                    dbHelper.AddParameter("@BillCode", bill.billcode);
                    dbHelper.AddParameter("@EtypeId", bill.checkerID);
                    dbHelper.AddParameter("@checke", bill.Ext.checkeID);
                    dbHelper.AddParameter("@Comment", bill.comment);
                    fetch = dbHelper.ExecuteReturnValueProcedure("GP_UpdateTCBillIndex");
                }
                catch (Exception e)
                {
                    VchUtils.CheckError(true, e, "系统更新提成规则索引失败，请确认后重试！");
                }
                // The update path also knows -3, meaning the bill already has a checker and can no
                // longer be changed; its generic message does not include the code, and the return
                // value is not written back to billnumberid.
                if (fetch < 0) //单据创建失败
                {
                    VchUtils.CheckError(fetch == -2, "录单日期小于本期开始日期，不能保存！");
                    VchUtils.CheckError(fetch == -3, "该单据已经有审核人，不允许再被修改！");
                    VchUtils.CheckError(fetch == -4, "录单日期必须与当前日期一致，请确认后重试！");
                    VchUtils.CheckError(true, "更新提成规则索引失败，请确认后重试！");
                }
            }
        }

        protected override void Auditing()
        {
        }


        /// <summary>
        /// 校验明细
        /// </summary>
        protected override void CheckDetails()
        {
            // The shared base checks run before the commission-specific row checks.
            base.CheckDetails();

            foreach (Detail detail in bill.Details)
            {
                // A formula that contains 收款金额 (received amount) is only allowed on the
                // all-products id "00000".
                VchUtils.CheckError(detail.sub.IndexOf("收款金额") >= 0 && detail.typeid != "00000", "单据第{0}行，提成公式中有“收款金额”，必须选全部商品！", detail.__rowIndex + 1);

                // Only a user whose PublicManPty is "00000" may pick the all-products id.
                VchUtils.CheckError(detail.typeid == "00000" && UserInfo.PublicManPty != "00000", "单据第{0}行，您没有全部商品的权限，不能选择全部商品！", detail.__rowIndex + 1);

                // The product must exist and not be deleted; for restricted users its TypeID must
                // also start with their PublicManPty prefix, while unrestricted users skip that
                // filter.
                string sql = "SELECT TOP 1 1 FROM PType WHERE Deleted=0 AND TypeID=@typeid";
                dbHelper.AddParameter("@typeid", detail.typeid);
                if (UserInfo.PublicManPty != "00000")
                {
                    sql += " AND TypeID LIKE @PublicManPty";
                    dbHelper.AddParameter("@PublicManPty", (UserInfo.PublicManPty + "%"));
                }

                IHashObject t = dbHelper.SelectFirstRow(sql);
                VchUtils.CheckError(t == null, "单据第{0}行，[{1}]{2}不是一个有效的库存商品，请确认后重试！", detail.__rowIndex + 1, detail.usercode, detail.fullname);

                // Both "00001" and "00000" mean all employees; only a user with PublicManEty
                // "00001" may pick them, and either value is then rewritten to "00000" so that
                // only one id reaches the insert procedure.
                VchUtils.CheckError((detail.eTypeId == "00001" || detail.eTypeId == "00000") && UserInfo.PublicManEty != "00001", "单据第{0}行，您没有全部经手人的权限，不能选择全部经手人！", detail.__rowIndex + 1);
                if (detail.eTypeId == "00001" || detail.eTypeId == "00000")
                    detail.eTypeId = "00000";
                else
                {
                    // Any other employee must exist, not be deleted and fall under the user's
                    // PublicManEty prefix; unlike the checker lookup, this query has no SonNum
                    // filter.
                    sql = "SELECT TOP 1 1 FROM Employee WHERE Deleted=0 AND TypeID=@etypeid AND TypeID LIKE @PublicManEty";
                    dbHelper.AddParameter("@etypeid", detail.eTypeId);
                    dbHelper.AddParameter("@PublicManEty", UserInfo.PublicManEty + "%");
                    t = dbHelper.SelectFirstRow(sql);
                    VchUtils.CheckError(t == null, "单据第{0}行，业务员 [ {1} ] 不是一个有效的内部职员，或者该职员不在您的管辖范围内！", detail.__rowIndex + 1, detail.eFullName);
                }
                // The formula is found by its SubName and Sub pair; its ConstFlag is copied to
                // detail.Ext.constFlag so that BillDetailSave can pass it to GP_InsertTcBill.
                sql = "SELECT TOP 1 ConstFlag FROM Expression WHERE SubName=@subname AND Sub=@sub";
                dbHelper.AddParameter("@subname", detail.subName);
                dbHelper.AddParameter("@sub", detail.sub);
                t = dbHelper.SelectFirstRow(sql);
                VchUtils.CheckError(t == null, "单据第{0}行，【{1}】不是有效的提成规则！", detail.__rowIndex + 1, detail.subName);
                detail.Ext.constFlag = (int)t["constflag"];
                
                
            }
        }
    }
}
