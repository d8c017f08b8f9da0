/*
 * The root configuration object: product items are its content, DesktopAction is required by the
 * NotEmpty attribute, and LoginAction may be left empty.
 */
using Galbenia.Serialization.Xml;
using System.Collections.Generic;


namespace Galbenia.Windows.Framework.Models
{
    [ContentProperty("Items")]
    public sealed class Client
    {
        IList<Product> items = new List<Product>();
        string m_LoginAction;
        string m_DesktopAction;

        public IList<Product> Items
        {
            get { return items; }
        }

        public string LoginAction
        {
            get { return m_LoginAction; }
            set { m_LoginAction = value; }
        }

        [NotEmpty]
        public string DesktopAction
        {
            get { return m_DesktopAction; }
            set { m_DesktopAction = value; }
        }
    }
}
