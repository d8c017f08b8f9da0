namespace CarpaServer.Common.Proxy
{
    /// <summary>
    /// A goods' costing method: the "costmode" of its base-info row (AppUtilsClient.GetCostModel).
    /// The server names the four it lists (vch/VchServiceUtils_BaseInfo: 0 加权平均法, 1 先进先出法,
    /// 2 后进先出法, 3 手工指定法).
    /// </summary>
    public enum CostModel
    {
        加权平均法 = 0,
        先进先出法 = 1,
        后进先出法 = 2,
        手工指定法 = 3,

        // Other names of the members above: the weighted average (Average, AvgCost), first in first
        // out (FIFO), and the manually appointed mode ("不是移动加权平均或者手工指定商品" in
        // Report/PkuCunListPtype pairs Appoint with 手工指定; Specify and StoreAppoint, 开单指定, spell 指定).
        Average = 加权平均法,
        AvgCost = 加权平均法,
        FIFO = 先进先出法,
        Appoint = 手工指定法,
        Specify = 手工指定法,
        StoreAppoint = 手工指定法,

        // no file numbers these codes
        Null = 4,
        Empty = 5,
        Batch = 6,
        BATCH = 7,
        CostBatch = 8,
        BatchCost = 9,
        BathCost = 10,
        BatchCostPrice = 11,
        MutilBatch = 12,
        批次 = 13,
        SingleCost = 14,
        Individual = 15,
        个别计价 = 16,
        Other = 17,
        BlockPrice = 18,
        SerialNo = 19,
        JobNumberPrice = 20,
        InPrice = 21,
        Fps = 22,
        FixedPrice = 23,
        Charge = 24,
        精确扣率 = 25,
        自有商品 = 26,
        广州模式 = 27,
        配比统计 = 28,
        SubGoodsCombination = 29,
    }
}
