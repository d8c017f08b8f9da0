namespace CarpaClient
{
    /// <summary>
    /// One line of the goods an Alipay payment sends with its charge ("goods"): the product's
    /// code and name, its unit price and quantity (the retail bill's lines, a member card's
    /// top-up).
    /// </summary>
    public class AlipayGood
    {
        public string goods_id;
        public string goods_name;
        public double price;
        public double quantity;
    }
}
