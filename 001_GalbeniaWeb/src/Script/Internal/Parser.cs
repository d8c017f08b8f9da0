using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Text;
using System.Web;
using System.Xml;
using Galbenia.Web.Common;
using Galbenia.Web.Handlers;

namespace Galbenia.Web.Script.Internal
{
    /// <summary>
    /// The attributes of an element, by name in document order.
    /// </summary>
    public sealed class XmlAttributes : IEnumerable
    {
        private readonly List<string> names = new List<string>();
        private readonly Dictionary<string, string> values = new Dictionary<string, string>();

        public string this[string name]
        {
            get
            {
                string value;
                return values.TryGetValue(name, out value) ? value : null;
            }
            set
            {
                if (!values.ContainsKey(name)) names.Add(name);
                values[name] = value;
            }
        }

        public int Count { get { return names.Count; } }

        public void Remove(string name)
        {
            if (values.Remove(name)) names.Remove(name);
        }

        public IEnumerator GetEnumerator()
        {
            return names.ToArray().GetEnumerator();
        }

        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();
            foreach (string name in names)
            {
                if (sb.Length > 0) sb.Append(' ');
                sb.Append(name).Append("=\"").Append(values[name]).Append('"');
            }
            return sb.ToString();
        }
    }

    /// <summary>
    /// Scripts run one after the other.
    /// </summary>
    internal sealed class ScriptBlock : IScript
    {
        private readonly List<IScript> scripts = new List<IScript>();

        internal void Add(IScript script)
        {
            scripts.Add(script);
        }

        public IScript Compile()
        {
            for (int i = 0; i < scripts.Count; i++) scripts[i] = scripts[i].Compile();
            return this;
        }

        public void Run(ScriptContext context, HtmlTextWriter writer)
        {
            foreach (IScript script in scripts) script.Run(context, writer);
        }
    }

    /// <summary>
    /// Text as it stands in the script.
    /// </summary>
    internal sealed class TextScript : IScript
    {
        private readonly string text;

        internal TextScript(string text)
        {
            this.text = text;
        }

        public IScript Compile() { return this; }

        public void Run(ScriptContext context, HtmlTextWriter writer)
        {
            writer.WriteText(text);
        }
    }

    /// <summary>
    /// The value of an expression, written HTML-encoded.
    /// </summary>
    internal sealed class ExpressionScript : IScript
    {
        private readonly IExpression expression;

        internal ExpressionScript(IExpression expression)
        {
            this.expression = expression;
        }

        public IScript Compile() { return this; }

        public void Run(ScriptContext context, HtmlTextWriter writer)
        {
            writer.WriteText(HttpUtility.HtmlEncode(expression.EvaluateAsString(context)));
        }
    }

    /// <summary>
    /// An element that a tag handles. Each run makes the tag, hands it its parent, context,
    /// attributes (an IExpression property takes the expression, any other takes its value) and
    /// body, and lets it write.
    /// </summary>
    internal sealed class TagScript : IScript
    {
        [ThreadStatic]
        private static Stack<ITag> runningTags;

        private readonly ITagFactory factory;
        private readonly string name;
        private readonly XmlAttributes attributes;
        private readonly Dictionary<string, IExpression> expressions = new Dictionary<string, IExpression>();
        private readonly Location location;
        private IScript body;

        internal TagScript(ITagFactory factory, string name, XmlAttributes attributes, Location location)
        {
            this.factory = factory;
            this.name = name;
            this.attributes = attributes;
            this.location = location;
            foreach (string attribute in attributes)
            {
                expressions[attribute] = ExpressionFactory.Create(attributes[attribute]);
            }
        }

        internal IScript Body
        {
            get { return body; }
            set { body = value; }
        }

        internal Location Location { get { return location; } }

        public IScript Compile()
        {
            if (body != null) body = body.Compile();
            return this;
        }

        public void Run(ScriptContext context, HtmlTextWriter writer)
        {
            if (runningTags == null) runningTags = new Stack<ITag>();
            ITag tag = factory.CreateTag(name, attributes);
            try
            {
                ITag parentTag = runningTags.Count > 0 ? runningTags.Peek() : null;
                CheckChildType(parentTag, tag);
                tag.Parent = parentTag;
                if (parentTag == null && context.RootTag == null)
                {
                    context.RootTag = tag;
                }
                Tag scriptTag = tag as Tag;
                if (scriptTag != null)
                {
                    scriptTag.Context = context;
                    scriptTag.Body = body;
                }
                ILocationAware aware = tag as ILocationAware;
                if (aware != null) aware.SetLocation(location);
                foreach (KeyValuePair<string, IExpression> pair in expressions)
                {
                    SetAttribute(tag, pair.Key, pair.Value, context);
                }
                runningTags.Push(tag);
                try
                {
                    if (scriptTag != null) scriptTag.DoTag(writer);
                }
                finally
                {
                    runningTags.Pop();
                }
            }
            catch (BreakException)
            {
                throw;
            }
            catch (AbortException)
            {
                throw;
            }
            catch (ScriptException ex)
            {
                if (ex.Location == null) ex.Location = location;
                throw;
            }
            catch (System.Threading.ThreadAbortException)
            {
                throw;
            }
            catch (Exception ex)
            {
                ScriptTagException wrapped = new ScriptTagException(ex is TargetInvocationException && ex.InnerException != null ? ex.InnerException : ex);
                wrapped.Location = location;
                throw wrapped;
            }
        }

        /// <summary>
        /// A tag class that lists ChildType takes only those tags inside it (NotChildType takes
        /// some out again); literal HTML is always allowed.
        /// </summary>
        private static void CheckChildType(ITag parentTag, ITag tag)
        {
            if (parentTag == null || tag is StaticTag) return;
            Type type = tag.GetType();
            bool restricted = false, allowed = false;
            foreach (ChildTypeAttribute attribute in parentTag.GetType().GetCustomAttributes(typeof(ChildTypeAttribute), true))
            {
                bool matches = false;
                foreach (Type t in attribute.ChildTypes)
                {
                    if (t.IsAssignableFrom(type)) matches = true;
                }
                if (attribute is NotChildTypeAttribute)
                {
                    if (matches) throw ChildTypeError(parentTag.GetType(), type);
                }
                else
                {
                    restricted = true;
                    allowed |= matches;
                }
            }
            if (restricted && !allowed) throw ChildTypeError(parentTag.GetType(), type);
        }

        private static ScriptTagException ChildTypeError(Type parentType, Type type)
        {
            return new ScriptTagException(String.Format("<{0}> 标签不能放到 <{1}> 标签内", type.Name, parentType.Name));
        }

        private static void SetAttribute(ITag tag, string attribute, IExpression expression, ScriptContext context)
        {
            if (tag is StaticTag)
            {
                ((StaticTag)tag).SetAttribute(attribute, expression.Evaluate(context));
                return;
            }
            PropertyInfo property = tag.GetType().GetProperty(attribute, BindingFlags.Public | BindingFlags.Instance | BindingFlags.IgnoreCase);
            if (property != null && property.CanWrite)
            {
                object value;
                if (property.PropertyType == typeof(IExpression))
                {
                    value = expression;
                }
                else
                {
                    value = ConvertValue(expression.Evaluate(context), property.PropertyType);
                }
                property.SetValue(tag, value, null);
                return;
            }
            IDynaTag dynaTag = tag as IDynaTag;
            if (dynaTag != null)
            {
                dynaTag.SetAttribute(attribute, expression.Evaluate(context));
                return;
            }
            throw new ScriptTagException(String.Format("<{0}> 标签没有属性“{1}”", tag.GetType().Name, attribute));
        }

        private static object ConvertValue(object value, Type type)
        {
            if (value == null || type.IsInstanceOfType(value)) return value;
            string text = value as string;
            if (text != null)
            {
                Type target = Nullable.GetUnderlyingType(type) ?? type;
                if (text.Length == 0 && target.IsValueType) return Activator.CreateInstance(target);
                if (target.IsEnum) return Enum.Parse(target, text, true);
                if (target == typeof(char)) return text.Length > 0 ? text[0] : '\0';
                if (target == typeof(Type)) return Type.GetType(text, true, true);
            }
            return Galbenia.Web.Ajax.Serialization.ObjectConverter.ConvertObjectToType(value, type, null);
        }
    }

    /// <summary>
    /// Reads a script (a .gaml page or part) into its IScript. Elements of a namespace that
    /// names a tag library become its tags; other elements are written as they are; "${...}" in
    /// text and attributes is evaluated when the script runs.
    /// </summary>
    internal sealed class Parser
    {
        /// <summary>
        /// The platform's tag libraries are registered before the first script is read.
        /// </summary>
        static Parser()
        {
            Platform.Init();
        }

        private ScriptContext context;
        private string filename;

        internal ScriptContext Context
        {
            get
            {
                if (context == null) context = new ScriptContext();
                return context;
            }
            set { context = value; }
        }

        internal string Filename
        {
            get { return filename; }
            set { filename = value; }
        }

        internal IScript Parse(string inputFilename)
        {
            if (filename == null) filename = inputFilename;
            using (Stream stream = new FileStream(inputFilename, FileMode.Open, FileAccess.Read, FileShare.Read))
            {
                return Parse(stream);
            }
        }

        internal IScript Parse(Url url)
        {
            if (url.Scheme == UrlScheme.File)
            {
                return Parse(url.LocalPath);
            }
            if (filename == null) filename = url.ToString();
            return ParseResource(url.LocalPath);
        }

        /// <summary>
        /// resourcePath is "&lt;assembly&gt;/&lt;path&gt;".
        /// </summary>
        internal IScript ParseResource(string resourcePath)
        {
            string assemblyName, fullFilename;
            ResourceManager.ParseUrl(resourcePath, out assemblyName, out fullFilename);
            Assembly assembly = ResourceHandler.GetAssembly(assemblyName);
            string fullName;
            using (Stream stream = ResourceHandler.LoadResourceStream(assembly, assemblyName, fullFilename, out fullName))
            {
                if (filename == null) filename = fullName;
                return Parse(stream);
            }
        }

        internal IScript ParseText(string text)
        {
            return Parse(new StringReader(text));
        }

        internal IScript Parse(Stream stream)
        {
            return Parse(new StreamReader(stream, true));
        }

        private IScript Parse(TextReader input)
        {
            XmlReaderSettings settings = new XmlReaderSettings();
            settings.DtdProcessing = DtdProcessing.Ignore;
            settings.XmlResolver = null;
            try
            {
                using (XmlReader reader = XmlReader.Create(input, settings))
                {
                    ScriptBlock root = new ScriptBlock();
                    while (reader.Read())
                    {
                        AddNode(reader, root);
                    }
                    return root;
                }
            }
            catch (XmlException ex)
            {
                ScriptException error = new ScriptException(ex.Message, ex);
                error.Location = new Location(filename, ex.LineNumber, ex.LinePosition, null);
                throw error;
            }
        }

        private void AddNode(XmlReader reader, ScriptBlock block)
        {
            switch (reader.NodeType)
            {
                case XmlNodeType.Element:
                    block.Add(ReadElement(reader));
                    break;
                case XmlNodeType.Text:
                case XmlNodeType.CDATA:
                case XmlNodeType.Whitespace:
                case XmlNodeType.SignificantWhitespace:
                    AddText(reader.Value, reader.NodeType == XmlNodeType.Text, block);
                    break;
            }
        }

        private static void AddText(string text, bool encode, ScriptBlock block)
        {
            foreach (object part in ExpressionFactory.Split(text))
            {
                Node node = part as Node;
                if (node != null) block.Add(new ExpressionScript(new NodeExpression(node, text)));
                else block.Add(new TextScript(encode ? HttpUtility.HtmlEncode((string)part) : (string)part));
            }
        }

        private TagScript ReadElement(XmlReader reader)
        {
            IXmlLineInfo lineInfo = reader as IXmlLineInfo;
            Location location = new Location(filename, lineInfo != null ? lineInfo.LineNumber : 0, lineInfo != null ? lineInfo.LinePosition : 0, reader.Name);
            string namespaceURI = reader.NamespaceURI;
            string localName = reader.LocalName;
            string qName = reader.Name;
            XmlAttributes attributes = new XmlAttributes();
            if (reader.MoveToFirstAttribute())
            {
                do
                {
                    if (reader.Prefix == "xmlns" || reader.Name == "xmlns") continue;
                    attributes[reader.LocalName] = reader.Value;
                }
                while (reader.MoveToNextAttribute());
                reader.MoveToElement();
            }

            ITagFactory factory = null;
            if (!String.IsNullOrEmpty(namespaceURI))
            {
                TagLibrary library = Context.GetTagLibrary(namespaceURI);
                if (library != null)
                {
                    factory = library.GetTagFactory(localName);
                    if (factory == null)
                    {
                        ScriptException error = new ScriptException(String.Format("标签库 {0} 中没有标签 {1}", namespaceURI, localName));
                        error.Location = location;
                        throw error;
                    }
                }
            }
            if (factory == null)
            {
                factory = new StaticTagFactory(namespaceURI, localName, qName);
            }

            TagScript script = new TagScript(factory, localName, attributes, location);
            if (!reader.IsEmptyElement)
            {
                ScriptBlock body = new ScriptBlock();
                while (reader.Read() && reader.NodeType != XmlNodeType.EndElement)
                {
                    AddNode(reader, body);
                }
                script.Body = body;
            }
            return script;
        }
    }
}
