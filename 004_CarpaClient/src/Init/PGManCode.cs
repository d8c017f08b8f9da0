namespace CarpaClient.Init
{
    /// <summary>
    /// How a product's pieces are managed (the server's GetPgManCode, the pages' "pgmancode"):
    /// 1 is detail-code management, read from ModifyInitQtyPhysicalAction ("detail-code
    /// management (pgmancode 1)", whose quantity is not typed by hand).
    /// </summary>
    public enum PGManCode
    {
        SignCode = 1,
    }
}
