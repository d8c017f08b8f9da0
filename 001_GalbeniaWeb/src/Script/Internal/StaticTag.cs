/*
 * A tag that reproduces its markup unchanged. It keeps the qualified name and an attribute
 * collection, then writes the start tag, the attributes, its body and the end tag.
 */
using System;

namespace Galbenia.Web.Script.Internal
{
    internal class StaticTag : DynaTag
    {
        string uri;
        string qName;
        string localName;
        XmlAttributes attributes = new XmlAttributes();

        public StaticTag() { }
        public StaticTag(string uri, string localName, string qName)
        {
            this.uri = uri;
            this.localName = localName;
            this.qName = qName;
        }

        public override string ToString()
        {
            return base.ToString()
                   + "[qname="
                   + qName
                   + ";attributes="
                   + attributes
                   + "]";
        }

        public override void DoTag(HtmlTextWriter writer)
        {
            try
            {
                writer.WriteBeginTag(qName);
                foreach (string name in attributes)
                {
                    // Attributes are written before InvokeBody, so the body's output follows them
                    // inside the element.
                    writer.WriteAttribute(name, attributes[name]);
                }
                InvokeBody(writer);
                writer.WriteEndTag();
            }
            catch (Exception e)
            {
                // Any writer or body failure is rethrown wrapped in ScriptTagException.
                throw new ScriptTagException(e);
            }
        }

        public override void SetAttribute(string name, object value)
        {
            // A null value removes the attribute instead of storing it; other values are kept as
            // their ToString text.
            if (value != null)
            {
                attributes[name] = value.ToString();
            }
            else
            {
                attributes.Remove(name);
            }
        }

        public string Uri
        {
            get
            {
                return uri;
            }
        }

        public string LocalName
        {
            get
            {
                return localName;
            }
        }
    }
}
