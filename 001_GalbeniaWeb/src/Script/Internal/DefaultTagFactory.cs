/*
 * Creates tags by reflection from one stored type through its parameterless constructor, ignoring
 * the requested name and attributes.
 */
namespace Galbenia.Web.Script.Internal
{
    using System;

    internal class DefaultTagFactory : ITagFactory
    {

        private Type tagType;

        public DefaultTagFactory()
        {
        }

        public DefaultTagFactory(Type tagType)
        {
            this.tagType = tagType;
        }

        public ITag CreateTag(string name, XmlAttributes attributes)
        {
            try
            {
                return (ITag)Activator.CreateInstance(this.tagType);
            }
            catch (Exception e)
            {
                // Any creation failure, including an unset type, surfaces as ScriptException.
                throw new ScriptException(e);
            }
        }
    }
}
