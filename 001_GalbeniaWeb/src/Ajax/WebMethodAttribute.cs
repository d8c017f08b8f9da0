using System;

namespace Galbenia.Web.Ajax
{
    /// <summary>
    /// Marks a method of a page service that the client may call as
    /// <c>&lt;path&gt;/&lt;Namespace.Class&gt;.ajax/&lt;Method&gt;</c>. NeedLogin (true unless set)
    /// asks for a logged-in session when the class asks for one too.
    /// </summary>
    [AttributeUsage(AttributeTargets.Method)]
    public sealed class WebMethodAttribute : Attribute
    {
        private bool enableSession;
        private bool readOnlySession;
        private bool needLogin = true;

        public WebMethodAttribute()
        {
        }

        public WebMethodAttribute(bool enableSession)
        {
            this.enableSession = enableSession;
        }

        public bool EnableSession
        {
            get { return enableSession; }
            set { enableSession = value; }
        }

        /// <summary>
        /// The method only reads the session, so calls of one session may run side by side.
        /// </summary>
        public bool ReadOnlySession
        {
            get { return readOnlySession; }
            set { readOnlySession = value; }
        }

        public bool NeedLogin
        {
            get { return needLogin; }
            set { needLogin = value; }
        }
    }
}
