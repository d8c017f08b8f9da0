/*
 * Log entry for one SQL call: the statement or procedure name, elapsed times for the connect,
 * execute and fetch phases, the row count and error text.
 */
using Galbenia.Web.Common;

namespace Galbenia.Web.Script.Internal
{
    internal class SqlLogItem : LogItem
    {
        public string Sql;
        public string ProcedureName;
        public long ConnectElapsedMilliseconds;
        public long ExecuteElapsedMilliseconds;
        public long FetchElapsedMilliseconds;
        public int RowCount;
        public string Error;
    }
}
