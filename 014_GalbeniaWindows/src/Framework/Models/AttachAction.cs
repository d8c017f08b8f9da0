/*
 * An ActionBase with a required Target, which names the action it is attached to.
 */
using Galbenia.Serialization.Xml;

namespace Galbenia.Windows.Framework.Models
{
    public class AttachAction : ActionBase
    {
        private string m_Target;

        [NotEmpty]
        public string Target
        {
            get { return m_Target; }
            set { m_Target = value; }
        }
    }
}
