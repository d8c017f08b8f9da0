using System;

namespace Galbenia.Web.Ajax
{
    /// <summary>
    /// Says whether the methods of a web service class run with the session.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class WebServiceAttribute : Attribute
    {
        private bool enableSession;

        public bool EnableSession
        {
            get { return enableSession; }
            set { enableSession = value; }
        }
    }
}
