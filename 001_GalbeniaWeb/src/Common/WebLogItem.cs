/*
 * Extends LogItem with web request details, such as status, browser, session, process and thread
 * ids, and an end time. It only carries data.
 */
using System;

namespace Galbenia.Web.Common
{
    internal class WebLogItem : LogItem
	{
		public bool IsError;
		public string Server;
		public string Referrer;
		public string HostName;
		public string Browser;
		public int Status;
		public string ContentType;
		public string SessionId;
		public int ProcessId;
		public int ThreadId;
		public DateTime EndDateTime;
		public int ReadNetworkElapsed;
        public string FormGuid;
    }
}
