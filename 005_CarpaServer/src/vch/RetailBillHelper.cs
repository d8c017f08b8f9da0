/*
 * Connects retail sale bills to the goods-bill helpers. NewBill builds a blank retail bill merged
 * with the system base currency. LoadBill reads a saved bill and reshapes its totals and retail
 * fields for display. SaveBill passes the bill to PassVchRetail for posting.
 */
using Galbenia.Web.Script;
using System;
using System.Collections.Generic;
using System.Data;
using CarpaServer.AC;
using CarpaServer.Vch;
using CarpaServer.Service;
namespace CarpaServer.Vch
{
    public class RetailBillHelper : GoodsBillHelper
    {
        public RetailBillHelper(DbHelper dbHelper)
            : base(dbHelper)
        {
        }

        //获取系统本位币
        private IHashObject GetSysBaseAccountCurrency()
        {
            //和期初相同
            IHashObject o = VoucherBillUtils.GetSysBaseAccountCurrency(dbHelper);
            return o;
        }
        /// <summary>
        /// 新建
        /// </summary>
        public override IHashObject NewBill()
        {
            IHashObject arIo = GetSysBaseAccountCurrency();
            IHashObject io = BillUtils.NewGoodsBill(dbHelper, (int)CarpaServer.Common.BillType.RETAILSALE_VCHTYPE);
            // Copies the entries of arIo, the base-currency record, into the new bill.
            arIo.CopyTo(io);
            return io;
        }

        /// <summary>
        /// 载入
        /// </summary>
        public override IHashObject LoadBill(int billnumberId)
        {
            IHashObject io = BillUtils.LoadBillIndex(dbHelper, billnumberId);
            // An unknown bill number gives null back to the caller.
            if (io == null)
            {
                return io;
            }

            io["billincludefile"] = BillUtils.BillIsIncludeFile(billnumberId.ToString(), (int)CarpaServer.Common.BillType.RETAILSALE_VCHTYPE);
            BillUtils.LoadBuySaleBillDetails(dbHelper, io, "retailbill", "3");
            //金额和外币金额都要减优惠
            io["totalmoney"] = Convert.ToDecimal(io["totalmoney"]) - Convert.ToDecimal(io["preference"]);
            // For example, a totalmoney of 100 with a preference of 5 is returned as 95; the
            // foreign-currency total is reduced by npreferencemoney in the same way.
            io["ntotalmoney"] = Convert.ToDecimal(io["ntotalmoney"]) - Convert.ToDecimal(io["npreferencemoney"]);
            // When ifmulaccount is not 1, or when tel is non-blank and negative, ntotalinmoney is
            // taken from packway and retail from tel. Otherwise retail is set to "0".
            if (!(io.GetValue<int>("ifmulaccount") == 1))
            {
                io["ntotalinmoney"] = io["packway"];
                io["retail"] = io["tel"];
            }
            else if (io["tel"].ToString() != "" && io.GetValue<decimal>("tel") < 0)
            {
                io["ntotalinmoney"] = io["packway"];
                io["retail"] = io["tel"];
            }
            else
                io["retail"] = "0";
            /*********显示顾客信息**********/
            BillUtils.LoadVipData(dbHelper,io);
            return io;
        }

        public override IHashObjectList SaveBill(IHashObject bill)
        {
            PassVchRetail pass = new PassVchRetail();
            // The deal-unit fields are copied into btypeid and bfullname before the bill is
            // posted.
            bill["btypeid"] = bill["dealbtypeid"];
            bill["bfullname"] = bill["dealbname"];
            return pass.Pass(bill);
        }
    }
}
