/*
 * Empty public class with no members.
 */
using Carpa.Collections;
using Carpa.Net;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaServer.NewOA;
using CarpaClient.Plug;

namespace CarpaClient
{
    public class OA_AppUnits
    {
    }
}
