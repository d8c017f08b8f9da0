using Carpa.Silverlight.Framework;
using Galbenia.Windows.Controls;
using CarpaServer.Proxy;

namespace CarpaClient
{
    public partial class V3SystemLockPageForm : Form
    {
    }
}
