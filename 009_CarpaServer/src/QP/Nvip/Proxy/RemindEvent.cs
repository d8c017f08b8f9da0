/*
 * Data holder with three string properties, each backed by a private field. reminddate is kept as
 * a string, so nothing here parses it or checks it as a date.
 */
namespace CarpaServer.QP.Nvip.Proxy
{
    public class RemindEvent : CarpaServer.Common.Proxy.ObjectHashMapper
    {
        private string _remindcontent;
        public string remindcontent { get { return _remindcontent; } set { _remindcontent = value; } }

        private string _reminddate;

        public string reminddate { get { return _reminddate; } set { _reminddate = value; } }

        private string _comment;

        public string comment { get { return _comment; } set { _comment = value; } }

    }
}
