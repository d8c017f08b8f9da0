using System;

namespace Galbenia.Windows.Controls
{
    /// <summary>
    /// Names the designer type that edits a member in the gaml designer, and the binding it edits.
    /// </summary>
    [AttributeUsage(AttributeTargets.Method | AttributeTargets.Property | AttributeTargets.Class)]
    public sealed class DesignerAttribute : Attribute
    {
        public DesignerAttribute(string designerTypeName)
        {
            DesignerTypeName = designerTypeName;
        }

        public string DesignerTypeName { get; private set; }

        /// <summary>The handler the member is bound to, as @name.</summary>
        public string Binding { get; set; }
    }
}
