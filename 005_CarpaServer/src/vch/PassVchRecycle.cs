/*
 * Saves a recycle bill by writing the header through utils, then making one stored-procedure call
 * per detail row, then saving the numbering seed when the bill-code setting is "0" or "2".
 * CheckDetails runs the base checks, validates each row and sums quantity and taxtotal into
 * bill.Ext.
 */
using CarpaServer.Common;
using System;

namespace CarpaServer.Vch
{
    /// <summary>
    /// 旧件回收
    /// </summary>
    public class PassVchRecycle : PassVch
    {
        /// <summary>
        /// 保存单据明细
        /// </summary>
        protected override void BillDetailSave()
        {
            // Each detail row gets its own procedure call, and the bill-level number and stypeid
            // are repeated on every row, so a bill with 3 details makes 3 inserts.
            foreach (Detail _Detail in bill.Details)
            {
                try
                {
                    dbHelper.AddParameter("@BillNumberID", bill.billnumberid);
                    dbHelper.AddParameter("@PTypeID", _Detail.typeid);
                    dbHelper.AddParameter("@Qty", _Detail.qty);
                    dbHelper.AddParameter("@Price", _Detail.price);
                    dbHelper.AddParameter("@Total", _Detail.total);
                    dbHelper.AddParameter("@Status", _Detail.recyclestate);
                    dbHelper.AddParameter("@Comment", _Detail.Comment);
                    dbHelper.AddParameter("@STypeID", bill.stypeid);
                    dbHelper.ExecuteReturnValueProcedure("Qp_Gp_InsertRecycleBill");
                }
                catch (Exception ex)
                {
                    // A failing row is handed to the shared helper with a fixed user-facing
                    // message instead of letting the raw exception escape.
                    utils.CheckSystemExceptionError(true, ex, "创建单据明细失败，请确认后重试！");
                }
            }
        }

        /// <summary>
        /// 修改明细回收费用单状态
        /// </summary>
        private void ModiFlag()
        {
            dbHelper.AddParameter("@billnumberid", bill.billnumberid);

            dbHelper.ExecuteNonQuerySQL("update billindex set ifcheck = 't',draft = 0,[ID] = (SELECT ISNULL(MAX(ID),0) + 1 FROM BillIndex) where billnumberid = @billnumberid");
        }

        /// <summary>
        /// 保存单据到数据库
        /// </summary>
        protected override void Save()
        {
            // The order is header, then details, then seed, and the detail rows carry
            // bill.billnumberid.
            utils.BillIndexSave(); //保存单据表头
            BillDetailSave(); //保存单据明细
            if (UserConfig.BillCodeCreateTime == "0" || UserConfig.BillCodeCreateTime == "2")
                utils.SaveSeed();
        }

        protected override void CheckDetails()
        {
            // The base checks run before the per-row product and quantity checks.
            base.CheckDetails();
            //合计数量 合计金额 初始化
            decimal strTotalqty = 0;
            decimal strTotaltotal = 0;
            for (int i = 0; i < bill.Details.Count; i++)
            {
                Detail _Detail = bill.Details[i];
                //根据类型ID检查商品是否存在
                utils.CheckDetailsPType(_Detail);
                //检查数量是否为空或为零
                utils.CheckQty(_Detail);

                // For example, rows with qty 2 and 3 and taxtotal 10 and 15 give totalQty 5 and
                // totalMoney 25. totalMoney is built from taxtotal, while the saved rows carry
                // total.
                strTotalqty += Convert.ToDecimal(_Detail.qty);
                strTotaltotal += Convert.ToDecimal(_Detail.taxtotal);
            }
            bill.Ext.totalQty = strTotalqty;
            bill.Ext.totalMoney = strTotaltotal;
        }

        protected override string AutoCreateComment()
        {
            // Only the first detail's fullname appears in the text, and an empty Details list
            // makes Details[0] throw.
            return string.Format("旧件回收【{0}】等：{1}", bill.Details[0].fullname, bill.efullname);
        }
    }
}
