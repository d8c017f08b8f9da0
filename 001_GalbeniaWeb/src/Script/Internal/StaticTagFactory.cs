/*
 * Produces StaticTag instances that all share the namespace, local and qualified names given at
 * construction.
 */
namespace Galbenia.Web.Script.Internal
{
    internal class StaticTagFactory : ITagFactory
    {
        string namespaceURI;
        string localName;
        string qName;
		
        internal StaticTagFactory(string namespaceURI, string localName, string qName)
        {
            this.namespaceURI = namespaceURI;
            this.localName = localName;
            this.qName = qName;
        }

        public ITag CreateTag(string name, XmlAttributes attributes)
        {
            // Returns a fresh tag on every call; the name and attributes arguments are unused.
            return new StaticTag(namespaceURI, localName, qName);
        }
    }
}
