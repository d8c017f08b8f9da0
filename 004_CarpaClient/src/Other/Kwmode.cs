namespace CarpaClient.Other
{
    /// <summary>
    /// A product's storage-location management (the rows' "kwmancode"): 1 managed, as the pages
    /// test it ("with storage-location management ... kwmancode == 1", ModifyInitQtyPhysicalAction).
    /// </summary>
    public enum Kwmode
    {
        Enable = 1,
    }
}
