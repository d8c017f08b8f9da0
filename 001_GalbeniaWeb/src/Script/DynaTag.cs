/*
 * Base for tags that accept arbitrary attributes, each reported as type object.
 */
using System;

namespace Galbenia.Web.Script
{
    public abstract class DynaTag : Tag, IDynaTag
    {
        public abstract void SetAttribute(string name, object value);

        public Type GetAttributeType(string name)
        {
            return typeof(object);
        }
    }
}
