namespace CarpaClient.Selector
{
    /// <summary>
    /// The items of a BCGroupControl's radio list whose branch selector a page sets up (its
    /// Rdo_SelectIndex): the first, 0, internal branches; the second, 1, franchise stores.
    /// </summary>
    public static class TypeControl
    {
        public const int XWSelectorEdit1 = 0;
        public const int XWSelectorEdit2 = 1;
    }
}
