/*
 * Declares two internal enums whose integer values count up from zero; the file holds no form
 * class.
 */
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Carpa.Silverlight;
using Galbenia.Windows.Controls;
using System.Windows;
using CarpaClient.Controls;

namespace CarpaClient.Vch
{
    /// <summary>
    /// Each member carries a fixed number, so a stored or exchanged value keeps its meaning even if
    /// the members are reordered.
    /// </summary>
    internal enum PromoStylePtype
    {
        //按销售商品总额
        BuyTotal = 0,
        //按销售商品数量
        BuyPtype = 1,
        //按销售生产日期
        BuyIndate = 2
    }
    internal enum PromoStyleDiscount
    {
        //减现金
        ReduceMoney = 0,
        //送积分券
        PointCoupons = 1,
        //送礼品
        Gift = 2,
        //打折
        Discount = 3,
        //特价
        BargainPrice = 4,
        //赠搭配商品
        BindGoods = 5,
    }
}
