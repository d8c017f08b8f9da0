/*
 * Saves and checks purchase price-protection notice bills, working on the inherited bill, dbHelper
 * and utils. CheckDetails validates each detail row against an existing PriceProtect record and
 * the expected amount, then accumulates totals onto the bill. BillDetailSave inserts one row per
 * procedure call. BillDetailSaveDT sends all rows as one table parameter and then updates bill
 * totals. Both relink attachment records by bill GUID. AutoCreateComment writes a summary whose
 * wording depends on whether the bill type is PRICEPROTECT_VCHTYPE.
 */
using System;
using System.Data;

using Galbenia.Web.Script;
using CarpaServer.Common;

namespace CarpaServer.Vch
{
    /// <summary>
    /// 采购价保通知单解析类
    /// </summary>
    public class PassOchPriceProtect : PassVch
    {
        #region  往数据库插入数据

        /// <summary>
        /// 保存单据明细
        /// </summary>
        protected override void BillDetailSave()
        {
            foreach (Detail detail in bill.Details)
            {
                #region 保存单据明细
                try
                {
                    // A failing insert goes to CheckSystemExceptionError with the
                    // create-detail-failed message, and the loop then moves to the next detail.
                    dbHelper.AddParameter("@BillNumberID", bill.billnumberid);
                    dbHelper.AddParameter("@PTypeID", detail.typeid);
                    dbHelper.AddParameter("@OldTotal", detail.OldTotal);
                    // A null or empty serial is sent as an empty string.
                    dbHelper.AddParameter("@Serial", string.IsNullOrEmpty(detail.serial) ? string.Empty : detail.serial);
                    dbHelper.AddParameter("@OldPrice", detail.OldPrice);
                    dbHelper.AddParameter("@NewPrice", detail.NewPrice);
                    dbHelper.AddParameter("@Qty", detail.qty);
                    dbHelper.AddParameter("@Total", detail.total);
                    dbHelper.AddParameter("@Comment", detail.Base);
                    dbHelper.AddParameter("@BillType", bill.BillType);
                    // A Protectid of 0 is sent as -1.
                    dbHelper.AddParameter("@Protectid", detail.Protectid == 0 ? -1 : detail.Protectid);
                    dbHelper.AddParameter("@STypeID", bill.stypeid);
                    dbHelper.ExecuteReturnValueProcedure("GP_InsertPriceProtectBill");
                }
                catch (Exception ex)
                {
                    utils.CheckSystemExceptionError(true, ex, "创建单据明细失败，请确认后重试！");
                }
                #endregion
            }
            #region 附件保存
            // Runs only when the bill carries an attachment GUID. Both attachment tables are
            // pointed at the new bill number in one SQL batch.
            if (bill.billguid != "")
            {
                dbHelper.AddParameter("@BillNumberID", bill.billnumberid);
                dbHelper.AddParameter("@BillGuid", bill.billguid);
                dbHelper.ExecuteNonQuerySQL("UPDATE BillAttachFilesLog SET BillNumberID=@BillNumberID WHERE BillGuid=@BillGuid;" + "UPDATE BillAttachFiles SET BillNumberID=@BillNumberID WHERE BillGuid=@BillGuid");
            }
            #endregion
        }

