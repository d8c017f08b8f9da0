using System;
using Galbenia.Web.Script;

namespace Galbenia.Web.Validation
{
    /// <summary>
    /// A check on a parameter, property or field. The server runs Validate; the client receives
    /// the rule that GetClientRule describes and runs the same check before sending.
    /// </summary>
    [AttributeUsage(AttributeTargets.Parameter | AttributeTargets.Property | AttributeTargets.Field, AllowMultiple = true)]
    public abstract class ValidatorAttribute : Attribute
    {
        private string message;

        /// <summary>
        /// The text shown when the check fails; each validator has its own default.
        /// </summary>
        public string Message
        {
            get { return message; }
            set { message = value; }
        }

        /// <summary>
        /// Null when the value passes, else the message that says why not.
        /// </summary>
        public string Validate(object value, string name)
        {
            return IsValid(value) ? null : String.Format(message ?? DefaultMessage, name);
        }

        protected abstract bool IsValid(object value);

        /// <summary>
        /// The message format; {0} is the name of the checked value.
        /// </summary>
        protected abstract string DefaultMessage { get; }

        /// <summary>
        /// The rule's name on the client.
        /// </summary>
        protected abstract string RuleName { get; }

        internal IHashObject GetClientRule()
        {
            HashObject rule = new HashObject();
            rule["type"] = RuleName;
            if (message != null) rule["message"] = message;
            return rule;
        }
    }
}
