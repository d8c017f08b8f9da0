namespace Galbenia.XiWa.Script.Proxy
{
    /// <summary>
    /// The client's copy of the server's number formats (Galbenia.XiWa.Script.XWNumberFormat),
    /// in its order.
    /// </summary>
    public enum XWNumberFormat
    {
        Normal,
        Account,
        ZeroPostfix,
        UpperCase,
        Semicolon,

        /// <summary>
        /// The names the pages give a grid's or column's format: a plain number (N0, N4,
        /// DecimalXWNumber; its decimals come from the number type) is the system format, a
        /// money amount the accounting one.
        /// </summary>
        N0 = Normal,
        N4 = Normal,
        DecimalXWNumber = Normal,
        Money = Account,
    }
}
