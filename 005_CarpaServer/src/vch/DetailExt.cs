namespace CarpaServer.Vch {
    public class DetailExt {
        /// <summary>
        /// Per its comment, the front end may send some decimals as strings.
        /// </summary>
        public decimal unitrate; // 遗留问题? 怎么区分前端的部分 decimal 被转换为了 string
        /// <summary>
        /// Used only as a reference price when checking profit and loss.
        /// </summary>
        public decimal recprice; // 明细价格的参考值（前端可能会修改明细的价格以影响明细总额，盈亏核对时才调用 ）
        public int serialcount;
        public int constFlag;
    }
}
