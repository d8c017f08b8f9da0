/*
 * Marks a class with the Type it maps to; the constructor stores that Type through MapType, which
 * stays settable afterwards.
 */
using System;

namespace CommonAttribute
{
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false, Inherited = false)]
    public class ClassMapAttribute :Attribute
    {
        private Type _MapType;

        public ClassMapAttribute(Type t)
        {
            this.MapType = t;
        }

        public Type MapType
        {
            get { return _MapType; }
            set { _MapType = value; }
        }

    }
}
