/*
 * Internal enum with two kinds of column expression context, DataRow (0) and HashObject (1).
 */
namespace Galbenia.XiWa.Script.Internal
{
    internal enum XWColumnExpressionContextType
    {
        DataRow = 0,
        HashObject = 1
    }
}
