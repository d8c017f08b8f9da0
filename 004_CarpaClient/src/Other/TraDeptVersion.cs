namespace CarpaClient.Other
{
    /// <summary>
    /// Editions of the product as SysData.TraDevVersion holds them (the pages compare it with 0 to
    /// 4), under the names the business flow settings page tests.
    /// </summary>
    public enum TraDeptVersion
    {
        // no file numbers these codes: after the highest TraDevVersion that a file states (4)
        BakStore = 5,
        Normal,
        Service,
        WSM,
    }
}
