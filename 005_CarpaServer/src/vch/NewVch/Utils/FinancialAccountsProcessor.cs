/*
 * Turns the submitted payment account rows into FinancialAccounts for a sale or retail bill. The
 * fill-in also sets the bill's IsMultipleAccounts flag. With no rows, one account is built from
 * the given id and name and carries the bill's original-currency paid money. Otherwise each row is
 * mapped by field name through ReflectionHelper.
 */
using System;
using System.Collections.Generic;
using CarpaServer.Common;
using CarpaServer.Vch.NewVch.Models;
using Galbenia.Web.Script;

namespace CarpaServer.Vch.NewVch.Utils
{
    public static class FinancialAccountsProcessor
    {
        public static ErrorMsgUtil.ErrorMsgKey Process(System.Collections.IList src, out System.Collections.Generic.IList<FinancialAccounts> dest, SaleBillBaseModel bill, int standardMoney, string nid, string atypeFullname)
        {
            dest = new List<FinancialAccounts>();
            FinancialAccounts tmp;
            if (src == null || src.Count == 0)
            {
                tmp = new FinancialAccounts();
                // An empty nid becomes -1. A non-numeric nid makes Convert.ToInt32 throw
                // FormatException.
                tmp.nid = string.IsNullOrEmpty(nid) ? -1 : Convert.ToInt32(nid);
                tmp.afullname = atypeFullname;
                tmp.ntotalmoney = bill.OriginalCurrencyPaidMoney;
                dest.Add(tmp);
                bill.IsMultipleAccounts = 0;
            }
            else
            {
                foreach (IHashObject ihash in src)
                {
                    tmp = null;
                    ReflectionHelper.FieldInfoFromIHashObject<IHashObject, FinancialAccounts>(ihash, out tmp);
                    dest.Add(tmp);
                    // A member storage account is refused when the bill's currency is not the
                    // standard one. The method then returns at once, and dest keeps the rows read
                    // so far, including this one.
                    if (tmp.nid == AccountStr.MemberStorage && bill.cid != standardMoney)
                        return ErrorMsgUtil.ErrorMsgKey.VipCardAccountUseWhenNonStandardMoneyDetected;

                    bill.IsMultipleAccounts = 0;
                }
                // The flag is reset to 0 on every row and only set to 1 after the loop, when more
                // than one account was read.
                if (dest.Count > 1) bill.IsMultipleAccounts = 1;
            }
            return ErrorMsgUtil.ErrorMsgKey.NoError;
        }

        public static ErrorMsgUtil.ErrorMsgKey ProcessRetailBill(System.Collections.IList src, out System.Collections.Generic.IList<FinancialAccounts> dest, RetailBillModel bill, string nid, string afullname)
        {
            dest = new List<FinancialAccounts>();
            FinancialAccounts tmp;
            if (src == null || src.Count == 0)
            {
                tmp = new FinancialAccounts();
                tmp.nid = string.IsNullOrEmpty(nid) ? -1 : Convert.ToInt32(nid);
                tmp.afullname = afullname;
                tmp.ntotalmoney = bill.OriginalCurrencyPaidMoney;
                dest.Add(tmp);
                // For account 1, the retail change is taken off. For example, paid 100 with change
                // 20 records 80.
                if (tmp.nid == 1 && bill.RetailChange > 0)
                    tmp.ntotalmoney -= bill.RetailChange;

                bill.IsMultipleAccounts = 0;
            }
            else
            {
                foreach (IHashObject ihash in src)
                {
                    tmp = null;
                    ReflectionHelper.FieldInfoFromIHashObject<IHashObject, FinancialAccounts>(ihash, out tmp);
                    // Rows with a total of zero are dropped, so if every row is zero, dest ends up
                    // empty.
                    if (tmp.ntotalmoney == 0)
                    { }//取消如为0则不记录的帐号，这样获取的值可以为了退货退款
                    else
                    {
                        dest.Add(tmp);
                        if (tmp.nid == 1 && bill.RetailChange > 0)
                            tmp.ntotalmoney -= bill.RetailChange;
                    }

                }
                // A retail sale paid from exactly one account takes that account's net total as
                // its received money and sets retail to 0.
                if (dest.Count == 1 && bill.BillType == BillType.RETAILSALE_VCHTYPE)
                {
                    bill.ntotalinmoney = dest[0].ntotalmoney;
                    bill.retail = 0;
                }
                // When the rows leave one account or none, IsMultipleAccounts is left as it was,
                // unlike in Process.
                if (dest.Count > 1) bill.IsMultipleAccounts = 1;
            }
            return ErrorMsgUtil.ErrorMsgKey.NoError;
        }
    }
}
