/*
 * Plain data holder that pairs a startokitemsid string with a content string, both read-write with
 * no checks.
 */
using System;
namespace CarpaClient
{
    public class message
    {
        private String _startokitemsid;
        private String _content;

        public String startokitemsid
        {
            get { return _startokitemsid; }
            set { _startokitemsid = value; }
        }

        public String content
        {
            get { return _content; }
            set { _content = value; }
        }
    }
}
