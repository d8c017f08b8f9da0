/*
 * Holds no state; the class declares only an empty public constructor.
 */
using Carpa.Collections;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Common;
using Galbenia.Windows.Gaml;
using CarpaServer.Base.Proxy;

namespace CarpaClient
{
    internal class Helper
    {
       public Helper()
        {
        }
    }
}
