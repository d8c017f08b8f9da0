namespace Galbenia.Web.Script
{
    /// <summary>
    /// Left is zero and so the default alignment.
    /// </summary>
    public enum HAlign
    {
        Left,
        Center,
        Right
    }
}
