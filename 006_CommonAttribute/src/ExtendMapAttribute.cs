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
    }
}
