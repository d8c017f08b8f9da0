/*
 * Lists three report data modes, and Default, being zero, is the value an unset field takes.
 */
namespace Galbenia.Web.Script.Actions
{
    /// <summary>
    /// 报表数据的所有模式
    /// </summary>
    public enum ReportMode
    {
        Default, CurrentPage, FullData
    }
}
