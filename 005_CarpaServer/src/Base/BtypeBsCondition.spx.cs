/*
 * Holds query settings for a business unit page: a parent id, a flag for stopped items, and a date
 * range.
 */
using System;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;

namespace CarpaServer.Base
{
    [Serializable]
    public class BtypeQueryParams
    {
        public string parid = null;
        public bool showStopped = false;
        public string startdate = null;
        public string enddate = null;
    }
}
