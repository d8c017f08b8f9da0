using Galbenia.Web.Script;

namespace CarpaServer.QP
{
    /// <summary>
    /// 汽修会员卡页的选择列表
    /// </summary>
    public static class QpGridModelUtils
    {
        /// <summary>
        /// 会员卡类型（nVipCardSet，未删除的，同会员卡登记页列出的）：vipcardtypeid、typename，按 vipcardtypeid
        /// </summary>
        public static IHashObjectList GetVipCardTypList(DbHelper dbHelper)
        {
            return dbHelper.Select("SELECT vipcardtypeid, typename FROM nVipCardSet WHERE deleted<>'1' ORDER BY vipcardtypeid");
        }

        /// <summary>
        /// 会员卡类型的优惠方式（nVipCardSet.discounttype），名称同会员卡类型列表的：id、displayname
        /// </summary>
        public static IHashObjectList GetDiscountTypeList()
        {
            string[] names = { "不优惠", "预设折扣1", "预设折扣2", "预设折扣3", "预设折扣4", "会员价" };
            IHashObjectList list = new HashObjectList();
            for (int i = 0; i < names.Length; i++)
                list.Add(new HashObject(new string[] { "id", "displayname" }, new object[] { i, names[i] }));
            return list;
        }
    }
}
