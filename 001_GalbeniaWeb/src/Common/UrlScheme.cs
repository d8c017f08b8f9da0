namespace Galbenia.Web.Common
{
    /// <summary>
    /// Where a script comes from: a file, or a resource of an assembly ("cp://").
    /// </summary>
    public enum UrlScheme
    {
        File,
        Resource
    }
}
