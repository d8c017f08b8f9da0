using CarpaClient.Plug;
using Galbenia.Windows.Controls;
using CarpaServer.Norratro.Proxy;
using Galbenia.Windows.Gaml;
using System.Windows.Controls;
using Galbenia.Common;

namespace CarpaClient.Norratro
{
}
