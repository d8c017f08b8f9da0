using System;

namespace Carpa
{
    /// <summary>
    /// Marks a class whose instances the client saves and loads by the given type name, kept
    /// when the class itself is renamed or moved.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class SerializableAttribute : Attribute
    {
        public SerializableAttribute(string typeName)
        {
            TypeName = typeName;
        }

        public string TypeName { get; private set; }
    }
}
