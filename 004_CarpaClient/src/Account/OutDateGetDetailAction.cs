/*
 * Adds a callback delegate type, taking one int result, to this partial action class.
 */
using System.Windows.Controls;
using Carpa.Collections;
using Carpa.Net;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Common;
using CarpaServer.Proxy;
namespace CarpaClient.Account
{
    public partial class OutDateGetDetailAction
    {
        public delegate void Callfun(int r);
    }
}
