namespace Galbenia.Web.Script.Doc
{
    /// <summary>
    /// 代码单元格。
    /// </summary>
    public class CodeCell : Td
    {
    }
}
