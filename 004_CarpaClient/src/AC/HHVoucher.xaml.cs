/*
 * Adds to the partial HHVoucher form a nested delegate type, ChangeTag, for callbacks that take an
 * integer tag and an optional index that defaults to zero.
 */
namespace CarpaClient.AC
{
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Ink;
    using System.Windows.Media.Animation;
    using Carpa;
    using Carpa.Net;
    using Galbenia.Windows;
    using Galbenia.Windows.Controls;
    using Galbenia.Windows.Gaml;
    using CarpaClient.Other;
    using CarpaServer.AC;
    using CarpaClient.Controls;
    using CarpaClient;
    using CarpaServer.AC.Proxy;



    public partial class HHVoucher : Form
    {
        public delegate void ChangeTag(int tag, int doIndex = 0);

    }
}
