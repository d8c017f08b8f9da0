/*
 * Four tag-checking modes declared in the order Error, Filter, Escape, Default, so their integer
 * values run from 0 to 3.
 */
namespace Galbenia.Web.Html
{
    /// <summary>
    /// 标签校验模式
    /// </summary>
    public enum ValidateTagMode
    {
        Error,
        Filter,
        Escape,
        Default
    }
}
