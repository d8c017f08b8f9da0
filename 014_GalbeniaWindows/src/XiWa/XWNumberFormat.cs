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
    }
}