        /// <summary>
        /// 保存单据明细
        /// </summary>
        protected override void BillDetailSaveDT()
        {
            #region 保存单据明细

            // Column order here must match the assignment order below, because each value goes to
            // fieldNames[fildIndex++]. For example, the fourth value, the serial, lands at index
            // 3, "Serial".
            string[] fieldNames = {
                "BillNumberID",  "PTypeID",  "OldTotal",  "Serial", "OldPrice",  "NewPrice" ,
            "Qty",  "Total", "Comment",  "BillType",  "STypeID", "Protectid","ItemId","IsCombined","goodsnumber"};

            // Columns are added without a type, so they are string columns and each value is
            // stored as its string form.
            DataTable dt = new DataTable();

            for (int i = 0; i < fieldNames.Length; i++)
            {
                dt.Columns.Add(fieldNames[i]);
            }

            foreach (Detail detail in bill.Details)
            {
                DataRow row = dt.NewRow();
                int fildIndex = 0;
                row[fieldNames[fildIndex++]] = bill.billnumberid;
                row[fieldNames[fildIndex++]] = detail.typeid;
                row[fieldNames[fildIndex++]] = detail.OldTotal;
                row[fieldNames[fildIndex++]] = string.IsNullOrEmpty(detail.serial) ? string.Empty : detail.serial;
                row[fieldNames[fildIndex++]] = detail.OldPrice;
                row[fieldNames[fildIndex++]] = detail.NewPrice;
                row[fieldNames[fildIndex++]] = detail.qty;
                row[fieldNames[fildIndex++]] = detail.NTotal;
                row[fieldNames[fildIndex++]] = detail.Base;
                // The cast to int makes the column hold the numeric bill type rather than the enum
                // name.
                row[fieldNames[fildIndex++]] = (int)bill.BillType;
                row[fieldNames[fildIndex++]] = detail.Protectid == 0 ? -1 : detail.Protectid;
                row[fieldNames[fildIndex++]] = bill.stypeid;
                row[fieldNames[fildIndex++]] = detail.ItemId;
                row[fieldNames[fildIndex++]] = detail.IsCombined;
                row[fieldNames[fildIndex++]] = detail.goodsnumber;
                dt.Rows.Add(row);
            }
            try
            {
                // The whole table goes to the procedure as one @details parameter, so one call
                // saves all rows.
                dbHelper.AddParameter("@details", dt);
                dbHelper.ExecuteReturnValueProcedure("GP_InsertPriceProtectBillDT");
            }
            catch (Exception ex)
            {
                utils.CheckSystemExceptionError(true, ex, "创建单据明细失败，请确认后重试！");
            }
            #endregion
            #region 计算验货总数量、总金额、成本总数量、成本总金额...
            // Passes bill.ntotalmoney, which CheckDetails sets to the sum of NTotal.
            utils.UpdateIniBillJs(0, 0, bill.ntotalmoney, bill.ncompletetotal);
            #endregion
            #region 附件保存
            if (bill.billguid != "")
            {
                dbHelper.AddParameter("@BillNumberID", bill.billnumberid);
                dbHelper.AddParameter("@BillGuid", bill.billguid);
                dbHelper.ExecuteNonQuerySQL("UPDATE BillAttachFilesLog SET BillNumberID=@BillNumberID WHERE BillGuid=@BillGuid;" + "UPDATE BillAttachFiles SET BillNumberID=@BillNumberID WHERE BillGuid=@BillGuid");
            }
            #endregion
        }

        #endregion

        #region 单据差错检查扩展

