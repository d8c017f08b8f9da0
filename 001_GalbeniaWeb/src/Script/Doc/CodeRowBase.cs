/*
 * Gives rows typed access to their enclosing CodeTable, throwing ScriptTagException when the
 * parent is missing or of another type.
 */
namespace Galbenia.Web.Script.Doc
{
    /// <summary>
    /// 代码行基类。
    /// </summary>
    public class CodeRowBase : Tr
    {
        internal CodeTable Table
        {
            get
            {
                if (parent == null || !(parent is CodeTable))
                {
                    throw new ScriptTagException("<CodeRow> 标签只能在 <CodeTable> 标签中使用");
                }
                return (CodeTable)parent;
            }
        }
    }
}
