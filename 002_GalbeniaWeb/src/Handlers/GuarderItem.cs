/*
 * One request record for the guarder: its path, client IP, time, and whether its blacklist entry
 * has expired.
 */
using System;

namespace Galbenia.Web.Handlers
{
    internal class GuarderItem
    {
        public string Url;
        public string IPAddress;
        public DateTime DateTime = DateTime.Now;
        public bool Expired;
    }
}
