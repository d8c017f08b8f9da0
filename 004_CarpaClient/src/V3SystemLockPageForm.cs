using Carpa.Silverlight.Framework;
using Carpa.Utility;
using Carpa.Utility.WebDom;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Controls.Toolkit;
using CarpaServer.Proxy;

namespace CarpaClient
{
    public partial class V3SystemLockPageForm : Form
    {
    }
}
