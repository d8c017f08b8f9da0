namespace Galbenia.Windows.Controls
{
    /// <summary>
    /// The characters a text input takes: any (All), or digits only.
    /// </summary>
    public enum CharsKind
    {
        All,
        Numeric,
        Numbers,
        数字,
    }
}
