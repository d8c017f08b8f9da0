using System.Collections.Generic;
using System.Web.SessionState;

namespace Galbenia.Web.Script
{
    /// <summary>
    /// Session values by name, in a request (the ASP.NET session) or outside one (jobs, tests).
    /// </summary>
    public interface ISessionGateway
    {
        object this[string name] { get; set; }

        void Remove(string name);
    }

    public class SessionGateway : ISessionGateway
    {
        private readonly HttpSessionState session;

        public SessionGateway(HttpSessionState session)
        {
            this.session = session;
        }

        public object this[string name]
        {
            get { return session[name]; }
            set { session[name] = value; }
        }

        public void Remove(string name)
        {
            session.Remove(name);
        }
    }

    /// <summary>
    /// The session outside a request: values kept in memory.
    /// </summary>
    public class MockSessionGateway : ISessionGateway
    {
        private readonly Dictionary<string, object> values = new Dictionary<string, object>();

        public object this[string name]
        {
            get
            {
                lock (values)
                {
                    object value;
                    return values.TryGetValue(name, out value) ? value : null;
                }
            }
            set
            {
                lock (values)
                {
                    values[name] = value;
                }
            }
        }

        public void Remove(string name)
        {
            lock (values)
            {
                values.Remove(name);
            }
        }
    }
}
