/*
 * Marks a property with a fixed permission text. The text is passed to the constructor and read
 * back through LimitText, and it cannot be changed after construction.
 */
using System;

namespace CommonAttribute
{
    /// <summary>
    ///权限定制特性 
    /// </summary>
    [AttributeUsage(AttributeTargets.Property, AllowMultiple = false, Inherited = false)]
    public class LimitFixedAttribute : Attribute
    {
        private string _limitText;

        public string LimitText
        {
            get
            {
                return _limitText;
            }
        }

        public LimitFixedAttribute(string limitText)
        {
            _limitText = limitText;
        }

    }
}
