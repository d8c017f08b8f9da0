namespace CarpaClient.Init
{
    /// <summary>
    /// How a product's pieces are managed (the server's GetPgManCode, the pages' "pgmancode"):
    /// 1 is detail-code management, read from ModifyInitQtyPhysicalAction ("detail-code
    /// management (pgmancode 1)", whose quantity is not typed by hand).
    /// The stock check (GoodsStockCheck) names the three modes: 0 none (its packing fields are
    /// cleared), 1 through the stock flow (detail codes, left as they are), 2 by hand (the piece
    /// count typed, as the Init pages' pgmancode 2).
    /// </summary>
    public enum PGManCode
    {
        无 = 0,
        SignCode = 1,
        进销存自动 = SignCode,
        手动 = 2,
    }
}
