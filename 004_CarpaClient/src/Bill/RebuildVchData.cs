using System;
using Carpa.Collections;

namespace CarpaClient.Bill
{
    /// <summary>
    /// 账户折算类：把单据的一条账户（账户、金额）做成单据要保存的账户明细行，带上单据表头
    /// （单据号、单据类型、日期、往来单位、经手人、部门、仓库）。每次返回一条新行，调用方再设 usedtype 等。
    /// </summary>
    public class RebuildVchData
    {
        private readonly GoodsBasePageAction action;

        public RebuildVchData(GoodsBasePageAction action)
        {
            this.action = action;
        }

        /// <summary>
        /// 账户明细行：data 的 atypeid、total，和单据表头的值。
        /// </summary>
        public HashObject RebuildAccounts(IHashObject data)
        {
            IBillClientModel bill = action.VchModel;
            HashObject account = new HashObject();
            account["vchcode"] = bill.VchCode;
            account["vchtype"] = (int)bill.VchType;
            account["date"] = FormatData.DateTimeToDate(Convert.ToDateTime(bill.BillDate));
            account["btypeid"] = bill.BtypeID;
            account["etypeid"] = bill.EtypeID;
            account["dtypeid"] = bill.DtypeID;
            account["ktypeid"] = bill.KtypeID;
            account["atypeid"] = data.GetValue<string>("atypeid", string.Empty);
            account["total"] = data.GetValue<decimal>("total", 0);
            return account;
        }
    }
}
