/*
 * Defines the exceptions that script and tag processing throws. ScriptException can carry a
 * Location, which is added to its message. ScriptTagException and the classes derived from it, and
 * AbortException, all derive from ScriptException, so a handler for ScriptException catches them
 * too. MessageException derives straight from Exception and is not caught by such a handler.
 */
using System;
using System.IO;
using System.Web;
using System.Xml;

using Galbenia.Web.Script;
using Galbenia.Web.Configuration;

namespace Galbenia.Web.Script
{
    public class ScriptException : Exception
    {
        public ScriptException(string message)
            : base(message)
        {
        }

        /// <summary>
        /// The inner exception's Message is read, so it must not be null.
        /// </summary>
        public ScriptException(Exception innerException)
            : base(innerException.Message, innerException)
        {
        }

        public ScriptException(string message, Exception innerException)
            : base(message, innerException)
        {
        }

        private Location location;

        /// <summary>
        /// 错误定位
        /// </summary>
        public Location Location
        {
            get
            {
                return location;
            }
            set
            {
                location = value;
            }
        }

        /// <summary>
        /// For an XmlException cause, the location's FileInfo is added with no separator when a
        /// location is set. For other causes a space and the location text are added, and with no
        /// location, concatenating null adds nothing.
        /// </summary>
        public override string Message
        {
            get
            {
                if (InnerException is System.Xml.XmlException)
                {
                    return location == null ? base.Message : base.Message + location.FileInfo;
                }
                else
                {
                    return base.Message + (location != null ? " " + location.ToString() : null);
                }
            }
        }
    }
}




namespace Galbenia.Web.Script
{
    public class ScriptTagException : ScriptException
    {
        public ScriptTagException(string message)
            : base(message)
        {
        }

        public ScriptTagException(Exception innerException)
            : base(innerException)
        {
        }
    }


    /// <summary>
    /// Thrown to leave the enclosing script loop, not to report an error.
    /// </summary>
    /// <summary>
    /// A tag or data source lacks an attribute it needs.
    /// </summary>
    public class MissingAttributeException : ScriptTagException
    {
        /// <summary>
        /// The message names the missing attribute after a fixed prefix.
        /// </summary>
        public MissingAttributeException(string attributeName)
            : base("缺少属性 " + attributeName)
        {
        }
    }

    /// <summary>
    /// Being a ScriptTagException, it is also caught by any handler for ScriptException.
    /// </summary>
    public class BreakException : ScriptTagException
    {
        public BreakException()
            : base("Break exception, terminating the parent loop")
        {
        }
    }

    /// <summary>
    /// Derives from Exception directly, so handlers for ScriptException do not catch it.
    /// </summary>
    [Serializable]
    public class MessageException : Exception
    {
        public MessageException(string message)
            : base(message)
        {
        }

        public MessageException(string message, Exception innerException)
            : base(message, innerException)
        {
        }
    }

    /// <summary>
    /// Takes only a fixed message; as a ScriptException it is caught wherever script errors are
    /// caught.
    /// </summary>
    public class AbortException : ScriptException
    {
        public AbortException()
            : base("哑异常，终止调用堆栈")
        {
        }
    }
}