        /// <summary>
        /// 单据明细基础检查扩展
        /// </summary>
        protected override void CheckDetails()
        {
            #region 单据明细基础检查扩展
            // The base checks run first, then the price-protection checks for each row.
            base.CheckDetails();
            #endregion
            #region 检查单据明细
            decimal totalQty = 0;//总数量
            decimal ntotal = 0;//总金额
            // These are the three flags for CheckDetailNewCol: goods numbers, free items, and a
            // third that is always false.
            bool[] dcMoreColRight = new bool[] {
                        UserConfig.IfUseGoodsNumber,
                        SysData.IsFreeItem,
                        false
                    };
            foreach (Detail detail in bill.Details)
            {
                #region 检查多栏位新账户
                utils.CheckDetailNewCol(detail, dcMoreColRight);
                #endregion
                #region 检查商品ID，商品编码，商品全名
                utils.CheckDetailsPType(detail);
                #endregion
                #region 检查本次价保金额
                // Row numbers in messages are __rowIndex + 1, so the first row reads as row 1.
                VchUtils.CheckError(detail.NTotal == 0, "单据第{0}行，本次价保金额不能为 0，请确认后重试！"
                    , detail.__rowIndex + 1);
                #endregion
                #region 检查是否存在价保通知
                // A match needs the same branch or a blank branch, the same partner, product, old
                // price and bill type, and a notice date no earlier than today's midnight.
                string sqlWhere = @"SELECT TOP 1 1 FROM PriceProtect WHERE (STypeID=@stypeid OR STypeID='') AND BTypeID=@btypeid AND PTypeID=@ptypeid AND OldPrice=@oldprice AND Date>=@nowDate AND BillType=@billtype ";
                dbHelper.AddParameter("@stypeid", bill.stypeid);
                dbHelper.AddParameter("@btypeid", bill.btypeid);
                dbHelper.AddParameter("@ptypeid", detail.typeid);
                dbHelper.AddParameter("@oldprice", detail.OldPrice);
                dbHelper.AddParameter("@nowdate",(System.DateTime.Now.ToShortDateString()+" 00:00:00.000"));
                dbHelper.AddParameter("@billtype", bill.billtype);
                IHashObject flag = dbHelper.SelectFirstRow(sqlWhere);
                // The lookup runs for every row, but a missing notice is an error only when isini
                // is not 1. With branches on, the message also lists a branch mismatch as a cause.
                if (bill.isini != 1)
                {
                    if (SysData.IfSType)
                    {
                        VchUtils.CheckError(flag == null, "单据第{0}行，该行输入的价保通知不存在，可能原因有：\n\n ☆ 录入分支机构匹配错误 \n ☆ 录入往来单位匹配错误 \n ☆ 录入商品匹配错误 \n ☆ 录入原价格匹配错误 \n ☆ 日期匹配错误 \n \n ■ 建议删除该行数据再重新录入", detail.__rowIndex + 1);
                    }
                    else
                    {
                        VchUtils.CheckError(flag == null, "单据第{0}行，该行输入的价保通知不存在，可能原因有：\n\n ☆ 录入往来单位匹配错误 \n ☆ 录入商品匹配错误 \n ☆ 录入原价格匹配错误 \n ☆ 日期匹配错误 \n \n ■ 建议删除该行数据再重新录入", detail.__rowIndex + 1);
                    }
                }
                #endregion
                #region 检查应退金额
                // The expected amount is (OldPrice - NewPrice) * qty, and both sides are rounded
                // to 2 places before comparing. For example, 10 and 8.5 with qty 3 give 4.5, so an
                // NTotal of 4.50 passes and 4.49 fails.
                VchUtils.CheckError(AppUtils.Round((detail.OldPrice - detail.NewPrice) * detail.qty, 2) != AppUtils.Round(detail.NTotal,2), "单据第{0}行，本次应价保金额计算不正确！"
                    , detail.__rowIndex + 1);
                #endregion
                #region 计算总数，总金额
                totalQty += Convert.ToDecimal(detail.qty);
                ntotal += Convert.ToDecimal(detail.NTotal);
                #endregion
            }
            // Totals go onto both Ext and ntotalmoney. BillDetailSaveDT reads ntotalmoney, so it
            // sees this sum only after this check has run.
            bill.Ext.totalQty = totalQty;
            bill.Ext.totalMoney = ntotal;
            bill.ntotalmoney = ntotal;
            #endregion
        }

        #endregion

        #region  自动摘要
        /// <summary>
        /// 自动摘要
        /// </summary>
        /// <returns></returns>
        protected override string AutoCreateComment()
        {
            // Uses the first detail's name, so Details must not be empty. PRICEPROTECT_VCHTYPE
            // bills read as giving protection to the partner; others read as receiving it from the
            // partner. Both end with efullname.
            if (bill.BillType == BillType.PRICEPROTECT_VCHTYPE)
                return string.Format("给【{0}】的【{1}】等进行价保：{2}", bill.bfullname, bill.Details[0].fullname,bill.efullname);
            else
                return string.Format("从【{0}】获得【{1}】等的价保：{2}", bill.bfullname, bill.Details[0].fullname,bill.efullname);
        }

        #endregion
    }
}
