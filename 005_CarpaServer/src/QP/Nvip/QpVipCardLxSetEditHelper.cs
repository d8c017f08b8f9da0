/*
 * Bill helper for the membership card type edit grid. A new bill starts with keyword -1, and
 * loading and saving are handed to QpGridModelUtils together with the DbHelper this helper was
 * created with.
 */
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;


namespace CarpaServer.QP.Nvip
{
    /// <summary>
    /// 会员卡类型增加
    /// </summary>
    public class QpVipCardLxSetEditHelper : GridModelHelper
    {
        /// <summary>
        /// The DbHelper is kept by the base class and is what LoadBill and SaveBill pass on.
        /// </summary>
        public QpVipCardLxSetEditHelper(DbHelper dbHelper) : base(dbHelper) { }

        /// <summary>
        /// 创建会员卡类型Bill
        /// </summary>
        /// <returns></returns>
        public override IHashObject NewBill()
        {
            HashObject hoBill = new HashObject();
            // Keyword -1 marks a bill that has no stored card type yet; QpVipCardLxSetEditService
            // sets the same value when a loaded bill is opened as a copy.
            hoBill["keyword"] = "-1";
            return hoBill;
        }

        /// <summary>
        /// 加载会员卡类型
        /// </summary>
        /// <param name="key">typeId</param>
        /// <returns></returns>
        public override IHashObject LoadBill(string key)
        {
            return QpGridModelUtils.GetVipCardType(dbHelper, key);
        }

        /// <summary>
        /// 保存会员卡类型
        /// </summary>
        /// <param name="bill"></param>
        /// <returns></returns>
        public override IHashObjectList SaveBill(IHashObject bill)
        {
            return QpGridModelUtils.SaveVipCardType(dbHelper, bill);
        }
    }
}
