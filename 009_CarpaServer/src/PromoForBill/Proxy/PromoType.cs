namespace CarpaServer.PromoForBill.Proxy
{
    
    /// <summary>
    /// The trailing comments are display templates whose placeholders are filled in order. Members
    /// have implicit values from zero, so inserting one shifts every later value.
    /// </summary>
    public enum PromoType
    {

        BuyOverMinusTotal,//购物满{0}减总价{1}
        BuyOverHandselGif, //购物满{0}赠送赠品{1}
        BuyOverDiscount, //购物满{0}折扣{1}
        EnoughMinusTotal, //满{0}减总价{1}
        EnoughDiscount, //满{0}折扣{1}
        EnoughGift, //满{0}赠送赠品{1}
        EnoughSpecialPrice,//满{0}特价{1}
        EnoughBindGoods, //满{0}赠送{1}组商品,一组包含:{2}
        GoodsNearOutDateDiscount, //临近保质期日{0}商品打折变成{1}折
        GoodsNearOutDateSpecialPrice, //临近保质期日{0}商品特价{1}

        // Other names of the members above, as the promotion pagers name them (BuyOverDiscountPager,
        // EnoughGiftPager, GoodsNearOutDateSpecialPricePager).
        BuyOverdiscount = BuyOverDiscount,
        满数量送赠品 = EnoughGift,
        临时特价 = GoodsNearOutDateSpecialPrice
    }
}
