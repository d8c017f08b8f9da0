/*
 * Handles a membership-card top-up bill. At the end of the bill checks it resolves the card number
 * to a single active card id. It then copies the n-prefixed amounts onto the main totals, writes
 * no detail rows, and builds the automatic comment from the card's holder name and code.
 */
using System.Data;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;

namespace CarpaServer.Vch
{
    public class PassVchVipAddMoneyBill : PassVch
    {
        protected override void CheckBillEnd()
        {
            base.CheckBillEnd();
            CheckVipCardNo();
        }

        private void CheckVipCardNo()
        {
            #region 检查会员卡
            // An empty card number skips the check. Otherwise exactly one non-deleted sign row
            // must match, and the bill date must not be after EndDate, before the card id is
            // stored in Ext.
            if (!string.IsNullOrEmpty(bill.vipcardno))
            {
                string sql = "SELECT VipCardID FROM nVipCardSign WHERE VipCardCode=@vipcardno AND Deleted='0'";
                dbHelper.AddParameter("@vipcardno", bill.vipcardno);
                IHashObjectList sign = dbHelper.Select(sql);
                CheckError(sign.Count == 0, "输入的会员卡无效，原因如下：\n\n1)卡号不存在\n\n2)该会员卡不是正常的启用状态\n\n请确认后重试！");
                CheckError(sign.Count > 1, "输入的会员卡号不是唯一，请确认后重试！");
                CheckError(bill.billdate > bill.EndDate, "该会员卡已过有效期！");
                bill.Ext.vipCardID = (int)sign[0]["vipcardid"];
            }
            #endregion
        }
        protected override void Auditing()
        {
            base.Auditing();
        }        

        /// <summary>
        /// Left empty, so this bill type writes no detail rows.
        /// </summary>
        protected override void BillDetailSave()
        {
        }

        protected override void CheckDetails()
        {
            bill.completedate = bill.EndDate;            
            bill.totalmoney = bill.ntotalmoney;
            bill.Ext.totalMoney = bill.ntotalmoney;
            bill.totalInMoney = bill.ntotalinmoney;
            bill.preference = bill.npreferencemoney;
        }

        protected override string AutoCreateComment()
        {
            string sql = "SELECT bname,vipcardcode from nvipcardsign where vipcardcode=@vipcardcode";
            dbHelper.AddParameter("@vipcardcode", bill.vipcardno);
            IHashObjectList hash = dbHelper.Select(sql);
            string bname = "";
            string cardcode = "";
            if (hash.Count != 0)
            {
                bname = hash[0]["bname"].ToString();
                cardcode = hash[0]["vipcardcode"].ToString();
                // The placeholders are used out of order: {4}, fullname, is printed before {3},
                // efullname.
                return string.Format("{0}为【{1}】的会员卡充值 充值金额{2}{4}：{3}", bname, cardcode, bill.totalmoney, bill.efullname, bill.fullname);
            }
            else
            {
                return "";
            }
        }
    }
}
