/*
 * Holds one account line of a bill: the account id and name, the amount, the member card id and
 * code, and a comment. Values are set through the public fields, which default to 0 or null, and
 * are read through the matching read-only properties.
 */
namespace CarpaServer.Vch.NewVch.Models
{
    public class FinancialAccounts : BaseModel
    {
        public int nid = 0;
        public string afullname = null;
        public decimal ntotalmoney = 0;
        public string vipcardid = null;
        public string vipcardcode = null;
        public string comment = null;
        /// <summary>
        /// 获取账户ID
        /// </summary>
        public int AccountID
        {
            get { return nid; }
        }
        /// <summary>
        /// 获取账户名称
        /// </summary>
        public string AccountName
        {
            get { return afullname; }
        }
        /// <summary>
        /// 获取金额
        /// </summary>
        public decimal OriginalCurrencyMoney
        {
            // Reads ntotalmoney, so a line whose field was never set reports 0.
            get { return ntotalmoney; }
        }
        /// <summary>
        /// 获取会员卡ID
        /// </summary>
        public string viPCardId
        {
            get { return vipcardid; }
        }
        /// <summary>
        /// 获取会员卡号
        /// </summary>
        public string viPCardCode
        {
            get { return vipcardcode; }
        }
        /// <summary>
        /// 获取备注
        /// </summary>
        public string Comment
        {
            get { return comment; }
        }
    }
}
