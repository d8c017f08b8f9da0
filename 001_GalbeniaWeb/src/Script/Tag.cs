/*
 * Tags form a tree through Parent links and run their body script, with a shared ScriptContext,
 * into an HtmlTextWriter. Tag adds a cached Root lookup, rendering of the body to a string, and
 * search for an ancestor by type.
 */
using System.Text;

namespace Galbenia.Web.Script {
    public interface ITag {
        ITag Parent { get; set; }

        ITag Root { get; set; }

        ScriptContext Context { get; }
    }

    public abstract class Tag : ITag {
        protected ITag parent;
        private ITag root;
        protected IScript body;
        protected ScriptContext context;
        private bool escapeText;

        public ITag Parent {
            get { return parent; }
            set { parent = value; }
        }

        public ITag Root {
            // Walks the Parent links to the top once and caches the result. Later Parent changes
            // are not reflected unless Root is assigned.
            get {
                if (root == null) {
                    ITag tag = this;
                    while (tag.Parent != null) {
                        tag = tag.Parent;
                    }
                    root = tag;
                }
                return root;
            }
            set { root = value; }
        }

        public IScript Body {
            get { return body; }
            set { body = value; }
        }

        public ScriptContext Context {
            get { return context; }
            set { context = value; }
        }

        public bool EscapeText {
            get { return escapeText; }
            set { escapeText = value; }
        }

        public abstract void DoTag(HtmlTextWriter writer);

        /// <summary>
        /// Does nothing when there is no body. Otherwise it runs the body with this tag's context,
        /// which must already be set.
        /// </summary>
        public void InvokeBody(HtmlTextWriter writer) {
            if (body != null) {
                body.Run(context, writer);
            }
        }

        /// <summary>
        /// Renders the body into a string. Turning "\r\n" into "\n" first stops pairs from
        /// doubling; then every "\n" becomes the platform newline. One leading newline is removed,
        /// so on Windows "\r\nabc\n" becomes "abc\r\n".
        /// </summary>
        protected string GetBodyText(bool indenting, bool showNormalizeNewLine) {
            StringBuilder sb = new StringBuilder();
            InvokeBody(new HtmlTextWriter(sb, indenting));
            string text = sb.ToString();
            string newLine = System.Environment.NewLine;
            if (showNormalizeNewLine) {
                text = text.Replace("\r\n", "\n").Replace("\n", newLine);
            }
            if (text.StartsWith(newLine)) {
                text = text.Substring(newLine.Length);
            }
            return text;
        }

        protected string GetBodyText(bool indenting) {
            return GetBodyText(indenting, true);
        }

        /// <summary>
        /// Starts at the parent, so this tag itself never matches.
        /// </summary>
        protected ITag FindAncestorWithType(System.Type parentType) {
            return FindAncestorWithType(Parent, parentType);
        }

        /// <summary>
        /// Checks the starting tag itself first, then each ancestor. Returns null when none is an
        /// instance of the type, or when from is null.
        /// </summary>
        public static ITag FindAncestorWithType(ITag from, System.Type tagType) {
            while (from != null) {
                if (tagType.IsInstanceOfType(from)) {
                    return from;
                }
                from = from.Parent;
            }
            return null;
        }
    }
}
