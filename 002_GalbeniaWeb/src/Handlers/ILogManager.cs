/*
 * Contract for writing SQL and web log entries, each passed as a HashObject.
 */
namespace Galbenia.Web.Handlers
{
    using Galbenia.Web.Script;

    public interface ILogManager
    {
        void WriteSqlLog(HashObject data);

        void WriteWebLog(HashObject data);
    }
}
