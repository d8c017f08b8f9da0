using System;

namespace CommonAttribute
{
    /// <summary>
    /// Inherited, so subclasses of a marked class carry the mark as well.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false, Inherited = true)]
    public class ExtendMapAttribute : Attribute
    {
        public ExtendMapAttribute()
        {
        }

        /// <summary>
        /// Marks the class with the map of the plug-in it extends (the tray's pages name theirs).
        /// </summary>
        public ExtendMapAttribute(Type mapType)
        {
            MapType = mapType;
        }

        public Type MapType { get; private set; }
    }
}
