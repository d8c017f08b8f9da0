/*
 * Carries one log record as plain public fields with no behaviour.
 */
using Galbenia.Web.Script;
using System;

namespace Galbenia.Web.Common
{
    internal class LogItem
    {
        public HashObject Data;
        public DateTime DateTime;
        public long ElapsedMilliseconds;
        public string Url;
        public string Params;
        public string IPAddress;
        public long BusinessElapsedMilliseconds;
        public string ConnectionString;
        /// <summary>
        /// RequestType is nullable, so a record can leave it unset.
        /// </summary>
        public int? RequestType;
        public UInt64 RequestId;
        public string UserId;
    }
}
